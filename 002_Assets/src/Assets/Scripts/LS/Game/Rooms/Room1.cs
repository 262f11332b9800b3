/*
 * Runs the first room of the escape game. Initialize caches the room's child objects and binds
 * their clicks. OnChangeRoom runs on entering the room, and ChangeImagesByFlag shows or hides
 * objects according to the shared Globals.flags. Picking up or using an item sets a flag and then
 * redraws. Scripts passed to GameScript.StartEventMode are lists of commands such as "text",
 * "textbig", "voice", "flag" and "changeimagesbyflag()". Text lines carry a face code after "@",
 * in the same character_expression form that FaceAnimation.change_face splits. Initialize must run
 * before OnChangeRoom, because detailLayout1 and GO are set there.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class Room1 : MonoBehaviour
{
	/// <summary>
	/// The close-up layout that opens when the unlit light is clicked; OnChangeRoom hides it again.
	/// </summary>
	public static GameObject detailLayout1;
	
	// 部屋一覧の Sprite の定義	
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	
	// 詳細1の部屋一覧の Sprite の定義	
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	
	// 処理
	public static void Initialize()
	{
		//subLayoutを取得
		detailLayout1 = Control.subLayouts["Room1Detail1"];
		
		//オブジェクトを見つける。
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room1"]);
		// Children are looked up by name; if a name used below is missing, the dictionary lookup
		// throws while the handlers are being bound.
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);

		//本をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_book2"],()=>{
			//クリックされた時の処理
			OnClick_BookGet();
		},UIButtonMessage.Trigger.OnClick);

		///////////////////////
		//ドアをクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_door_close"],()=>{
			//クリックされた時の処理
			OnClick_Key1Use();
		},UIButtonMessage.Trigger.OnClick);
		
		//梯子をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_ladder"],()=>{
			//クリックされた時の処理
			OnClick_Ladder1Get();
		},UIButtonMessage.Trigger.OnClick);

		//照明をクリックした時の処理(消灯時)
		ClickEvent.SetOnClickEvent(GO["room1_light_off"],()=>{
			//クリックされた時の処理
			GameScript.SetDetailModeArrow();
			// A bare "text" command with no message or face.
			GameScript.StartEventMode(new string[]{
							"text"
				});

			// The detail layout is shown after the arrows switch to detail mode, so the close-up
			// opens with matching navigation.
			detailLayout1.SetActive(true);
		},UIButtonMessage.Trigger.OnClick);		
		
		//本をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_book1"],()=>{
			//クリックされた時の処理
			GameScript.StartEventMode(new string[]{
							"text 我很在意这本书呢@ manamiDress_ikari     "
				});
		},UIButtonMessage.Trigger.OnClick);
		
		//机をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_desk"],()=>{
			//クリックされた時の処理
			GameScript.StartEventMode(new string[]{
							"text 抽屉里什么都没有了@ manamiDress_hohoemi    "
				});
		},UIButtonMessage.Trigger.OnClick);
		
		//椅子をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_chair"],()=>{
			//クリックされた時の処理
			GameScript.StartEventMode(new string[]{
							"text 非常高级的椅子@ manamiDress_hohoemi "
				});
		},UIButtonMessage.Trigger.OnClick);
		
		//紋章をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_billboard"],()=>{
			//クリックされた時の処理
			GameScript.StartEventMode(new string[]{
							"text 太阳的纹章…皇家的证明@ manamiDress_hohoemi"
				});
		},UIButtonMessage.Trigger.OnClick);
		
		//ドアの穴をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO["room1_door_hole"],()=>{
			//クリックされた時の処理
			if(Globals.flags["item4Get"]){
					// If item4Get is false, clicking the hole does nothing.
					GameScript.StartEventMode(new string[]{"text 啊，什么都没有了@ manamiDress_hohoemi   "});
			}
		},UIButtonMessage.Trigger.OnClick);
		
		//照明をクリックした時の処理(点灯時)
		ClickEvent.SetOnClickEvent(GO["room1_light_on"],()=>{
			//クリックされた時の処理
			GameScript.StartEventMode(new string[]{
							"text 这么明亮的灯光还是第一次看见@ manamiDress_odoroki "
				});
		},UIButtonMessage.Trigger.OnClick);
		
		//照明をクリックした時の処理
		ClickEvent.SetOnClickEvent(GO_detail1["room1detail1_light"],()=>{
			//クリックされた時の処理

			GameScript.StartEventMode(new string[]{
							"text 好像是暗号啊…嗯～@ manamiDress_nigawarai "
				});
		},UIButtonMessage.Trigger.OnClick);
	} //初期化
	
	
	/// <summary>
	/// On entering the room: close the detail view, set the room arrows, redraw from the flags,
	/// mark the game as started, and play the intro only the first time.
	/// </summary>
	public static void OnChangeRoom()
	{
		//ゲーム開始時に表示しているものを非表示にしているので必要・・・絶対おかしい＞＜
		detailLayout1.SetActive(false);
		
		//表示場所詳細度が「部屋」だった場合
		GameScript.SetRoomModeArrow();
		
		//フラグにより背景・幅が変わる。
		ChangeImagesByFlag();
		
		// This is set on every entry, before the one-time intro check.
		Globals.flags["GameStarted"]= true;

		//ゲーム開始時の動作
		//ゲームを始めた瞬間&一度しか起きないイベント
		if(!Globals.flags["R1_firstEvent"])
		{
			// Midway through the intro, "flag firstEventBackChange true" followed by
			// "changeimagesbyflag()" removes the black_out cover. Each "voice N" comes just before
			// the line it belongs to, and the final changeimagesbyflag() redraws once more after
			// the dialogue.
			GameScript.StartEventMode(new string[]{"textonly @",
								"textonly 整个世界都在这小小的牢笼中了。@  ",
								"textonly 你的心、我的心、你的房间、全是这小小牢笼的一部分。@    ",
								"textonly 灰姑娘啊、只要解开谜题就能从这个房间里逃脱。@             ",
				"flag firstEventBackChange true",
				"changeimagesbyflag()",
				"voice 1",  "textbig 哇～@ manamiDress_kayui  ",
				"voice 2",  "textbig 总感觉好恶心啊…@ manamiDress_kayui        ",
				"voice 3",  "textbig 舞会快要结束了！@ manamiDress_azen             ",
				"voice 4",  "textbig 我没有多余的时间啊@ manamiDress_azen   ",
				"voice 5",  "textbig 12点一到、魔女说过魔法就会解除的@ manamiDress_azen            ",
				"voice 6",  "textbig 怎么办…还有30分钟魔法就会解除了@ manamiDress_ikari ",
				"voice 7",  "textbig 好不容易才用魔法得到的礼服和装饰@ manamiDress_ikari           ",
				"voice 8",  "textbig …@ manamiDress_odoroki",
				"voice 9",  "textbig 我有严重的花粉症过敏引起的鼻塞、还是靠魔法暂时治好的、@ manamiDress_nigawarai       ",
				"voice 10",  "textbig 魔法解除就会鼻塞、这该怎么办嘛？@ manamiDress_nigawarai      ",
				"voice 11",  "textbig 先来杯淡定红茶吧。@ manamiDress_kayui      ",
				"voice 12", "textbig 绝对不能让他看见我的真实面目！@ manamiDress_ikari   ",
				"changeimagesbyflag()"		
			});
			
			// The flag is set as soon as the sequence starts, so later entries skip the intro.
			Globals.flags["R1_firstEvent"] = true;
		}
	} //OnChangeRoom
	
	
	void Loop()
	{

	} //Loop


	//フラグにより背景・幅が変わる。
	public static void ChangeImagesByFlag()
	{
		//ゲーム開始時に表示しているものを非表示にしているので必要・・・絶対おかしい＞＜
		Control.subLayouts["ItemGet"].SetActive(false);
		
		//フラグにより背景・幅が変わる。
		if(!Globals.flags["firstEventBackChange"]){
			// The black cover stays in place until the intro sets firstEventBackChange.
			GameScript.ObjectMoveIn(GO["black_out"]);
		}else{
			GameScript.ObjectMoveOut(GO["black_out"]);
		}
		
		// The light stays lit until item6Use; after that only the unlit version shows, and
		// clicking it opens the close-up.
		if(!Globals.flags["item6Use"]){
			GameScript.ObjectMoveIn(GO["room1_light_on"] );
			GameScript.ObjectMoveOut(GO["room1_light_off"] );
		}else{
			GameScript.ObjectMoveOut(GO["room1_light_on"] );
			GameScript.ObjectMoveIn(GO["room1_light_off"] );
		}
		
		if(!Globals.flags["item1Get"]){
			GameScript.ObjectMoveIn(GO["room1_book2"] );
		}else{
			GameScript.ObjectMoveOut(GO["room1_book2"] );
		}
		
		// The ladder shows only when the door is open (item4Use) and item 5 has not yet been
		// taken.
		if(!Globals.flags["item4Use"]){
			GameScript.ObjectMoveIn(GO["room1_door_close"] );
			GameScript.ObjectMoveOut(GO["room1_door_open"] );
			GameScript.ObjectMoveOut(GO["room1_ladder"] );
		}else{
			GameScript.ObjectMoveOut(GO["room1_door_close"] );
			GameScript.ObjectMoveIn(GO["room1_door_open"] );
			if(!Globals.flags["item5Get"]){
				GameScript.ObjectMoveIn(GO["room1_ladder"] );
			}else{
				GameScript.ObjectMoveOut(GO["room1_ladder"] );
			}
		}
	} //ChangeImagesByFlag
	
	
	/// <summary>
	/// When itemAll is true the inventory counts as full and only a warning appears. Otherwise the
	/// player gets item 1, the book is hidden, and the item popup, sound and comment are shown.
	/// </summary>
	public static void OnClick_BookGet()
	{
		//1と2を取っていない = itemAllがFALSE
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(1);
			Globals.flags["item1Get"] = true;
			// The redraw has to come before the popup is activated, because ChangeImagesByFlag
			// deactivates ItemGet; the trailing "changeimagesbyflag()" in the script closes the
			// popup after the line is shown.
			ChangeImagesByFlag();
			
			// アイテムの画像を差し替える
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_1");

			//GameObjectの有効化
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get",1);
			
			GameScript.StartEventMode(new string[]{"text 很难懂的书@ manamiDress_nigawarai  ",
							"changeimagesbyflag()"});
		}else{
			GameScript.StartEventMode(new string[]{"textonly ！道具栏已经满了。请先使用道具吧。@            "});
		}
		
	} //OnClick_BookGet
	
	
	/// <summary>
	/// Only item 4 opens the door. It is consumed, item4Use is set, and the redraw swaps the door
	/// to its open sprite and reveals the ladder.
	/// </summary>
	public static void OnClick_Key1Use()
	{
		//アイテムにより戻る
		if(Globals.selectedItem==4){
			GameScript.LostItem(4);
			Globals.flags["item4Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/key_open",1);
			GameScript.StartEventMode(new string[]{"text 诶，里面好像有什么东西？@ manamiDress_warai   "});
		}else{
			GameScript.StartEventMode(new string[]{"text 困扰了，好像被锁住了啊@ manamiDress_komari    "});
		}
	} //OnClick_Key1Use
	
	
	
	/// <summary>
	/// Same flow as OnClick_BookGet, but for item 5, the ladder revealed behind the door.
	/// </summary>
	public static void OnClick_Ladder1Get()
	{
		//1と2を取っていない = itemAllがFALSE
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(5);
			Globals.flags["item5Get"] = true;
			ChangeImagesByFlag();
			
			// アイテムの画像を差し替える
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_5");
			
			//GameObjectの有効化
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get",1);
			
			GameScript.StartEventMode(new string[]{"text 哎呀～、看来是垫脚的东西呢！@ manamiDress_azen              ",
							"changeimagesbyflag()"});
		} else {
			GameScript.StartEventMode(new string[]{"textonly ！道具栏已经满了。请先使用道具吧。@            "});
		}
		
	} //OnClick_Ladder1Get
}
