/*
 * Wires up and refreshes one puzzle room with two detail views. Initialize caches the child
 * objects of the room and both detail layouts in static dictionaries keyed by name, then attaches
 * click handlers; every later method reads those caches. Each puzzle handler checks
 * Globals.selectedItem against one item number, removes or grants that item, sets a Globals flag,
 * then calls ChangeImagesByFlag, which moves objects in or out based only on the flags. Initialize
 * must run first, because every other method dereferences the cached layouts and dictionaries.
 */
using com.dornetro.unityLibraries.LS;
using UnityEngine;
using System.Collections.Generic;

public class Room3 : MonoBehaviour
{

        /// <summary>
        /// Name-to-object maps for the main room and the two detail views, filled by Initialize.
        /// The Dictionary indexer used throughout throws KeyNotFoundException if a child name is
        /// missing from its layout.
        /// </summary>
        public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
        public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
        public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
        /// <summary>
        /// Detail panels toggled with SetActive: click handlers open them and OnChangeRoom closes
        /// both. Until Initialize assigns them they are null.
        /// </summary>
        public static GameObject detailLayout1;
        public static GameObject detailLayout2;

        /// <summary>
        /// Reads Room3, Room3Detail1 and Room3Detail2 from Control.subLayouts, so that registry
        /// must already hold all three. A missing key throws before any handler is attached.
        /// </summary>
        public static void Initialize()
        {

            detailLayout1 = Control.subLayouts["Room3Detail1"];
            detailLayout2 = Control.subLayouts["Room3Detail2"];

            //現在のレイアウト配下の全ゲームオブジェクト(ボタン・子レイアウト含む)を取得します。
            GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room3"]);
            GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
            GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);



            //ボタンが押されたら
            ClickEvent.SetOnClickEvent(GO["room3_door_close_key_plate"], () => OnClick_DriverUse(), UIButtonMessage.Trigger.OnClick);
            ClickEvent.SetOnClickEvent(GO["room3_door_close_key_hole"], () => OnClick_Key2Use(), UIButtonMessage.Trigger.OnClick);
            ClickEvent.SetOnClickEvent(GO["room3_door_close"], () => OnClick_DoorOpen(), UIButtonMessage.Trigger.OnClick);
            ClickEvent.SetOnClickEvent(GO["room3_door_open"], () => OnClick_RoomMove(), UIButtonMessage.Trigger.OnClick);

            // Clicking the stand switches the arrows to detail mode, starts an event whose only
            // entry is a bare "text" command, and opens detail view 1.
            ClickEvent.SetOnClickEvent(GO["room3_stand"], () =>
            {
                GameScript.SetDetailModeArrow();
                GameScript.StartEventMode(new string[]{
                "text"});
                detailLayout1.SetActive(true);
            }, UIButtonMessage.Trigger.OnClick);

            // Screw1 is the oil target. Screw2 replaces it in the redraw once item3Use is set, and
            // only plays a dialogue line (registered further down).
            ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_screw1"], () => OnClickDetail_OilUse(), UIButtonMessage.Trigger.OnClick);
            // The key string is built from i when each handler is registered, and the lambdas
            // themselves never read i, so the loop variable is not captured. Plant1-3, box1-2 and
            // pierrot1-2 all open the same detail view 2.
            for (int i = 1; i <= 3; i++)
            {
                ClickEvent.SetOnClickEvent(GO["room3_plant"+i], () =>
                {
                    GameScript.SetDetailModeArrow();
                    GameScript.StartEventMode(new string[]{
                    "text"});
                    detailLayout2.SetActive(true);
                }, UIButtonMessage.Trigger.OnClick);
            }

            for (int i = 1; i <= 2; i++)
            {
                ClickEvent.SetOnClickEvent(GO["room3_box"+i], () =>
                {
                    GameScript.SetDetailModeArrow();
                    GameScript.StartEventMode(new string[]{
                    "text"});
                    detailLayout2.SetActive(true);
                }, UIButtonMessage.Trigger.OnClick);
            }

            for (int i = 1; i <= 2; i++)
            {
                ClickEvent.SetOnClickEvent(GO["room3_pierrot"+i], () =>
                {
                    GameScript.SetDetailModeArrow();
                    GameScript.StartEventMode(new string[]{
                    "text"});
                    detailLayout2.SetActive(true);
                }, UIButtonMessage.Trigger.OnClick);
            }

            // The three item interactions in detail view 2; ChangeImagesByFlag decides which of
            // them is currently moved in.
            ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_key"], () => OnClickDetail_Key1Get(), UIButtonMessage.Trigger.OnClick);
            ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_plant"], () => OnClickDetail_AppleUse(), UIButtonMessage.Trigger.OnClick);
            ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_ring"], () => OnClickDetail_RingGet(), UIButtonMessage.Trigger.OnClick);

            //ボタンが押されたら
            ClickEvent.SetOnClickEvent(GO_detail1["room3detail1_screw2"], () =>
            GameScript.StartEventMode(new string[]{
                "text 怎么都不动呢@ manamiDress_hohoemi      "}), UIButtonMessage.Trigger.OnClick);

            //ボタンが押されたら
            ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_pierrot1"], () =>
            GameScript.StartEventMode(new string[]{
                "text 这是王子的兴趣吗…？@ manamiDress_nigawarai   "}), UIButtonMessage.Trigger.OnClick);

            //ボタンが押されたら
            ClickEvent.SetOnClickEvent(GO_detail2["room3detail2_pierrot2"], () =>
            GameScript.StartEventMode(new string[]{
                "text 这是王子的兴趣吗…？@ manamiDress_nigawarai   "}), UIButtonMessage.Trigger.OnClick);

        }

        /// <summary>
        /// Closes both detail panels and restores room-mode arrows before redrawing, so entering
        /// the room always starts from the overview rather than a leftover detail view.
        /// </summary>
        public static void OnChangeRoom()
        {
            detailLayout1.SetActive(false);
            detailLayout2.SetActive(false);
            GameScript.SetRoomModeArrow();
            ChangeImagesByFlag();
        }

        void Loop()
        {

        }

        /// <summary>
        /// Derives every object's state from flags alone, so it can be called again after any flag
        /// change with the same result. It first deactivates the ItemGet panel, which is why the
        /// pickup handlers call it before activating that panel.
        /// </summary>
        public static void ChangeImagesByFlag()
        {
            Control.subLayouts["ItemGet"].SetActive(false);

                // Before item3Use, pierrot1 and box1 are in and all three plants are out; once
                // set, pierrot2 and box2 take their place and one plant appears.
                if (!Globals.flags["item3Use"])
                {
                    GameScript.ObjectMoveIn(GO["room3_pierrot1"]);
                    GameScript.ObjectMoveOut(GO["room3_pierrot2"]);

                    GameScript.ObjectMoveIn(GO["room3_box1"]);
                    GameScript.ObjectMoveOut(GO["room3_box2"]);

                    GameScript.ObjectMoveOut(GO["room3_plant1"]);
                    GameScript.ObjectMoveOut(GO["room3_plant2"]);
                    GameScript.ObjectMoveOut(GO["room3_plant3"]);
                }
                else
                {
                    GameScript.ObjectMoveOut(GO["room3_pierrot1"]);
                    GameScript.ObjectMoveIn(GO["room3_pierrot2"]);

                    GameScript.ObjectMoveOut(GO["room3_box1"]);
                    GameScript.ObjectMoveIn(GO["room3_box2"]);
                    // Plant chain after item3Use. With item4Get false, plant2 is in. With item4Get
                    // true but item8Use false, plant1 is in. With item8Use true but item9Get
                    // false, plant3 is in. Once item9Get is true, plant1 returns. Exactly one
                    // plant is moved in on each path.
                    if (!Globals.flags["item4Get"])
                    {
                        GameScript.ObjectMoveOut(GO["room3_plant1"]);
                        GameScript.ObjectMoveIn(GO["room3_plant2"]);
                        GameScript.ObjectMoveOut(GO["room3_plant3"]);
                    }
                    else
                    {
                        if (!Globals.flags["item8Use"])
                        {
                            GameScript.ObjectMoveIn(GO["room3_plant1"]);
                            GameScript.ObjectMoveOut(GO["room3_plant2"]);
                            GameScript.ObjectMoveOut(GO["room3_plant3"]);
                        }
                        else
                        {
                            if (!Globals.flags["item9Get"])
                            {
                                GameScript.ObjectMoveOut(GO["room3_plant1"]);
                                GameScript.ObjectMoveOut(GO["room3_plant2"]);
                                GameScript.ObjectMoveIn(GO["room3_plant3"]);
                            }
                            else
                            {

                                GameScript.ObjectMoveIn(GO["room3_plant1"]);
                                GameScript.ObjectMoveOut(GO["room3_plant2"]);
                                GameScript.ObjectMoveOut(GO["room3_plant3"]);
                            }
                        }
                    }
                }
                // The plate and door states do not depend on item3Use; the plate leaves once
                // item10Use is set.
                if (!Globals.flags["item10Use"])
                {
                    GameScript.ObjectMoveIn(GO["room3_door_close_key_plate"]);
                }
                else
                {
                    GameScript.ObjectMoveOut(GO["room3_door_close_key_plate"]);
                }

                // doorOpen swaps the closed door and its key hole for the open door, which carries
                // the room-move handler.
                if (!Globals.flags["doorOpen"])
                {
                    GameScript.ObjectMoveIn(GO["room3_door_close_key_hole"]);
                    GameScript.ObjectMoveIn(GO["room3_door_close"]);
                    GameScript.ObjectMoveOut(GO["room3_door_open"]);
                }
                else
                {
                    GameScript.ObjectMoveOut(GO["room3_door_close_key_hole"]);
                    GameScript.ObjectMoveOut(GO["room3_door_close"]);
                    GameScript.ObjectMoveIn(GO["room3_door_open"]);
                }

                //screw1activeの処理
                if (!Globals.flags["item3Use"])
                {
                    GameScript.ObjectMoveIn(GO_detail1["room3detail1_screw1"]);
                    GameScript.ObjectMoveOut(GO_detail1["room3detail1_screw2"]);
                }
                else
                {
                    GameScript.ObjectMoveOut(GO_detail1["room3detail1_screw1"]);
                    GameScript.ObjectMoveIn(GO_detail1["room3detail1_screw2"]);
                }

                // Detail view 2 follows the main room's item3Use split. Before item3Use, only
                // pierrot1 and the closed box are in, and the plant, key and ring are all out.
                if (!Globals.flags["item3Use"])
                {
                    GameScript.ObjectMoveIn(GO_detail2["room3detail2_pierrot1"]);
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_pierrot2"]);
                    GameScript.ObjectMoveIn(GO_detail2["room3detail2_box_close"]);
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_box_open"]);
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_plant"]);
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_key"]);
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_ring"]);
                }
                else
                {
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_pierrot1"]);
                    GameScript.ObjectMoveIn(GO_detail2["room3detail2_pierrot2"]);
                    GameScript.ObjectMoveOut(GO_detail2["room3detail2_box_close"]);
                    GameScript.ObjectMoveIn(GO_detail2["room3detail2_box_open"]);
                    GameScript.ObjectMoveIn(GO_detail2["room3detail2_plant"]);
                    // The key stays until item4Get. The ring is in only between item8Use and
                    // item9Get: before feeding and after pickup it is out.
                    if (!Globals.flags["item4Get"])
                    {
                        GameScript.ObjectMoveIn(GO_detail2["room3detail2_key"]);
                    }
                    else
                    {
                        GameScript.ObjectMoveOut(GO_detail2["room3detail2_key"]);
                    }
                    if (!Globals.flags["item8Use"])
                    {
                        GameScript.ObjectMoveOut(GO_detail2["room3detail2_ring"]);
                    }
                    else
                    {
                        if (!Globals.flags["item9Get"])
                        {
                            GameScript.ObjectMoveIn(GO_detail2["room3detail2_ring"]);
                        }
                        else
                        {
                            GameScript.ObjectMoveOut(GO_detail2["room3detail2_ring"]);
                        }
                    }

                }
        }

        //詳細１背景のクリックイベント
        public static void OnClickDetail_OilUse()
        {
            // Succeeds only when item 3 is selected: the item is removed, item3Use is set and the
            // redraw swaps screw1 for screw2 in both views. Any other selection, including none,
            // only plays a refusal line and changes no state.
            if (Globals.selectedItem == 3)
            {
                GameScript.LostItem(3);
                Globals.flags["item3Use"] = true;
                ChangeImagesByFlag();


                // Sends an analytics event with category director, action clear and label 2, after
                // the flag is already set.
                dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "2");

                Sound.PlaySE("Sound/zenmai", 1);

                GameScript.StartEventMode(new string[]{
                "text 原来需要润滑油啊！打开了!@ manamiDress_ikari             "});


            }
            else
            {
                GameScript.StartEventMode(new string[]{
                "text 好紧啊!@ manamiDress_hannnaki  "});
            }
        }
        //詳細２背景のクリックイベント
        public static void OnClickDetail_Key1Get()
        {
            // When itemAll is set, the pickup is refused with a full-inventory message and no flag
            // changes. Otherwise item 4 is granted and item4Get is set.
            if (!Globals.flags["itemAll"])
            {
                GameScript.GetItem(4);
                Globals.flags["item4Get"] = true;
                // The redraw runs before the ItemGet panel is activated, because
                // ChangeImagesByFlag deactivates that panel; swapping these steps would hide the
                // panel immediately. The redraw also removes the key and moves the room's plant
                // from plant2 to plant1.
                ChangeImagesByFlag();

                //itemGetを探して
                ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_4");
                Control.subLayouts["ItemGet"].SetActive(true);

                Sound.PlaySE("Sound/Item_get", 1);
                // The event's second entry is the changeimagesbyflag() command, placed after the
                // dialogue line.
                GameScript.StartEventMode(new string[]{
                "text 钥匙在食人花嘴里！开玩笑吧！@ manamiDress_azen     ",
                "changeimagesbyflag()"});
            }
            else
            {
                GameScript.StartEventMode(new string[]{
                "textonly ！道具栏已经满了。请先使用道具吧。@            "});
            }
        }

        /// <summary>
        /// With item 8 selected, the item is removed and item8Use is set, so the redraw shows the
        /// ring in detail view 2 and plant3 in the room. Otherwise the response depends on
        /// progress. Between taking the key and feeding, a scared line plays; once the ring is
        /// taken, a different line plays. Before the key is taken, or between feeding and taking
        /// the ring, no branch matches and nothing happens.
        /// </summary>
        public static void OnClickDetail_AppleUse()
        {
            if (Globals.selectedItem == 8)
            {
                GameScript.LostItem(8);
                Globals.flags["item8Use"] = true;
                ChangeImagesByFlag();

                Sound.PlaySE("Sound/kaziru", 1);

                GameScript.StartEventMode(new string[]{
                "text 算是感谢给我钥匙。总之，谢谢…@ manamiDress_hajirai     ",
                "text 喂喂，等一下啊！这戒指不能吃啊！@ manamiDress_azen        "});
            }
            else if (Globals.flags["item4Get"] && !Globals.flags["item8Use"])
            {
                GameScript.StartEventMode(new string[]{
                "text 好可怕@ manamiDress_odoroki "});
            }
            else if (Globals.flags["item9Get"])
            {
                GameScript.StartEventMode(new string[]{
                "text 如果吃掉的话…咕嘿嘿♪@ manamiDress_warai     "});
            }
        }

        /// <summary>
        /// Same pattern as the key pickup, using item 9 and item9Get. The redraw removes the ring
        /// and returns the room's plant to plant1.
        /// </summary>
        public static void OnClickDetail_RingGet()
        {
            if (!Globals.flags["itemAll"])
            {
                GameScript.GetItem(9);
                Globals.flags["item9Get"] = true;
                ChangeImagesByFlag();

                //itemGetを探して
                ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_9");
                Control.subLayouts["ItemGet"].SetActive(true);

                Sound.PlaySE("Sound/Item_get", 1);

                GameScript.StartEventMode(new string[]{
                "text 王子～、即使藏起来也是没用的哦@ manamiDress_nigawarai   ",
                "changeimagesbyflag()"});
            }
            else
            {
                GameScript.StartEventMode(new string[]{
                "textonly ！道具栏已经满了。请先使用道具吧。@            "});
            }
        }

        /// <summary>
        /// Selecting item 10 removes the plate by setting item10Use. Any other selection only plays
        /// a line.
        /// </summary>
        public static void OnClick_DriverUse()
        {
            if (Globals.selectedItem == 10)
            {
                GameScript.LostItem(10);
                Globals.flags["item10Use"] = true;
                ChangeImagesByFlag();

                Sound.PlaySE("Sound/screwdriver", 1);

                GameScript.StartEventMode(new string[]{
                "text 解决了门上的铁板！@ manamiDress_ikari         "});
            }
            else
            {
                GameScript.StartEventMode(new string[]{
                "text 钢板啊，应该怎么办好呢？@ manamiDress_nigawarai "});
            }
        }

        /// <summary>
        /// Three outcomes. With item 11 selected, the item is removed, item11Use is set and
        /// analytics clear event 8 is sent. Otherwise, before item11Use a hint line plays. After
        /// item11Use the click is forwarded to OnClick_DoorOpen, so the key hole opens the door as
        /// well.
        /// </summary>
        public static void OnClick_Key2Use()
        {
            if (Globals.selectedItem == 11)
            {
                GameScript.LostItem(11);
                Globals.flags["item11Use"] = true;
                // ChangeImagesByFlag never reads item11Use, so this redraw leaves the door closed
                // until OnClick_DoorOpen sets doorOpen.
                ChangeImagesByFlag();


                dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "8");


                Sound.PlaySE("Sound/key_open", 1);
                GameScript.StartEventMode(new string[]{
                "text 这样就好了♪我一定要把秘密死守呢！@ manamiDress_ikari        "});
            }
            else
            {
                if (!Globals.flags["item11Use"])
                {
                    GameScript.StartEventMode(new string[]{
                    "text 哦！找到钥匙了@ manamiDress_azen   "});
                }
                else
                {
                    OnClick_DoorOpen();
                }
            }
        }

        /// <summary>
        /// Does nothing until item11Use is set. Then it sets doorOpen, and the redraw replaces the
        /// closed door and key hole with the open door.
        /// </summary>
        public static void OnClick_DoorOpen()
        {
            if (Globals.flags["item11Use"])
            {
                Globals.flags["doorOpen"] = true;
                ChangeImagesByFlag();
                Sound.PlaySE("Sound/big_door", 1);
            }
        }

        /// <summary>
        /// Sets stage1Clear and room number 5, then lets GameScript swap the texture and active
        /// layout. The final ChangeImagesByFlag still redraws this room's objects from the flags.
        /// </summary>
        public static void OnClick_RoomMove()
        {
            Globals.flags["stage1Clear"] = true;
            Globals.nowRoom = 5;
            GameScript.ChangeTexture();
            GameScript.SetActiveRoomLayout();
            ChangeImagesByFlag();
        }

}
