/*
 * Runs one room of a point-and-click puzzle scene. Initialize fetches the room's main layout and
 * seven detail layouts, caches their child objects by name in static dictionaries, and binds each
 * clickable object to a handler. OnChangeRoom is then called on each entry to the room. It hides
 * the detail layouts, resets the wall-panel puzzle, and then either plays a one-time story
 * sequence after a delay or enables the room arrows. Handlers read and write Globals.flags and
 * Globals.selectedItem, then call ChangeImagesByFlag, which moves scene objects in or out to match
 * those flags. A three-digit panel puzzle held in wallPanel decides whether the base object stays
 * in the room.
 */
using System;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;
using UnityEngine;

public class Room5 : MonoBehaviour {
    /// <summary>
    /// Detail sub-layouts fetched from Control.subLayouts in Initialize. They stay null until then,
    /// so OnChangeRoom and every handler rely on Initialize having run first.
    /// </summary>
    public static GameObject detailLayout1;
    public static GameObject detailLayout2;
    public static GameObject detailLayout3;
    public static GameObject detailLayout4;
    public static GameObject detailLayout5;
    public static GameObject detailLayout6;
    public static GameObject detailLayout7;

    /// <summary>
    /// Maps each child's name to its object, for the main room layout and for each detail layout.
    /// Initialize replaces these empty dictionaries. Every lookup below uses a fixed key, so a
    /// child renamed in the scene makes that Dictionary lookup throw.
    /// </summary>
    public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail5 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail6 = new Dictionary<string, GameObject>();
    public static Dictionary<string, GameObject> GO_detail7 = new Dictionary<string, GameObject>();

    /// <summary>
    /// Digits of the three wall panels, stored at indices 1 to 3. Index 0 is never read or written,
    /// which is why the array has four slots. Each digit stays within 0 to 9.
    /// </summary>
    public static int[] wallPanel = new int[4];

    /// <summary>
    /// Look-ups and bindings happen once here. Calling it again would replace the dictionaries and
    /// register the click handlers a second time on the same objects.
    /// </summary>
    public static void Initialize() {
        // Dictionaryを作る//
        detailLayout1 = Control.subLayouts["Room5Detail1"];
        detailLayout2 = Control.subLayouts["Room5Detail2"];
        detailLayout3 = Control.subLayouts["Room5Detail3"];
        detailLayout4 = Control.subLayouts["Room5Detail4"];
        detailLayout5 = Control.subLayouts["Room5Detail5"];
        detailLayout6 = Control.subLayouts["Room5Detail6"];
        detailLayout7 = Control.subLayouts["Room5Detail7"];

        GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room5"]);
        GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
        GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
        GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
        GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
        GO_detail5 = GameObjectUtils.FindAllChildrenGameObject(detailLayout5);
        GO_detail6 = GameObjectUtils.FindAllChildrenGameObject(detailLayout6);
        GO_detail7 = GameObjectUtils.FindAllChildrenGameObject(detailLayout7);

        // 特別色々処理を最小化するために、該当ファイル内にいちいちSetOnClickEventを書きます(後述)//
        // 各レイアウトでのボタンたち//
        ClickEvent.SetOnClickEvent(GO["room5_onion"], () => {
            OnClick_OnionGet();
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO["room5_billboard1"], () => {
            OnClick_SwordGet();
        }, UIButtonMessage.Trigger.OnClick);
        ClickEvent.SetOnClickEvent(GO["room5_flower1"], () => {
            OnClick_WaterUse();
        }, UIButtonMessage.Trigger.OnClick);
        // ネズミの穴のリモコン取得操作
        ClickEvent.SetOnClickEvent(GO["room5_hole_remote"], () => {
            OnClick_Remote2Get();
        }, UIButtonMessage.Trigger.OnClick);
        // ネズミのおもちゃをつかわせる操作//
        ClickEvent.SetOnClickEvent(GO["room5_mouse"], () => {
            OnClick_Remote2Use();
        }, UIButtonMessage.Trigger.OnClick);
        // テーブルを開く詳細レイアウト1をオンにする//
        ClickEvent.SetOnClickEvent(GO["room5_table"], () => {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[] {"text"});
            detailLayout1.SetActive(true);
        }, UIButtonMessage.Trigger.OnClick);
        // テーブル詳細->トランプ詳細//
        ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_card"], () => {
            // The card opens detail layout 2 only while item 15 is the selected item. Layout 1 is
            // turned off first, so the two layouts never show together. Any other selection only
            // plays a line of text.
            if (Globals.selectedItem == 15) {
                GameScript.SetDetailModeArrow();
                GameScript.StartEventMode(new string[] {"text 哦呀!?@ manamiDress_odoroki "});
                detailLayout1.SetActive(false);
                detailLayout2.SetActive(true);
            } else {
                GameScript.StartEventMode(new string[] {"text 今天的舞会招待的是谁呢？…嗯嗯？@ manamiDress_nigawarai       "});
            }
        }, UIButtonMessage.Trigger.OnClick);
        // ネズミの穴をみる詳細レイアウト3をオンにする//
        ClickEvent.SetOnClickEvent(GO["room5_mouse_hole"], () => {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[] {"text 那是什么～？@ manamiDress_warai"});
            detailLayout3.SetActive(true);
        }, UIButtonMessage.Trigger.OnClick);
        // 葉っぱを開く詳細レイアウト4をオンにする//
        ClickEvent.SetOnClickEvent(GO["room5_leaf"], () => {
            // The leaf does nothing unless item 15 is selected. The firstTime flag limits the
            // analytics event to the first opening, and later clicks just reopen layout 4.
            if (Globals.selectedItem == 15) {
                GameScript.SetDetailModeArrow();
                GameScript.StartEventMode(new string[] {"text"});
                detailLayout4.SetActive(true);
                if (!Globals.flags["firstTime"]) {
                    dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "16");
                    Globals.flags["firstTime"] = true;
                }
            }
        }, UIButtonMessage.Trigger.OnClick);
        // カボチャを開く詳細レイアウト5をオンにする//
        ClickEvent.SetOnClickEvent(GO_detail1["room5detail1_pumpkin"], () => {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[] {"text"});
            // Layout 1 is switched off before layout 5 is switched on, so the pumpkin detail
            // replaces the table detail rather than stacking over it.
            detailLayout1.SetActive(false);
            detailLayout5.SetActive(true);
        }, UIButtonMessage.Trigger.OnClick);
        // 柵を開いて壁パネル変更レイアウトをオンにする//
        ClickEvent.SetOnClickEvent(GO["room5_base"], () => {
            GameScript.SetDetailModeArrow();
            GameScript.StartEventMode(new string[] {"text 离终点很近了！@ manamiDress_ikari  "});
            detailLayout7.SetActive(true);
        }, UIButtonMessage.Trigger.OnClick);
        // 壁パネル変更レイアウトの操作たちを準備する//
        for (var i = 1; i <= 3; i++) {
            // A for-loop variable is a single shared variable. Lambdas capturing i would all read
            // its final value 4 and index wallPanel[4], which is past the end of the array. The
            // per-iteration copy binds panel1 to 1, panel2 to 2 and panel3 to 3.
            var i_copy = i; //OnClickで使用する場合のiはi_copyを書くこと//
            ClickEvent.SetOnClickEvent(GO_detail7["panel" + i_copy], () => {
                R5_WallPanelClickPanel(i_copy);
            }, UIButtonMessage.Trigger.OnClick);
        }
        // 壁パネル変更位置めっぽし操作//
        ClickEvent.SetOnClickEvent(GO_detail7["room5detail7_button_ok"], () => {
            // Once the puzzle is cleared, the OK button does nothing, so the clear sound, text and
            // analytics event cannot repeat.
            if (!Globals.flags["R5_WallPanelQuestClear"]) {
                R5_WallPanelClearJudge();
            }
        }, UIButtonMessage.Trigger.OnClick);
        // 野菜かごを調べる//
        ClickEvent.SetOnClickEvent(GO["room5_vagetable"], () => {
            GameScript.StartEventMode(new string[] {"text 蔬菜很多呢@ manamiDress_hohoemi   "});
        }, UIButtonMessage.Trigger.OnClick);
        // 看板２を調べる//
        ClickEvent.SetOnClickEvent(GO["room5_billboard2"], () => {
            GameScript.StartEventMode(new string[] {"text 太阳的纹章…皇家的证明@ manamiDress_hohoemi"});
        }, UIButtonMessage.Trigger.OnClick);
        // 花２を調べる//
        ClickEvent.SetOnClickEvent(GO["room5_flower2"], () => {
            GameScript.StartEventMode(new string[] {"text 花真漂亮、小心刺哦♪@ manamiDress_hohoemi     "});
        }, UIButtonMessage.Trigger.OnClick);
        // ネズミのドアを調べる//
        ClickEvent.SetOnClickEvent(GO["room5_mouse_door"], () => {
            GameScript.StartEventMode(new string[] {"text 打不开啊@ manamiDress_komari "});
        }, UIButtonMessage.Trigger.OnClick);
        // 空っぽの穴を調べる//
        ClickEvent.SetOnClickEvent(GO["room5_hole"], () => {
            GameScript.StartEventMode(new string[] {"text 啊，什么都没有了@ manamiDress_hohoemi   "});
        }, UIButtonMessage.Trigger.OnClick);
        // ネズミの穴の詳細を調べる//
        ClickEvent.SetOnClickEvent(GO_detail3["room5detail3_hole"], () => {
            GameScript.StartEventMode(new string[] {"text 那是什么～？@ manamiDress_warai"});
        }, UIButtonMessage.Trigger.OnClick);
        // 葉っぱ２を調べる//
        ClickEvent.SetOnClickEvent(GO_detail4["room5detail4_leaf"], () => {
            GameScript.StartEventMode(new string[] {"text 原来如此♪@ manamiDress_hohoemi "});
        }, UIButtonMessage.Trigger.OnClick);
    }

    /// <summary>
    /// Relies on Initialize having filled the layout fields. Every detail layout is switched off
    /// first, so the room always opens in its plain view whatever was left open before.
    /// </summary>
    public static void OnChangeRoom() {
        // 各部屋に移動する際には予めレイアウト一式をオフにしておくこと//
        detailLayout1.SetActive(false);
        detailLayout2.SetActive(false);
        detailLayout3.SetActive(false);
        detailLayout4.SetActive(false);
        detailLayout5.SetActive(false);
        detailLayout6.SetActive(false);
        detailLayout7.SetActive(false);
        // 必要に応じて初期化処理を書く(呪文は、テキストの前に処理が実行される)//
        R5_WallPanelResetPanel();
        // 部屋到達時にストーリーイベントが発生する場合//
        if (!Globals.flags["storyEvent2"]) {
            GameScript.SetArrowOff();
            ChangeImagesByFlag();
            Sound.PlaySE("Sound/story_bell", 1);
            Easing.EasyStart("animeWait", Easing.Type.Linear,
                7f, 0f, 0f,
                result => { },
                () => {
                    StoryEvent2();
                });
        }
        // ストーリーイベント発生コードの無い場合には普通にボタンを押せるようにする//
        else {
            GameScript.SetRoomModeArrow();
            ChangeImagesByFlag();
        }
        // ミニイベントの発生//
        if (Globals.flags["item18Use"] && !Globals.flags["miniEvent2"]) {
            GameScript.StartEventMode(new string[] {"text 等・等・啊…这是要去哪！@ manamiDress_nigawarai "});
            Globals.flags["miniEvent2"] = true;
        }
    }

    /// <summary>
    /// Passes StartEventMode one script array of alternating voice and textbig entries. The last
    /// two entries name the storyEvent2 flag and changeimagesbyflag(), the same flag and refresh
    /// that OnChangeRoom and ChangeImagesByFlag use.
    /// </summary>
    public static void StoryEvent2() {
        // Globals.StartEventModeのみを普通に実行していれば通常のストーリーイベントになる、別のcsファイルを新規に作る必要はない//
        GameScript.StartEventMode(
            new string[] {
                "voice 18", "textbig 完了！完了！！完蛋了～@ manamiDress_azen  ",
                "voice 19", "textbig 不行只剩10分钟了！！@ manamiDress_azen   ",
                "voice 20", "textbig 舞会快要结束了…@ manamiDress_azen            ",
                "voice 21", "textbig 静下来@ manamiDress_ikari   ",
                "voice 22", "textbig 现在还是安全的。@ manamiDress_ikari            ",
                "voice 23", "textbig 只要先逃就好了。@ manamiDress_nigawarai       ",
                "voice 24", "textbig 王子应该会寻着踪迹找到我吧@ manamiDress_nigawarai    ",
                "voice 25", "textbig 趁着这个势头向结婚发展。@ manamiDress_ikari   ",
                "voice 26", "textbig 咕嘿嘿@ manamiDress_warai",
                "voice 27", "textbig 一帆风顺呢@ manamiDress_warai   ",
                "flag storyEvent2 true",
                "changeimagesbyflag()"
            });
        // Restores the room arrows that OnChangeRoom turned off before the delay, then refreshes
        // objects from the current flags.
        GameScript.SetRoomModeArrow();
        ChangeImagesByFlag();
    }

    void Loop() {
    }

    /// <summary>
    /// Each branch depends only on the current flags, so this can be called after any flag change,
    /// and repeated calls give the same result. It also hides the ItemGet layout, which is why the
    /// pickup handlers call it before showing ItemGet, not after.
    /// </summary>
    public static void ChangeImagesByFlag() {
        // アイテム取得レイアウトのOFF//
        Control.subLayouts["ItemGet"].SetActive(false);
        // ストーリーイベントが発生しない限りダミーキューブは邪魔にならない位置にいるように気を付ける//
        // ※ダミーキューブは「クリックできないもの」です//
        if (!Globals.flags["storyEvent2"]) {
            // While the story event is pending, the dummy is moved in, so it sits in place until
            // storyEvent2 is set.
            GameScript.ObjectMoveIn(GO["dummy"]);
        } else {
            GameScript.ObjectMoveOut(GO["dummy"]);
        }
        //pic_room5_billboard1とpic_room5_billboard2の切り替え//
        if (!Globals.flags["item14Get"]) {
            GameScript.ObjectMoveIn(GO["room5_billboard1"]);
            GameScript.ObjectMoveOut(GO["room5_billboard2"]);
        } else {
            GameScript.ObjectMoveOut(GO["room5_billboard1"]);
            GameScript.ObjectMoveIn(GO["room5_billboard2"]);
        }
        //pic_room5_mouse_door、pic_room5_mouseとpic_room5_mouse_holeの切り替え//
        if (!Globals.flags["item18Use"]) {
            // Only the mouse and the mouse door depend on item18Use. The mouse hole is moved in on
            // both branches.
            GameScript.ObjectMoveIn(GO["room5_mouse"]);
            GameScript.ObjectMoveIn(GO["room5_mouse_door"]);
            GameScript.ObjectMoveIn(GO["room5_mouse_hole"]);
        } else {
            GameScript.ObjectMoveOut(GO["room5_mouse"]);
            GameScript.ObjectMoveOut(GO["room5_mouse_door"]);
            GameScript.ObjectMoveIn(GO["room5_mouse_hole"]);
        }
        //pic_room_5_baseの切り替え//
        if (!Globals.flags["R5_WallPanelQuestClear"]) {
            // Moving the base out after the puzzle is cleared removes the only click that opens
            // detail layout 7.
            GameScript.ObjectMoveIn(GO["room5_base"]);
        } else {
            GameScript.ObjectMoveOut(GO["room5_base"]);
        }
        //pic_room_5_hole_remoteの切り替え//
        if (!Globals.flags["item18Get"]) {
            GameScript.ObjectMoveIn(GO["room5_hole_remote"]);
        } else {
            GameScript.ObjectMoveOut(GO["room5_hole_remote"]);
        }
        //pic_room5_onionの切り替え//
        if (!Globals.flags["item13Get"]) {
            GameScript.ObjectMoveIn(GO["room5_onion"]);
        } else {
            GameScript.ObjectMoveOut(GO["room5_onion"]);
        }
        //pic_room5_flower1とpic_room5_flower2の切り替え//
        if (!Globals.flags["item17Use"]) {
            GameScript.ObjectMoveIn(GO["room5_flower1"]);
            GameScript.ObjectMoveOut(GO["room5_flower2"]);
        } else {
            GameScript.ObjectMoveOut(GO["room5_flower1"]);
            GameScript.ObjectMoveIn(GO["room5_flower2"]);
        }
        //pic_room5_leafの表示//
        GameScript.ObjectMoveIn(GO["room5_leaf"]);
    }

    // Room5で発生するイベントたち//

    // ↓玉ねぎを調べた時//
    public static void OnClick_OnionGet() {
        // Each pickup handler uses the same order. It grants the item, sets its Get flag, and
        // refreshes objects, which moves the clicked object out and hides ItemGet. It then swaps
        // in the item picture and shows ItemGet. When itemAll is set, nothing is granted and only
        // a text-only message appears.
        if (!Globals.flags["itemAll"]) {
            GameScript.GetItem(13);
            Globals.flags["item13Get"] = true;
            ChangeImagesByFlag();
            //アイテム取得レイアウトの変更//
            ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_13");
            Control.subLayouts["ItemGet"].SetActive(true);
            Sound.PlaySE("Sound/Item_get", 1);
            GameScript.StartEventMode(new string[] {"text 是大蒜！啊…@ manamiDress_warai   "
                ,"changeimagesbyflag()"});
        } else {
            // Nothing changes on this path, so the object stays clickable and the pickup can be
            // retried later.
            GameScript.StartEventMode(new string[] {"textonly ！道具栏已经满了。请先使用道具吧。@            "});
        }
    }

    public static void OnClick_SwordGet() {
        if (!Globals.flags["itemAll"]) {
            // Item 14 sets item14Get, which ChangeImagesByFlag uses to swap billboard1 out for
            // billboard2. The clicked billboard then disappears and cannot be used again.
            GameScript.GetItem(14);
            Globals.flags["item14Get"] = true;
            ChangeImagesByFlag();
            //アイテム取得レイアウトを変更//
            ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_14");
            Control.subLayouts["ItemGet"].SetActive(true);
            Sound.PlaySE("Sound/Item_get", 1);
            GameScript.StartEventMode(new string[] {"text 要好好的保管呢@ manamiDress_odoroki      "
                ,"changeimagesbyflag()"});
        } else {
            GameScript.StartEventMode(new string[] {"textonly ！道具栏已经满了。请先使用道具吧。@            "});
        }
    }

    public static void OnClick_WaterUse() {
        // Requires item 17 to be selected. It removes the item, and item17Use swaps flower1 out
        // for flower2, which leaves this handler's object unreachable afterwards. It also sends
        // the analytics event with label 12.
        if (Globals.selectedItem == 17) {
            GameScript.LostItem(17);
            Globals.flags["item17Use"] = true;
            ChangeImagesByFlag();
            dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "12");
            Sound.PlaySE("Sound/water_drop", 1);
            GameScript.StartEventMode(new string[] {"text 玫瑰！@ manamiDress_odoroki "});
        }
        else {
            GameScript.StartEventMode(new string[] {"text 精神点了吗？浇点水好些了吗？@ manamiDress_komari     "});
        }
    }

    public static void OnClick_Remote2Get() {
        if (!Globals.flags["itemAll"]) {
            // Setting item18Get moves the hole remote out, while the empty room5_hole stays
            // clickable and only plays text.
            GameScript.GetItem(18);
            Globals.flags["item18Get"] = true;
            ChangeImagesByFlag();
            //アイテム取得レイアウトを変更//
            ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_18");
            Control.subLayouts["ItemGet"].SetActive(true);
            Sound.PlaySE("Sound/Item_get", 1);
            GameScript.StartEventMode(new string[] {"text 这个难道可以控制!?@ manamiDress_ikari  "
                ,"changeimagesbyflag()",});
        } else {
            GameScript.StartEventMode(new string[] {"textonly ！道具栏已经满了。请先使用道具吧。@            "});
        }
    }

    public static void OnClick_Remote2Use() {
        // Requires item 18 to be selected. Unlike the other handlers, it opens detail layout 6
        // directly without a text event, and item18Use then moves the mouse and mouse door out.
        if (Globals.selectedItem == 18) {
            GameScript.LostItem(18);
            Globals.flags["item18Use"] = true;
            GameScript.SetDetailModeArrow();
            detailLayout6.SetActive(true);
            ChangeImagesByFlag();
            Sound.PlaySE("Sound/mouse", 1);
        } else {
            GameScript.StartEventMode(new string[] {"text 是玩具呢@ manamiDress_hohoemi    "});
        }
    }

// ここからプログラム//
    public static void R5_WallPanelResetPanel() {
        // Uncleared puzzles start at 0-0-0. A cleared one is pinned to the solution 1-5-3. Both
        // branches then redraw the number sprites.
        if (!Globals.flags["R5_WallPanelQuestClear"]) {
            wallPanel[1] = 0;
            wallPanel[2] = 0;
            wallPanel[3] = 0;
            R5_WallPanelSetPanelImage();
        } else {
            wallPanel[1] = 1;
            wallPanel[2] = 5;
            wallPanel[3] = 3;
            R5_WallPanelSetPanelImage();
        }
    }

    public static void R5_WallPanelClickPanel(int wallPanelNumber) {
        if (!Globals.flags["R5_WallPanelQuestClear"]) {
            // Each click adds one and wraps past 9, so 9 becomes 10 and then 0. Clicks change
            // nothing once the puzzle is cleared.
            wallPanel[wallPanelNumber]++;
            if (wallPanel[wallPanelNumber] > 9) {
                wallPanel[wallPanelNumber] = 0;
            }
            R5_WallPanelSetPanelImage();
        }
    }

    public static void R5_WallPanelSetPanelImage() {
        for (var i = 1; i <= 3; i++) {
            // Sprite names are built from the stored digit. For example, panel 2 holding 5 sets
            // the number2 object to room5detail7_number5.
            ImageUtils.ChangeSprite(GO_detail7["number" + i], "room5detail7_number" + wallPanel[i]);
        }
    }

    public static void R5_WallPanelClearJudge() {
        // Only 1-5-3 in panels 1 to 3 clears the puzzle. Any other combination resets all three
        // panels to 0 and redraws them, so the player starts over.
        if (wallPanel[1] == 1 && wallPanel[2] == 5 && wallPanel[3] == 3) {
            Globals.flags["R5_WallPanelQuestClear"] = true;
            ChangeImagesByFlag();
            dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "13");
            Sound.PlaySE("Sound/object", 1);
            GameScript.StartEventMode(new string[] {"text 被看到真面目计划就崩溃了啊！@ manamiDress_azen    "});
        } else {
            R5_WallPanelResetPanel();
        }
    }
}
