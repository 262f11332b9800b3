/*
 * Runs the seventh room of the escape game: Initialize wires click handlers on the room view and
 * its two close-up layouts, and every handler works by reading and writing Globals.flags, then
 * calling ChangeImagesByFlag to redraw. ChangeImagesByFlag is the one place that turns flags into
 * visible objects, so a handler only has to set its flag. The deer close-up holds a chain of item
 * puzzles: place the onion, cut it, collect the tears, tie the ribbon, take the pen. The keypad
 * close-up gates the final door, and the exit door picks one of two ending scripts by flag.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room7 : MonoBehaviour {

	//-----------------宣言-----------
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	/// <summary>
	/// The deer close-up, opened by the deer click once the ladder is placed.
	/// </summary>
	public static GameObject detailLayout1;
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	/// <summary>
	/// The keypad close-up, opened by the keypad click.
	/// </summary>
	public static GameObject detailLayout2;
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	/// <summary>
	/// Counts the digit presses since the last reset and picks which answer slot the next digit
	/// fills.
	/// </summary>
	public static int count_click;
	/// <summary>
	/// Slots 1 to 4 hold the typed digits, with -1 meaning empty; the keypad methods never read or
	/// write slot 0.
	/// </summary>
	public static int[] answer = new int[]{0, -1, -1, -1, -1};

	//-----------------初期化-----------
	public static void Initialize() {

		// All fields stay null until this runs, so it must come before OnChangeRoom or any click;
		// each key must exist, or the Dictionary indexer throws KeyNotFoundException.
		detailLayout1 = Control.subLayouts["Room7Detail1"];
		detailLayout2 = Control.subLayouts["Room7Detail2"];
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts ["Room7"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);

		//-背景
		ClickEvent.SetOnClickEvent (GO ["room_background_floor2"], () => {
			Room7.OnClick_Ladder2Use();
		});
		ClickEvent.SetOnClickEvent (GO ["room7_hole_roupe"], () => {
			Room7.OnClick_RoupeGet();
		});
		ClickEvent.SetOnClickEvent (GO ["room7_door_close"], () => {
			Room7.OnClick_LastDoorOpen();
		});
		ClickEvent.SetOnClickEvent (GO ["room7_door_open"], () => {
			Room7.OnClick_RoomOut();
		});


		//--------------------------------------
		//鹿
		ClickEvent.SetOnClickEvent (GO ["room7_deer"], () => {
			// The deer close-up opens only after the ladder is placed (item12Use); before that the
			// click just shows a line of dialogue.
			if(Globals.flags["item12Use"]){
				GameScript.SetDetailModeArrow();
				GameScript.StartEventMode("text");
				detailLayout1.SetActive(true);
			}else{
				GameScript.StartEventMode("text 太高了够不到@ manamiDress_komari  ");
			}
		});
		//鹿　玉ねぎを置く
		ClickEvent.SetOnClickEvent (GO_detail1 ["room7detail1_deer"], () => {
			Room7.OnClickDetail_OnionUse();
		});
		//玉ねぎ　切る
		ClickEvent.SetOnClickEvent (GO_detail1 ["room7detail1_onion"], () => {
			Room7.OnClickDetail_SwordUse();
		});
		//玉ねぎ露　ビンに入れる
		ClickEvent.SetOnClickEvent (GO_detail1 ["room7detail1_deer_tear"], () => {
			Room7.OnClickDetail_GlassUse();
		});
		//角　リボンを使う
		ClickEvent.SetOnClickEvent (GO_detail1 ["room7detail1_deer_horn"], () => {
			Room7.OnClickDetail_RibbonUse();
		});
		//鉛筆獲得
		ClickEvent.SetOnClickEvent (GO_detail1 ["room7detail1_pen"], () => {
			Room7.OnClickDetail_PenGet();
		});


		//----------------------------------
		//ヒントのキーパッド
		ClickEvent.SetOnClickEvent (GO ["room7_keypad"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode("text 只要打开这门！@ manamiDress_azen  ");
			detailLayout2.SetActive(true);
		});

		//キーパッド数字押す
		for(int i=0; i <= 9; i++)
		{
			// The loop variable is shared across iterations, so a lambda capturing it directly
			// would see 10 on every button; each lambda needs its own copy.
			int i_copy = i;
			ClickEvent.SetOnClickEvent (
				GO_detail2 ["button"+i_copy],
				()=>{
					// Once the keypad is cleared, digit, judge and reset presses are all ignored,
					// which freezes the shown code.
					if(! Globals.flags ["R7_KeypadQuestClear"]){
						Room7.R7_KeypadClickKeypad (i_copy);
					}
				});
		}
		//決定ボタン
		ClickEvent.SetOnClickEvent (GO_detail2 ["button_judge"], () => {
			if(! Globals.flags ["R7_KeypadQuestClear"]){
				Room7.R7_KeypadClearJudge();
			}
		});
		//リセットボタン
		ClickEvent.SetOnClickEvent (GO_detail2 ["button_reset"], () => {
			if(! Globals.flags ["R7_KeypadQuestClear"]){
				Room7.R7_KeypadSetImage();
			}
		});

		//--------------------------
		//皿
		ClickEvent.SetOnClickEvent (GO ["room7_plate"], () => {
			GameScript.StartEventMode("text 「让哭泣的鹿停止下来」…因为@ manamiDress_hohoemi     ");
		});


	}



	//-----------------実行-----------
	public static void OnChangeRoom(){
		// Both close-ups are closed so that entering the room always starts in the room view.
		detailLayout1.SetActive( false );
		detailLayout2.SetActive( false );

		// Clearing this flag makes ChangeImagesByFlag move the black_out curtain out; only the
		// ending scripts set it back to true.
		Globals.flags["endStoryBackChange"] = false;
		//キーパッド初期化
		R7_KeypadSetImage();

		//右下のボタンを調査モードに
		GameScript.SetRoomModeArrow();

		//フラグで画像切替
		ChangeImagesByFlag();
	}
	void Loop(){ 
	}


	//-----------------アウトサイドメソッド-----------

	//フラグを見て画像切替
	public static void ChangeImagesByFlag(){

		//サムネ表示を閉じる
		Control.subLayouts["ItemGet"].SetActive( false );
		//backchangeなら暗幕を表示
		if (! Globals.flags ["endStoryBackChange"]) {
			// The curtain is shown while an ending script runs: its steps set endStoryBackChange
			// and then call changeimagesbyflag().
			GameScript.ObjectMoveOut (GO ["black_out"]);
		} else {
			GameScript.ObjectMoveIn (GO ["black_out"]);
		}
		//閉まった扉
		if (! Globals.flags ["lastDoorOpen"]) {
			// The two door images are mutually exclusive, so only one of the two door click
			// handlers can be reached at a time.
			GameScript.ObjectMoveIn (GO ["room7_door_close"]);
			GameScript.ObjectMoveOut (GO ["room7_door_open"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room7_door_close"]);
			GameScript.ObjectMoveIn (GO ["room7_door_open"]);
		}

		//鹿の目
		if (!Globals.flags["item12Get"]) {
			// The deer's eye image follows item12Get.
			GameScript.ObjectMoveIn (GO ["room7_deer_eye_close"]);
			GameScript.ObjectMoveOut (GO ["room7_deer_eye_open"]);
		} else {
			GameScript.ObjectMoveOut (GO ["room7_deer_eye_close"]);
			GameScript.ObjectMoveIn (GO ["room7_deer_eye_open"]);
		}
		//リボンを付けた鹿
		if(! Globals.flags["item19Use"]){
			// The pen appears only after the ribbon is used and stays until item20Get is set.
			GameScript.ObjectMoveOut( GO ["room7_deer_ribbon"]);
			GameScript.ObjectMoveOut( GO ["room7_pen"]);
		}else{
			GameScript.ObjectMoveIn( GO ["room7_deer_ribbon"]);

			if(! Globals.flags["item20Get"]){
				GameScript.ObjectMoveIn( GO ["room7_pen"]);
			}else{
				GameScript.ObjectMoveOut( GO ["room7_pen"]);
			}
		}

		//鹿　玉ねぎ処理
		if (!Globals.flags["item13Use"]) {
			// The onion passes through three stages. If item13Use is false, nothing is shown. If
			// item13Use is true and item14Use is false, the whole onion is shown. If both are
			// true, the cut onion and the tear are shown.
			GameScript.ObjectMoveOut (GO ["room7_onion"]);
			GameScript.ObjectMoveOut (GO ["room7_onion_cut"]);
			GameScript.ObjectMoveOut (GO ["room7_deer_tear"]);
		} else if(!Globals.flags["item14Use"]){
			GameScript.ObjectMoveIn (GO ["room7_onion"]);
			GameScript.ObjectMoveOut (GO ["room7_onion_cut"]);
			GameScript.ObjectMoveOut (GO ["room7_deer_tear"]);
		}else {
			GameScript.ObjectMoveOut (GO ["room7_onion"]);
			GameScript.ObjectMoveIn (GO ["room7_onion_cut"]);
			GameScript.ObjectMoveIn (GO ["room7_deer_tear"]);
		}
		//玉ねぎ処理後の皿
		if (!Globals.flags["item14Use"]) {
			// The plate stays until the onion is cut; the rope in the hole stays until item 15 is
			// taken.
			GameScript.ObjectMoveIn (GO ["room7_plate"]);
			GameScript.ObjectMoveIn (GO ["room7_hole_roupe"]);
		}else{
			GameScript.ObjectMoveOut (GO ["room7_plate"]);
			if (!Globals.flags["item15Get"]) {
				GameScript.ObjectMoveIn (GO ["room7_hole_roupe"]);
			}else{
				GameScript.ObjectMoveOut (GO ["room7_hole_roupe"]);
			}
		}

		//はしごをおいたらはしごが表示される
		if( ! Globals.flags ["item12Use"]){
			GameScript.ObjectMoveOut(GO ["room7_ladder"]);
		}else{
			GameScript.ObjectMoveIn(GO ["room7_ladder"]);
		}
		//詳細　鹿の目
		if (!Globals.flags["item12Get"]) {
			// The close-up repeats the room's deer, ribbon, pen and onion rules so that both views
			// stay in step.
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_deer_eye_close"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_deer_eye_open"]);
		} else {
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_deer_eye_close"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_deer_eye_open"]);
		}
		//詳細　リボンを付けた鹿
		if(! Globals.flags["item19Use"]){
			GameScript.ObjectMoveOut( GO_detail1 ["room7detail1_ribbon"]);
			GameScript.ObjectMoveOut( GO_detail1 ["room7detail1_pen"]);
		}else{
			GameScript.ObjectMoveIn( GO_detail1 ["room7detail1_ribbon"]);

			if(! Globals.flags["item20Get"]){
				GameScript.ObjectMoveIn( GO_detail1 ["room7detail1_pen"]);
			}else{
				GameScript.ObjectMoveOut( GO_detail1 ["room7detail1_pen"]);
			}
		}

		//詳細　鹿　玉ねぎ処理
		if (!Globals.flags["item13Use"]) {
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_onion"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_onion_cut"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_deer_tear"]);
		} else if(!Globals.flags["item14Use"]){
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_onion"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_onion_cut"]);
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_deer_tear"]);
		}else {
			GameScript.ObjectMoveOut (GO_detail1 ["room7detail1_onion"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_onion_cut"]);
			GameScript.ObjectMoveIn (GO_detail1 ["room7detail1_deer_tear"]);
		}
	}

	/// <summary>
	/// The item is removed and the flag set before the redraw, so the ladder appears at once; with
	/// any other item selected the click does nothing.
	/// </summary>
	public static void OnClick_Ladder2Use() {
		if (Globals.selectedItem == 12) {
			GameScript.LostItem (12);
			Globals.flags ["item12Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/putting",1);
			GameScript.StartEventMode ("text 喵帕斯♪@ manamiDress_warai   ");
		}
	}

	/// <summary>
	/// Placing the onion needs item 13. Otherwise the line shown depends on whether the onion has
	/// already been cut.
	/// </summary>
	public static void OnClickDetail_OnionUse() {
		if (Globals.selectedItem == 13) {
			GameScript.LostItem (13);
			Globals.flags ["item13Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/putting",1);
			GameScript.StartEventMode ("text 放个大蒜！@ manamiDress_azen     ");
		}else if(! Globals.flags["item14Use"]){
			GameScript.StartEventMode("text 是鹿头啊@ manamiDress_ikari        ");
		}else {
			GameScript.StartEventMode("text 收集眼泪…@ manamiDress_hannnaki ");
		}
	}

	/// <summary>
	/// After item14Use is set, clicks without item 14 show nothing.
	/// </summary>
	public static void OnClickDetail_SwordUse() {
		if (Globals.selectedItem == 14) {
			GameScript.LostItem (14);
			Globals.flags ["item14Use"] = true;
			ChangeImagesByFlag ();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","10");
			Sound.PlaySE ("Sound/sword",1);
			GameScript.StartEventMode ("text 哭了！！@ manamiDress_ikari     ");
		}else if(! Globals.flags["item14Use"]){
			GameScript.StartEventMode("text 果然这样是不行的吧@ manamiDress_nigawarai ");
		}
	}

	/// <summary>
	/// itemAll blocks the pickup and shows the inventory-full line. ChangeImagesByFlag runs before
	/// the ItemGet thumbnail is activated because it deactivates ItemGet itself.
	/// </summary>
	public static void OnClick_RoupeGet() {
		if (! Globals.flags ["itemAll"]) {
			//アイテム獲得
			GameScript.GetItem(15);
			Globals.flags ["item15Get"] = true;
			ChangeImagesByFlag ();
			//アイテム獲得サムネ
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_15");
			Control.subLayouts["ItemGet"].SetActive( true );
			Sound.PlaySE ("Sound/Item_get",1);
			//アイテム獲得セリフ
			GameScript.StartEventMode ("text 放大镜要用在什么地方！@ manamiDress_ikari   ","changeimagesbyflag()");
		}else{
			GameScript.StartEventMode("textonly ！道具栏已经满了。请先使用道具吧。@            ");
		}
	}

	/// <summary>
	/// Item 16 is removed and item16Use set before the itemAll check, so both happen even when the
	/// inventory-full branch is taken.
	/// </summary>
	public static void OnClickDetail_GlassUse() {
		if (Globals.selectedItem == 16) {
			GameScript.LostItem (16);
			Globals.flags ["item16Use"] = true;
			if (! Globals.flags ["itemAll"]) {
				//アイテム獲得
				GameScript.GetItem (17);
				Globals.flags ["item17Get"] = true;
				ChangeImagesByFlag ();
				//アイテム獲得サムネ
				ImageUtils.ChangeSprite (Control.subLayouts ["ItemGet"].transform.Find ("item"), "item_get_17");
				Control.subLayouts ["ItemGet"].SetActive (true);
				Sound.PlaySE ("Sound/Item_get", 1);
				//アイテム獲得セリフ
				GameScript.StartEventMode ("text 收集到了！@ manamiDress_ikari     ", "changeimagesbyflag()");
			} else {
				GameScript.StartEventMode ("textonly ！道具栏已经满了。请先使用道具吧。@            ");
			}
		}else{
			GameScript.StartEventMode("text 收集眼泪…@ manamiDress_hannnaki ");
		}
	}

	/// <summary>
	/// Tying the ribbon removes both item 19 and item 15.
	/// </summary>
	public static void OnClickDetail_RibbonUse() {
		if (Globals.selectedItem == 19) {
			GameScript.LostItem (19);
			GameScript.LostItem (15);
			Globals.flags ["item19Use"] = true;
			ChangeImagesByFlag ();
			Sound.PlaySE ("Sound/mono_in",1);
			GameScript.StartEventMode ("text 居然还在哭啊@ manamiDress_azen      ");
		}else if(! Globals.flags["item19Use"]){
			GameScript.StartEventMode ("text 好大的角@ manamiDress_odoroki ");
		}
	}
	/// <summary>
	/// Everything here runs as a single script: ScriptEvent.flag sets item20Get, and itemgetwindow
	/// shows the item_get_20 thumbnail.
	/// </summary>
	public static void OnClickDetail_PenGet() {
		if (! Globals.flags ["itemAll"]) {
			//アイテム獲得
			GameScript.StartEventMode (
				"voice 37",
				"textbig 这种地方居然会有钢笔？@ manamiDress_warai     ",
				"voice 38",
				"textbig …哇！好想给王子留下一封信啊！@ manamiDress_odoroki       ",
				"voice 39",
				"textbig …这个时候需要纸啊。纸、纸…@ manamiDress_ikari  ",
				"voice 40",
				"textbig ！应该写点什么吧！？@ manamiDress_odoroki      ",
				"itemget 20",
				"flag item20Get true",
				"itemgetwindow 20",
				"text 可以写字的东西入手了！@ manamiDress_ikari   ",
				"changeimagesbyflag()"
			);
		} else {
			GameScript.StartEventMode ("textonly ！道具栏已经满了。请先使用道具吧。@            ");
		}
	}

	//最終扉開いたフラグ化
	public static void OnClick_LastDoorOpen(){
		// The door opens only after the keypad is solved; later clicks on the open door go to
		// OnClick_RoomOut.
		if(Globals.flags["R7_KeypadQuestClear"]){
			Globals.flags["lastDoorOpen"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE ("Sound/big_door",1);
		}else{
			GameScript.StartEventMode ("text 门打开了…@ manamiDress_azen   ");
		}
	}

	//ゲームクリア
	public static void OnClick_RoomOut(){

		// item21Use chooses the ending. Without it the script ends with gameclearbad; with it the
		// script ends with gameclearhappy.
		if (! Globals.flags ["item21Use"]) {
			GameScript.StartEventMode (
				"voice 34",
				"textbig 就这样出去吗。@ manamiDress_ikari           ",
				"voice 35",
				"textbig 已经吃了5年的药了@ manamiDress_nigawarai           ",
				"voice 36",
				"textbig 如果医生能证明就好了。@ manamiDress_ikari       ",
				"flag endStoryBackChange true",
				"changeimagesbyflag()",
				"textonly …@",
				"textonly …\u3000…\u3000…@",
				"textonly 回家的灰姑娘希望王子会来找她。@          ",
				"textonly 但是不管怎么等王子也没有来。@          ",
				"voice 56",
				"textbig 啊…@ manamiUniform_azen ",
				"voice 57",
				"textbig 没有办法，只有再拜托魔法师去一次舞会了。@ manamiUniform_nigawarai                  ",
				"voice 58",
				"textbig 时间仿佛重置，你仍然让我痴迷@ manamiUniform_hajirai        ",
				"voice 60",
				"textbig 无论多少次、无论多少次、无论多少次@ manamiUniform_komari  ",
				"voice 61",
				"textbig 无论多少次、无论多少次、无论多少次@ manamiUniform_nigawarai  ",
				"voice 63",
				"textbig 最后都会见面的哦♪@ manamiUniform_satsui  ",
				"gameclearbad"
			);
		}else{
			GameScript.StartEventMode(
				"flag endStoryBackChange true",
				"changeimagesbyflag()",
				"textonly 回家的灰姑娘希望王子会来找她。@          ",

				"text 太阳出现了@ king    ",
				"voice 49",
				"text (最后能成功的吧)@ manamiUniform_ikari    ",

				"voice 50",
				"textbig 你就是我的太阳@ manamiUniform_hajirai  ",
				"voice 51",
				"textbig 但是我和你身份不同只不过是一个贫穷的姑娘@ manamiUniform_komari  ",
				"voice 52",
				"textbig 以这个身份根本不能和你结婚@ manamiUniform_hannnaki     ",
				"voice 53",
				"text (即使连交往都是不可能的)@ manamiUniform_ikari      ",

				"text 你在说什么，我的月亮@ king  ",

				"voice 54",
				"text (意外的觉得很中意呢)@ manamiUniform_warai    ",
				"text 和我结婚吧@ king  ",
				"voice 8",
				"textbig …@ manamiUniform_odoroki",
				"voice 55",
				"textbig 一生都在一起！！@ manamiUniform_hajirai       ",
				"textonly 凭着气势结婚的灰姑娘、过上了衣食无忧的生活。@             ",
				"textonly 可喜可贺。@    ",
				"gameclearhappy"
			);
		}
	}




	//--------------------------
	//サブメソッド
	//キーパッド初期化
	public static void R7_KeypadSetImage(){
		// Clears all four slots to -1, shows the placeholder sprite in each, and restarts the
		// count at 0.
		for(int i=1; i<=4; i++){
			count_click = 0;
			answer[i] = -1;
			ImageUtils.ChangeSprite(GO_detail2["answer"+i],"number_hatena" );
		}
	}

	//キーパッドボタンを押した時
	public static void R7_KeypadClickKeypad( int keypadNumber ){

		// For example, pressing 7 on a fresh pad makes count_click 1, stores 7 in answer[1] and
		// shows number7 in answer1. A fifth press raises count_click to 5, which matches no slot,
		// so no digit changes.
		if(! Globals.flags ["R7_KeypadQuestClear"]){
			//クリックをカウントして数字を表示
			count_click++;
			for(int i=1; i<=4; i++){
				if(count_click == i ){
					answer[count_click] = keypadNumber;
					ImageUtils.ChangeSprite(GO_detail2["answer"+i],"number"+keypadNumber );
				}
			}
		}

	}

	//決定ボタンを押した時
	public static void R7_KeypadClearJudge(){
		//正解ならクリア
		if(
			answer[1] == 7 &&
			answer[2] == 1 &&
			answer[3] == 7 &&
			answer[4] == 9
		){
			// This flag disables the keypad handlers and unlocks OnClick_LastDoorOpen.
			Globals.flags["R7_KeypadQuestClear"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","15");
			Sound.PlaySE ("Sound/key_open",1);
			GameScript.StartEventMode("text 啊，算是赶上了～@ manamiDress_hannnaki");
		}else{
			//ミスったらリセット
			R7_KeypadSetImage();
		}
	}

}
