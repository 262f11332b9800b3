/*
 * Runs the second escape room: Initialize gathers the main layout and four close-up layouts into
 * name-keyed dictionaries and binds every click handler, and OnChangeRoom resets views and puzzles
 * each time the room is entered. Progress lives in the shared Globals.flags table, and each
 * handler that picks up or uses an item flips a flag and then calls ChangeImagesByFlag.
 * ChangeImagesByFlag works out which objects are moved in or out from those flags alone. Two
 * puzzles keep their own static state: a four-dial panel in the sword array and a six-step ring
 * sequence in count_ring and order. Initialize must run before any other member, since every other
 * method reads the dictionaries and layout fields it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// All shown members are static, so this state is shared by the whole program rather than held per
/// component instance.
/// </summary>
public class Room2 : MonoBehaviour
{
	/// <summary>
	/// Current value of each of the four dial panels, at indices 1 to 4; index 0 is never read.
	/// Each value cycles 1 to 4, and the solved pattern is 1, 4, 3, 2.
	/// </summary>
	public static int[] sword = { 0, 1, 1, 1, 1 };

	/// <summary>
	/// Close-up layouts taken from Control.subLayouts in Initialize. Handlers activate one to open
	/// a close-up, and OnChangeRoom deactivates all four.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;

	/// <summary>
	/// Children of the main room layout, keyed by name. The empty dictionaries assigned here are
	/// replaced in Initialize, so a lookup before that throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	/// <summary>
	/// Children of each close-up layout by name, numbered to match detailLayout1 to detailLayout4.
	/// </summary>
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	
	/// <summary>
	/// Every name passed to a dictionary indexer here must be a child of the matching layout.
	/// Otherwise the lookup throws and every handler after it is left unbound.
	/// </summary>
	public static void Initialize () {
		detailLayout1 = Control.subLayouts["Room2Detail1"];
		detailLayout2 = Control.subLayouts["Room2Detail2"];
		detailLayout3 = Control.subLayouts["Room2Detail3"];
		detailLayout4 = Control.subLayouts["Room2Detail4"];

		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room2"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);

		//本を入れる
		ClickEvent.SetOnClickEvent(GO["room2_book3_left2"], delegate() {
			OnClick_BookUse();
		});
		//机の下の設定
		ClickEvent.SetOnClickEvent(GO["room_background_floor1"], delegate() {
			OnClick_Ladder1Use();
		});
		//マッチ
		ClickEvent.SetOnClickEvent(GO["room2_match"], delegate() {
			OnClick_MatchGet();
		});
		//水晶靴車
		for (var i = 1; i <= 2; i++) {
			// The body never reads i, so both car objects open the same close-up and need no
			// per-iteration copy.
			ClickEvent.SetOnClickEvent(GO["room2_car" + i], delegate() {
				// Switches to the close-up arrows, runs an event whose only entry is "text", then
				// activates the close-up; the ring box, sword shelf and hole handlers below open
				// their close-ups the same way.
				GameScript.SetDetailModeArrow();
				GameScript.StartEventMode(new string[]{
					"text",
				});
				detailLayout1.SetActive(true);
			});
		}
		//小鍵
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_key"], delegate() {
			OnClickDetail_Key2Get();
		});
		//指輪
		ClickEvent.SetOnClickEvent(GO["room2_ring_box"], delegate() {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{
				"text",
			});
			detailLayout2.SetActive(true);
		});
		//砕けてるやつ
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_handle"], delegate() {
			OnClickDetail_HandleGet();
		});
		//アイテムを指にはめる
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_base"], delegate() {
			OnClickDetail_RingUse();
		});
		for (var i = 1; i <= 4; i++) {
			// Copies i so each delegate captures its own ring number; a C# for loop shares one
			// variable, so capturing i would leave every handler reading its final value, 5.
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail2["ring" + i_copy], delegate() {
				// Ring clicks feed the sequence puzzle only until it is solved; after that, every
				// ring only shows a remark.
				if (Globals.flags["R2_RingQuestClear"] == false) {
					R2_RingClick(i_copy);
				} else {
					GameScript.StartEventMode(new string[]{
						"text 我也想要这样的戒指啊…@ manamiDress_hajirai  ",
					});
				}
			});
		}

		//謎本棚1
		ClickEvent.SetOnClickEvent(GO["room2_sword2"], delegate() {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{
				"text 这是什么啊!!快点解开谜题就能逃出去了!@ manamiDress_azen ",
			});
			detailLayout3.SetActive(true);
		});
		//謎本クリックで進捗アップ
		for (var i = 1; i <= 4; i++) {
			// Same per-iteration copy as above, so panel k advances only sword[k].
			int i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail3["sword" + i_copy], delegate() {
				R2_SwordPanelClickPanel(i_copy);
			});
		}
		//小穴
		ClickEvent.SetOnClickEvent(GO["room2_sword_panel_hole"], delegate() {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{
				"text",
			});
			detailLayout4.SetActive(true);
		});
		//バナナを切る
		ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_banana1"], delegate() {
			OnClickDetail_BananaCut();
		});
		//リモコン
		ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_remote"], delegate() {
			OnClickDetail_Remote1Get();
		});
		//リンゴ
		ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_apple_red"], delegate() {
			OnClickDetail_AppleGet();
		});
		//本左棚上部
		ClickEvent.SetOnClickEvent(GO["room2_book3_left1"], delegate() {
			// From here on the handlers only start a line of dialogue and change no flags.
			GameScript.StartEventMode(new string[]{
				"text 整理整顿♪@ manamiDress_warai",
			});
		});
		//本整頓棚1(棚へのリアクション)
		ClickEvent.SetOnClickEvent(GO["room2_book1"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 摆放整齐的书@ manamiDress_hohoemi    ",
			});
		});
		//本整頓本棚2(棚へのリアクション)
		ClickEvent.SetOnClickEvent(GO["room2_book4"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 摆放整齐的书@ manamiDress_hohoemi    ",
			});
		});
		//右の扉
		ClickEvent.SetOnClickEvent(GO["room2_door_right_close"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 要怎么打开呢？@ manamiDress_komari ",
			});
		});
		//謎本棚1
		ClickEvent.SetOnClickEvent(GO["room2_sword1"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text ？@ manamiDress_hohoemi",
			});
		});
		//ハイヒール
		ClickEvent.SetOnClickEvent(GO["room2_glass_heel"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 作为魔法师的老奶奶、好不容易做成的、这么不坚固真是麻烦啊！@ manamiDress_ikari               ",
			});
		});
		//水晶の靴１
		ClickEvent.SetOnClickEvent(GO_detail1["room2detail1_car"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 水晶鞋…@ manamiDress_azen     ",
			});
		});
		//指輪(拡大)１
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_ring_heart_white"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 漂亮的戒指@ manamiDress_hohoemi ",
			});
		});
		//指輪(拡大)２
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_ring_clover_white"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 漂亮的戒指@ manamiDress_hohoemi ",
			});
		});
		//指輪(拡大)３
		ClickEvent.SetOnClickEvent(GO_detail2["room2detail2_ring_spade_white"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 漂亮的戒指@ manamiDress_hohoemi ",
			});
		});
		//リンゴをかじる
		ClickEvent.SetOnClickEvent(GO_detail4["room2detail4_apple_green"], delegate() {
			GameScript.StartEventMode(new string[]{
				"text 真是美味呢♪@ manamiDress_warai ",
			});
		});
	}

	/// <summary>
	/// Closes every close-up, puts both puzzles back into their start or solved state, plays the
	/// one-time story scene if it is due, then restores the room arrows and object states.
	/// </summary>
	public static void OnChangeRoom() {
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		// Unsolved dials go back to all 1s, so partial dial progress is lost when the room is
		// re-entered.
		R2_SwordPanelResetPanel();
		// Likewise throws away any unfinished ring sequence.
		R2_RingSetImage();

		// Plays once: storyEvent1 is set right after the event starts, so later entries skip it.
		if (Globals.flags["R2_SwordPanelQuestClear"] == true && Globals.flags["storyEvent1"] == false) {
			GameScript.StartEventMode(new string[]{
				"voice 13",
				"textbig 诶呀！@ manamiDress_odoroki",
				"voice 14",
				"textbig 水晶鞋碎掉了。@ manamiDress_hannnaki      ",
				"voice 15",
				"textbig 要注意呀、暴饮暴食非常影响身体健康的@ manamiDress_nigawarai                            ",
				"voice 16",
				"textbig 留下鞋…这样、日后王子就会来找我了吧@ manamiDress_ikari         ",
				"voice 17",
				"textbig 毕竟是和我有关系的东西@ manamiDress_ikari             ",
			});
			// Set before the ChangeImagesByFlag call below, which reads storyEvent1 and so brings
			// in the glass heel on this same entry.
			Globals.flags["storyEvent1"] = true;
		}

		GameScript.SetRoomModeArrow();
		ChangeImagesByFlag();
	}
	
	private void Loop() {
	}
	

	//画像をフラグによって設定
	public static void ChangeImagesByFlag() {
		Control.subLayouts["ItemGet"].SetActive(false);
		//マッチ
		if (Globals.flags["item6Get"] == false) {
			GameScript.ObjectMoveIn(GO["room2_match"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_match"]);
		}
		
		//本を入れる
		if (Globals.flags["item1Use"] == false) {
			GameScript.ObjectMoveIn(GO["room2_book3_left2"]);
			GameScript.ObjectMoveIn(GO["room2_door_right_close"]);
			GameScript.ObjectMoveOut(GO["room2_door_right_open"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_book3_left2"]);
			GameScript.ObjectMoveOut(GO["room2_door_right_close"]);
			GameScript.ObjectMoveIn(GO["room2_door_right_open"]);
		}
		
		//謎本をさす
		if (Globals.flags["item6Use"] == false) {
			GameScript.ObjectMoveIn(GO["room2_sword_panel_base"]);
			GameScript.ObjectMoveIn(GO["room2_sword1"]);
			GameScript.ObjectMoveOut(GO["room2_sword2"]);
		} else if (Globals.flags["R2_SwordPanelQuestClear"] == false) {
			GameScript.ObjectMoveIn(GO["room2_sword_panel_base"]);
			GameScript.ObjectMoveOut(GO["room2_sword1"]);
			GameScript.ObjectMoveIn(GO["room2_sword2"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_sword_panel_base"]);
			GameScript.ObjectMoveOut(GO["room2_sword1"]);
			GameScript.ObjectMoveOut(GO["room2_sword2"]);
		}
		
		//リンゴをとる
		if (Globals.flags["item8Get"] == false) {
			GameScript.ObjectMoveIn(GO["room2_apple_red"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_apple_red"]);
		}
		
		//バナナを切る
		if (Globals.flags["bananaCut"] == false) {
			GameScript.ObjectMoveIn(GO["room2_banana1"]);
			GameScript.ObjectMoveOut(GO["room2_banana2"]);
			GameScript.ObjectMoveOut(GO["room2_banana3"]);
		} else if (Globals.flags["item7Get"] == false) {
			GameScript.ObjectMoveOut(GO["room2_banana1"]);
			GameScript.ObjectMoveIn(GO["room2_banana2"]);
			GameScript.ObjectMoveOut(GO["room2_banana3"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_banana1"]);
			GameScript.ObjectMoveOut(GO["room2_banana2"]);
			GameScript.ObjectMoveIn(GO["room2_banana3"]);
		}
		
		//ストーリー1でハイヒールを出す
		if (Globals.flags["storyEvent1"] == false) {
			GameScript.ObjectMoveOut(GO["room2_glass_heel"]);
			GameScript.ObjectMoveOut(GO["room2_glass_heel_crack"]);
			GameScript.ObjectMoveOut(GO["room2_car1"]);
			GameScript.ObjectMoveOut(GO["room2_car2"]);
		} else if (Globals.flags["item7Use"] == false) {
			GameScript.ObjectMoveIn(GO["room2_glass_heel"]);
			GameScript.ObjectMoveOut(GO["room2_glass_heel_crack"]);
			GameScript.ObjectMoveOut(GO["room2_car1"]);
			GameScript.ObjectMoveOut(GO["room2_car2"]);
		} else {
			GameScript.ObjectMoveOut(GO["room2_glass_heel"]);
			GameScript.ObjectMoveIn(GO["room2_glass_heel_crack"]);
			if (Globals.flags["item11Get"] == false) {
				GameScript.ObjectMoveIn(GO["room2_car1"]);
				GameScript.ObjectMoveOut(GO["room2_car2"]);
			} else {
				GameScript.ObjectMoveOut(GO["room2_car1"]);
				GameScript.ObjectMoveIn(GO["room2_car2"]);
			}
		}

		// The ladder appears only after item 5 is used on the floor, and the match pickup checks
		// the same flag.
		if (Globals.flags["item5Use"] == false) {
			GameScript.ObjectMoveOut(GO["room2_ladder"]);
		} else {
			GameScript.ObjectMoveIn(GO["room2_ladder"]);
		}
		
		//小鍵
		if (Globals.flags["item11Get"] == false) {
			GameScript.ObjectMoveIn(GO_detail1["room2detail1_key"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail1["room2detail1_key"]);
		}
		
		//鍵をとる
		if (Globals.flags["item2Get"] == false) {
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_handle"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_handle"]);
		}
		
		//指輪をはめる
		if (Globals.flags["item9Use"] == false) {
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_ring_dia_white"]);
			GameScript.ObjectMoveOut(GO_detail2["ring3"]);
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_ring_heart_white"]);
			GameScript.ObjectMoveOut(GO_detail2["ring1"]);
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_ring_clover_white"]);
			GameScript.ObjectMoveOut(GO_detail2["ring2"]);
			GameScript.ObjectMoveIn(GO_detail2["room2detail2_ring_spade_white"]);
			GameScript.ObjectMoveOut(GO_detail2["ring4"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_ring_dia_white"]);
			GameScript.ObjectMoveIn(GO_detail2["ring3"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_ring_heart_white"]);
			GameScript.ObjectMoveIn(GO_detail2["ring1"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_ring_clover_white"]);
			GameScript.ObjectMoveIn(GO_detail2["ring2"]);
			GameScript.ObjectMoveOut(GO_detail2["room2detail2_ring_spade_white"]);
			GameScript.ObjectMoveIn(GO_detail2["ring4"]);
		}
		
		//謎本をさすとヒントが拡大で表示させる
		if (Globals.flags["item6Use"] == false) {
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sword1_white"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sword2_white"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sword3_white"]);
			GameScript.ObjectMoveIn(GO_detail3["room2detail3_sword4_white"]);
			GameScript.ObjectMoveOut(GO_detail3["sword1"]);
			GameScript.ObjectMoveOut(GO_detail3["sword2"]);
			GameScript.ObjectMoveOut(GO_detail3["sword3"]);
			GameScript.ObjectMoveOut(GO_detail3["sword4"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sword1_white"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sword2_white"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sword3_white"]);
			GameScript.ObjectMoveOut(GO_detail3["room2detail3_sword4_white"]);
			GameScript.ObjectMoveIn(GO_detail3["sword1"]);
			GameScript.ObjectMoveIn(GO_detail3["sword2"]);
			GameScript.ObjectMoveIn(GO_detail3["sword3"]);
			GameScript.ObjectMoveIn(GO_detail3["sword4"]);
		}

		//リンゴをかじる
		if (Globals.flags["item8Get"] == false) {
			GameScript.ObjectMoveIn(GO_detail4["room2detail4_apple_red"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail4["room2detail4_apple_red"]);
		}
		
		//バナナを切る拡大
		if (Globals.flags["bananaCut"] == false) {
			GameScript.ObjectMoveIn(GO_detail4["room2detail4_banana1"]);
			GameScript.ObjectMoveOut(GO_detail4["room2detail4_banana2"]);
			GameScript.ObjectMoveOut(GO_detail4["room2detail4_remote"]);
		} else {
			GameScript.ObjectMoveOut(GO_detail4["room2detail4_banana1"]);
			GameScript.ObjectMoveIn(GO_detail4["room2detail4_banana2"]);
			if (Globals.flags["item7Get"] == false) {
				GameScript.ObjectMoveIn(GO_detail4["room2detail4_remote"]);
			} else {
				GameScript.ObjectMoveOut(GO_detail4["room2detail4_remote"]);
			}
		}
	}


	//本を入れる
	public static void OnClick_BookUse() {
		if (Globals.selectedItem == 1) {
			GameScript.LostItem(1);
			Globals.flags["item1Use"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "1"); //1:本入れた
			Sound.PlaySE("Sound/small_door", 1);
			GameScript.StartEventMode(new string[]{
				"text 按顺序放进去!@ manamiDress_ikari     ",
			});
		} else {
			GameScript.StartEventMode(new string[]{
				"text 咦？第3卷呢@ manamiDress_komari   ",
			});
		}
	}

	//鍵をとる
	public static void OnClickDetail_HandleGet() {
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem(2);
			Globals.flags["item2Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite (Control.subLayouts["ItemGet"].transform.Find ("item"), "item_get_2");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[]{
				"text 这个不是戒指而是把手啊!@ manamiDress_odoroki    ",
				"changeimagesbyflag()",
			});
		} else {
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            ",
			});
		}
	}
	
	//箱の右の設定
	public static void OnClick_Ladder1Use() {
		if (Globals.selectedItem == 5) {
			GameScript.LostItem(5);
			Globals.flags["item5Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/putting", 1);
			GameScript.StartEventMode(new string[]{
				"text 喵帕斯♪@ manamiDress_warai   ",
			});
		}
	}
	//入場のマッチ箱
	public static void OnClick_MatchGet() {
		if (Globals.flags["itemAll"] == false) {
			if (Globals.flags["item5Use"] == true) {
				GameScript.GetItem(6);
				Globals.flags["item6Get"] = true;
				ChangeImagesByFlag();
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "3"); //3:火の魔法作った
				ImageUtils.ChangeSprite (Control.subLayouts["ItemGet"].transform.Find ("item"), "item_get_6");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/Item_get", 1);
				GameScript.StartEventMode(new string[]{
					"text 是火柴♪!@ manamiDress_warai       ",
					"changeimagesbyflag()",
				});
			} else {
				GameScript.StartEventMode(new string[]{
					"text 实在是太高了@ manamiDress_nigawarai   ",
				});
			}
		} else {
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            ",
			});
		}
	}

	//バナナを切る拡大
	public static void OnClickDetail_BananaCut() {
		Globals.flags["bananaCut"] = true;
		ChangeImagesByFlag();
		GameScript.StartEventMode(new string[]{
			"text 怎么回事？？@ manamiDress_odoroki",
		});
	}
	//リモコンの取得
	public static void OnClickDetail_Remote1Get() {
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem(7);
			Globals.flags["item7Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite (Control.subLayouts["ItemGet"].transform.Find ("item"), "item_get_7");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[]{
				"text 隐藏的这么深呢…可怕呀…!@ manamiDress_azen    ",
				"changeimagesbyflag()",
			});
		} else {
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            ",
			});
		}
	}
	//赤リンゴの取得
	public static void OnClickDetail_AppleGet() {
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem(8);
			Globals.flags["item8Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite (Control.subLayouts["ItemGet"].transform.Find ("item"), "item_get_8");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[]{
				"text 发现了红苹果♪!@ manamiDress_warai   ",
				"changeimagesbyflag()",
			});
		} else {
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            ",
			});
		}
	}


	//指輪をはめる
	public static void OnClickDetail_RingUse() {
		if (Globals.selectedItem == 9) {
			GameScript.LostItem(9);
			Globals.flags["item9Use"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "6"); //6:指輪はめた
			Sound.PlaySE("Sound/ring", 1);
			GameScript.StartEventMode(new string[]{
				"text 戒指!!@ manamiDress_odoroki ",
			});
		} else if (Globals.flags["item9Use"] == false){
			GameScript.StartEventMode(new string[]{
				"text 真的…@ manamiDress_ikari ",
			});
		}
	}
	//鍵の取得
	public static void OnClickDetail_Key2Get() {
		if (Globals.flags["itemAll"] == false) {
			GameScript.GetItem(11); //アイテム、鍵を取得
			Globals.flags["item11Get"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "5"); //5:鍵GET
			ImageUtils.ChangeSprite (Control.subLayouts["ItemGet"].transform.Find ("item"), "item_get_11");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[]{
				"text 哦、发现钥匙了♪@ manamiDress_warai",
				"changeimagesbyflag()",
			});
		} else {
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            ",
			});
		}
	}
	

	/// <summary>
	/// Unsolved: every dial goes back to 1. Solved: the dials are set to 1, 4, 3, 2 so the redrawn
	/// panels show the answer.
	/// </summary>
	public static void R2_SwordPanelResetPanel() {
		if (Globals.flags["R2_SwordPanelQuestClear"] == false) {
			sword[1] = 1;
			sword[2] = 1;
			sword[3] = 1;
			sword[4] = 1;
			R2_SwordPanelSetPanelImage();
		} else {
			sword[1] = 1;
			sword[2] = 4;
			sword[3] = 3;
			sword[4] = 2;
			R2_SwordPanelSetPanelImage();
		}
	}
	
	/// <summary>
	/// Advances one dial by one step, wrapping 4 to 1, then redraws and checks for a win. Example:
	/// panel 2 starting at 1 needs three clicks (2, 3, 4) to reach 4. Ignored once solved, so the
	/// answer cannot be scrambled.
	/// </summary>
	public static void R2_SwordPanelClickPanel(int swordNumber) {
		if (Globals.flags["R2_SwordPanelQuestClear"] == false) {
			sword[swordNumber]++;
			if (sword[swordNumber] > 4) {sword[swordNumber] = 1;}
			R2_SwordPanelSetPanelImage();
			R2_SwordPanelClearJudge();
		}
	}
	
	/// <summary>
	/// Each sprite name joins the panel number and its value, so panel 2 at value 4 loads
	/// room2detail3_sword24.
	/// </summary>
	public static void R2_SwordPanelSetPanelImage() {
		ImageUtils.ChangeSprite(GO_detail3["sword1"], "room2detail3_sword1"+sword[1]);
		ImageUtils.ChangeSprite(GO_detail3["sword2"], "room2detail3_sword2"+sword[2]);
		ImageUtils.ChangeSprite(GO_detail3["sword3"], "room2detail3_sword3"+sword[3]);
		ImageUtils.ChangeSprite(GO_detail3["sword4"], "room2detail3_sword4"+sword[4]);
	}
	
	//クリア判定
	public static void R2_SwordPanelClearJudge() {
		if (sword[1] == 1 &&
		    sword[2] == 4 &&
		    sword[3] == 3 &&
		    sword[4] == 2) {
			Globals.flags["R2_SwordPanelQuestClear"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "4"); //4:謎本解いた
			Sound.PlaySE("Sound/object", 1);
			GameScript.StartEventMode(new string[]{
				"text 正确♪@ manamiDress_warai   ",
			});
		}
	}
	
	//指輪　箱の中１
	public static int count_ring;
	/// <summary>
	/// count_ring counts the correct clicks in the current attempt. order keeps the ring number of
	/// each click at indices 1 to 6; index 0 is unused.
	/// </summary>
	public static int[] order = new int[7];
	/// <summary>
	/// Unsolved: clears count_ring and order and shows all six plain pearls, which both starts the
	/// puzzle and undoes a wrong attempt. Solved: shows all six highlighted pearls and leaves the
	/// counters alone.
	/// </summary>
	public static void R2_RingSetImage() {
		if (Globals.flags["R2_RingQuestClear"] == false) {
			for (var i = 1; i <= 6; i++) {
				count_ring = 0;
				order[i] = 0;
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl"+i]);
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl"+i+"_h"]);
			}
		} else {
			for (var i = 1; i <= 6; i++) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl"+i]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl"+i+"_h"]);
			}
		}
	}
	
	//指輪の画像クリック時の処理
	public static void R2_RingClick(int ringNumber) {
		if (Globals.flags["R2_RingQuestClear"] == false) {
			for (var i = 1; i <= 6; i++) {
				if (ringNumber == i) {
					if (count_ring <= 6) {
						count_ring++;
						order[count_ring] = ringNumber;
					} else {return;}
				}
			}
			R2_RingClearJudge();
		}
	}	
	
	//指輪のクリア判定
	public static void R2_RingClearJudge() {
		if (count_ring == 1) {
			if (order[1] == 3) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl1"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl1_h"]);
			} else {
				R2_RingSetImage();
			}
		} else if (count_ring == 2) {
			if (order[2] == 2) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl2"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl2_h"]);
			} else {
				R2_RingSetImage();
			}
		} else if (count_ring == 3) {
			if (order[3] == 2) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl3"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl3_h"]);
			} else {
				R2_RingSetImage();
			}
		} else if (count_ring == 4) {
			if (order[4] == 2) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl4"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl4_h"]);
			} else {
				R2_RingSetImage();
			}
		} else if (count_ring == 5) {
			if (order[5] == 1) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl5"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl5_h"]);
			} else {
				R2_RingSetImage();
			}
		} else if (count_ring == 6) {
			if (order[6] == 1) {
				GameScript.ObjectMoveOut(GO_detail2["room2detail2_pearl6"]);
				GameScript.ObjectMoveIn(GO_detail2["room2detail2_pearl6_h"]);
			} else {
				R2_RingSetImage();
			}
		}

		// Passes only after six matching clicks in a row, since any miss zeroes order. It sets
		// R2_RingQuestClear; after that, ring clicks only show a remark and later room entries
		// show every pearl highlighted.
		if (order[1] == 3 &&
		    order[2] == 2 &&
		    order[3] == 2 &&
		    order[4] == 2 &&
		    order[5] == 1 &&
		    order[6] == 1) {
			Globals.flags["R2_RingQuestClear"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "7"); //7:指輪のクイズや
			Sound.PlaySE("Sound/object", 1);
			GameScript.StartEventMode(new string[]{
				"text 这些谜题是难不倒我的呀、王子♪@ manamiDress_warai          ",
			});
		} else {
			return;
		}
	}
}
