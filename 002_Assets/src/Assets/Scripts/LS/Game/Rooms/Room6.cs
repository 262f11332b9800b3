/*
 * Runs one room of a puzzle scene through static state and click handlers. Initialize looks up the
 * room layout and its three detail overlays, indexes their child objects by name, and binds
 * handlers to them. Handlers set Globals.flags, gain or spend items and start dialogue command
 * lists, then call ChangeImagesByFlag, which moves objects in or out to match the flags.
 * OnChangeRoom closes the overlays, resets the clock keypad and the wall panels, redraws the room
 * and plays a story sequence once. Initialize must run before anything else, since every other
 * method reads the layouts and dictionaries it fills.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room6 : MonoBehaviour {
	
	//OBJ
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	/// <summary>
	/// Children of the three overlays, indexed the same way: the bookshelf overlay, the wall-panel
	/// overlay and the clock keypad overlay, in that order.
	/// </summary>
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	
	/// <summary>
	/// Keypad presses since the last clock reset. Press n writes answer[n] only while n is 1 to 4.
	/// </summary>
	public static int count_click;
	/// <summary>
	/// Slots 1 to 4 hold the entered clock digits, and -1 marks a slot not yet entered.
	/// </summary>
	public static int[] answer = {0,-1,-1,-1,-1};
	/// <summary>
	/// Slots 1 to 3 hold the digit, 1 to 9, shown on each wall panel.
	/// </summary>
	public static int[] wallPanel = {0,1,1,1};
	
	public static void Initialize(){
		detailLayout1 = Control.subLayouts["Room6Detail1"];
		detailLayout2 = Control.subLayouts["Room6Detail2"];
		detailLayout3 = Control.subLayouts["Room6Detail3"];
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room6"]);
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		
		//メインイメージ
		// 梯子→道具１２
		ClickEvent.SetOnClickEvent(GO["room6_ladder"], () => OnClick_Ladder2Get(), UIButtonMessage.Trigger.OnClick);
		// グラス→道具１６
		ClickEvent.SetOnClickEvent(GO["room6_hole_glass"], () => OnClick_GlassGet(), UIButtonMessage.Trigger.OnClick);
		// リボン→道具１９
		ClickEvent.SetOnClickEvent(GO["room6_cat2"], () => OnClick_RibbonGet(), UIButtonMessage.Trigger.OnClick);
		// 手紙→道具２１
		ClickEvent.SetOnClickEvent(GO["room6_cat3"], () => OnClick_MemoUse(), UIButtonMessage.Trigger.OnClick);
		// 本棚
		ClickEvent.SetOnClickEvent(GO["room6_book"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text"});
			detailLayout1.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		// 本→道具２１
		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_book1"], () => OnClickDetail_PenUse(), UIButtonMessage.Trigger.OnClick);
		// 台座
		ClickEvent.SetOnClickEvent(GO["room6_base"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text 解开了谜题，感觉好简单呢！@ manamiDress_ikari            "});
			detailLayout2.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		
		// Each handler captures its own copy of j. The loop variable is shared across iterations,
		// so without j_copy every handler would see its final value 4, and wallPanel[4] is out of
		// range.
		for (int j = 1; j <= 3; j++) {
			var j_copy = j;
			ClickEvent.SetOnClickEvent(GO_detail2["panel" + j], () => R6_WallPanelClickPanel(j_copy), UIButtonMessage.Trigger.OnClick);
		}
		// Once the panel puzzle is cleared, OK does nothing, and the panels keep showing the
		// solution.
		ClickEvent.SetOnClickEvent(GO_detail2["room6detail2_button_ok"], () => {
			if(!Globals.flags["R6_WallPanelQuestClear"]){
				R6_WallPanelClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);
		
		
		ClickEvent.SetOnClickEvent(GO["room6_clock_dial1"], () => {
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text 这个钟坏掉了@ manamiDress_nigawarai    "});
			detailLayout3.SetActive(true);
		}, UIButtonMessage.Trigger.OnClick);
		// Binds keypad buttons 0 to 9. The same per-iteration copy keeps each button's digit,
		// since i ends at 10. Every keypad, judge and reset handler is ignored once the clock
		// puzzle is cleared.
		for (int i = 0; i <= 9; i++) {
			var i_copy = i;
			ClickEvent.SetOnClickEvent(GO_detail3["button" + i], () => {
				if(!Globals.flags["R6_ClockQuestClear"]){
					R6_ClockClickKeypad(i_copy);
				}
			}, UIButtonMessage.Trigger.OnClick);
		}
		ClickEvent.SetOnClickEvent(GO_detail3["button_judge"], () => {
			if(!Globals.flags["R6_ClockQuestClear"]){
				R6_ClockClearJudge();
			}
		}, UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail3["button_reset"], () => {
			if(!Globals.flags["R6_ClockQuestClear"]){
				R6_ClockSetImage();
			}
		}, UIButtonMessage.Trigger.OnClick);
		
		// These closed doors are only moved in until the clock puzzle is cleared; after that
		// ChangeImagesByFlag shows the open doors instead.
		ClickEvent.SetOnClickEvent(GO["room6_door_left_close"], () => GameScript.StartEventMode(new string[]{"text 为什么打不开呢！@ manamiDress_ikari       "}), UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO["room6_door_right_close"], () => GameScript.StartEventMode(new string[]{"text 为什么打不开呢！@ manamiDress_ikari       "}), UIButtonMessage.Trigger.OnClick);
		// The clock only reacts after the ladder has been taken; before that, clicking it does
		// nothing.
		ClickEvent.SetOnClickEvent(GO["room6_clock"], () => {
			if(Globals.flags["item12Get"]){
				GameScript.StartEventMode(new string[]{"text 啊，什么都没有了@ manamiDress_hohoemi   "});
			}
		}, UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["room6_cat1"], () => GameScript.StartEventMode(new string[]{"text 好像很生气的样子，摸上去好恐怖@ manamiDress_odoroki    "}), UIButtonMessage.Trigger.OnClick);
		ClickEvent.SetOnClickEvent(GO_detail1["room6detail1_book2"], () => GameScript.StartEventMode(new string[]{"text 月亮太阳我恋爱了。就像月亮虚幻的光一样@ manamiDress_hohoemi    ", "text 所以月亮回去了。宵暗色的野兽、寄托着思念…@ manamiDress_hohoemi   "}), UIButtonMessage.Trigger.OnClick);
		
	}
	/// <summary>
	/// Called on entering the room. It hides all three overlays and clears unsolved puzzle input
	/// before redrawing by flags.
	/// </summary>
	public static void OnChangeRoom(){
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		R6_ClockSetImage();
		R6_WallPanelResetPanel();
		GameScript.SetRoomModeArrow();
		ChangeImagesByFlag();
		
		// Plays the voiced sequence only on the first entry after the panel puzzle is cleared.
		// storyEvent3 is set right after the event starts, so later entries skip it.
		if (Globals.flags["R6_WallPanelQuestClear"] && ! Globals.flags["storyEvent3"]) {
			GameScript.StartEventMode(new string[]{    	"voice 28",
				                          				"textbig 啊啊@ manamiDress_kayui",
				
				                          				"voice 29",
				                          				"textbig 感觉肚子好疼@ manamiDress_azen     ",

				                          				"voice 30",
				                          				"textbig 这件礼服腰的部分太紧了。@ manamiDress_kayui          ",

				                          				"voice 31",
				                          				"textbig 好想穿运动衫参加～@ manamiDress_kayui  ",

				                         			 	"voice 32",
				                          				"textbig 花粉症严重啊、只能堵着鼻子参加了～@ manamiDress_kayui  ",

				                          				"voice 33",
				                         			 	"textbig 也可以一边看答案一边解谜题哦～@ manamiDress_nigawarai    "});
			Globals.flags["storyEvent3"] = true;
		}
	}
	void Loop () {
	
	}
	
	public static void ChangeImagesByFlag(){
		// Hides the item-get panel first. Callers that show that panel must do so after calling
		// this method, or it would be hidden at once.
		Control.subLayouts["ItemGet"].SetActive(false);
		// The cat follows a four-stage chain of flags, and exactly one cat object is moved in.
		// Example: item18Use and item19Get set but item21Use not set gives cat3.
		if (!Globals.flags["item18Use"]) {
			GameScript.ObjectMoveIn(GO["room6_cat1"]);
			GameScript.ObjectMoveOut(GO["room6_cat2"]);
			GameScript.ObjectMoveOut(GO["room6_cat3"]);
			GameScript.ObjectMoveOut(GO["room6_cat4"]);
		}else if (!Globals.flags["item19Get"]) {
			GameScript.ObjectMoveOut(GO["room6_cat1"]);
			GameScript.ObjectMoveIn(GO["room6_cat2"]);
			GameScript.ObjectMoveOut(GO["room6_cat3"]);
			GameScript.ObjectMoveOut(GO["room6_cat4"]);
		}else if (!Globals.flags["item21Use"]) {
			GameScript.ObjectMoveOut(GO["room6_cat1"]);
			GameScript.ObjectMoveOut(GO["room6_cat2"]);
			GameScript.ObjectMoveIn(GO["room6_cat3"]);
			GameScript.ObjectMoveOut(GO["room6_cat4"]);
		}else{
			GameScript.ObjectMoveOut(GO["room6_cat1"]);
			GameScript.ObjectMoveOut(GO["room6_cat2"]);
			GameScript.ObjectMoveOut(GO["room6_cat3"]);
			GameScript.ObjectMoveIn(GO["room6_cat4"]);
		}
		
		
		// The base, which opens the panel overlay, disappears once that puzzle is cleared.
		if (!Globals.flags["R6_WallPanelQuestClear"]) {
			GameScript.ObjectMoveIn(GO["room6_base"]);
		}else{
			GameScript.ObjectMoveOut(GO["room6_base"]);
		}
		
		if (!Globals.flags["item16Get"]) {
			GameScript.ObjectMoveIn(GO["room6_hole_glass"]);
		}else{
			GameScript.ObjectMoveOut(GO["room6_hole_glass"]);
		}
		
		
		// Clearing the clock swaps the dial and opens both doors in one step.
		if (!Globals.flags["R6_ClockQuestClear"]) {
			GameScript.ObjectMoveIn(GO["room6_clock_dial1"]);
			GameScript.ObjectMoveOut(GO["room6_clock_dial2"]);
			GameScript.ObjectMoveIn(GO["room6_door_left_close"]);
			GameScript.ObjectMoveOut(GO["room6_door_left_open"]);
			GameScript.ObjectMoveIn(GO["room6_door_right_close"]);
			GameScript.ObjectMoveOut(GO["room6_door_right_open"]);
		}else{
			GameScript.ObjectMoveOut(GO["room6_clock_dial1"]);
			GameScript.ObjectMoveIn(GO["room6_clock_dial2"]);
			GameScript.ObjectMoveOut(GO["room6_door_left_close"]);
			GameScript.ObjectMoveIn(GO["room6_door_left_open"]);
			GameScript.ObjectMoveOut(GO["room6_door_right_close"]);
			GameScript.ObjectMoveIn(GO["room6_door_right_open"]);
			
		}
		
		
		
		if (!Globals.flags["item12Get"]) {
			GameScript.ObjectMoveIn(GO["room6_ladder"]);
		}else{
			GameScript.ObjectMoveOut(GO["room6_ladder"]);
		}
		
		
		// Once item 20 has been used, the blank book is replaced by the written one, whose click
		// shows the written text.
		if (!Globals.flags["item20Use"]) {
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_book1"]);
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_book2"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room6detail1_book1"]);
			GameScript.ObjectMoveIn(GO_detail1["room6detail1_book2"]);
		}
	}
	
	//梯子
	public static void OnClick_Ladder2Get(){
		// A full inventory, the itemAll flag, blocks pickup and leaves every flag unchanged.
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(12);
			Globals.flags["item12Get"] = true;
			// Redraws before showing the item-get panel, because ChangeImagesByFlag hides that
			// panel.
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_12");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[] { "text 又是这个踏板啊@ manamiDress_nigawarai  ", "changeimagesbyflag()" });
		}else{
			GameScript.StartEventMode(new string[]{"textonly ！道具栏已经满了。请先使用道具吧。@            "});
		}
	}
	
	//グラス
	public static void OnClick_GlassGet(){
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(16);
			Globals.flags["item16Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_16");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[] { "text 要葡萄酒吗？还是饮料？@ manamiDress_nigawarai      ", "changeimagesbyflag()" });
		}else{
			GameScript.StartEventMode(new string[]{"textonly ！道具栏已经满了。请先使用道具吧。@            "});
		}
	}
	//リボン
	public static void OnClick_RibbonGet(){
		// The ribbon can be taken only after item 18 has been used; otherwise the click is
		// silently ignored.
		if(Globals.flags["item18Use"]){
			if(!Globals.flags["itemAll"]){
				GameScript.GetItem(19);
				Globals.flags["item19Get"] = true;
				ChangeImagesByFlag();
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "14");
				ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_19");
				Control.subLayouts["ItemGet"].SetActive(true);
				Sound.PlaySE("Sound/Item_get", 1);
				GameScript.StartEventMode(new string[] { "text 缎带真可爱♪@ manamiDress_warai  ", "changeimagesbyflag()" });
			}else{
				GameScript.StartEventMode(new string[]{"textonly ！道具栏已经满了。请先使用道具吧。@            "});
			}
		}
	}
	//本にペン
	public static void OnClickDetail_PenUse(){
		// Only works with item 20 selected. The item swap and flag changes are commands inside the
		// event list, so they take effect as the event plays, while the analytics event is sent at
		// once.
		if(Globals.selectedItem == 20){
			if(!Globals.flags["itemAll"]){
				GameScript.StartEventMode(new string[]{"voice 41",
					"textbig 应该给王子留下暗号吧！@ manamiDress_odoroki   ",

					"voice 42",
					"textbig 既然不能做的太明显，只能留下暗号了。@ manamiDress_warai              ",

					"voice 43",
					"textbig 呵呵呵，男人真是简单的生物呢@ manamiDress_kayui       ",

					"voice 44",
					"textbig 「月亮和太阳恋爱了。但是月亮只有虚幻的光」@ manamiDress_hajirai    ",

					"voice 45",
					"textbig 「月亮只好回去了。宵暗色的野兽、寄托着思念…」@ manamiDress_hajirai   ",

					"voice 46",
					"textbig 感觉不错呢♪@ manamiDress_warai  ",

					"voice 47",
					"textbig 希望王子能来迎娶我呀。@ manamiDress_ikari        ",

					"voice 48",
					"textbig 王子来找的时候、我的愿望就实现了。@ manamiDress_satsui                  ",
					"itemget 21",
					"flag item21Get true",
					"itemLost 20",
					"flag item20Use true",
					"itemgetwindow 21",
					"text 暗号完成了…@ manamiDress_warai    ",
					"changeimagesbyflag()"});
				dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "17");

			}else{
				GameScript.StartEventMode(new string[]{"textonly ！道具栏已经满了。请先使用道具吧。@            "});
			}
		}else{
			GameScript.StartEventMode(new string[]{"text 空白的纸啊…@ manamiDress_hohoemi      "});
		}
	}
	//手紙
	public static void OnClick_MemoUse(){
		// Using item 21 on this cat sets item21Use, which moves the chain in ChangeImagesByFlag to
		// its last stage, cat4.
		if(Globals.selectedItem == 21){
			GameScript.LostItem(21);
			Globals.flags["item21Use"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "18");
			Sound.PlaySE("Sound/paper", 1);
			GameScript.StartEventMode(new string[]{"text 放在显眼的地方…@ manamiDress_hohoemi     ",
				"text 说不定再也无法见面了呢…@ manamiDress_hajirai     ",
				"text 完美♪@ manamiDress_warai "});
		}else{
			GameScript.StartEventMode(new string[]{"text 我很在意那东西呢@ manamiDress_warai    "});
		}
	}
	//時計
	public static void R6_ClockSetImage(){
		// Clears all four slots to -1 and shows the question-mark sprite. count_click ends at 0,
		// so the next press fills slot 1 again.
		for (int i = 1; i <= 4 ; i++) {
			count_click = 0;
			answer[i] = -1;
			ImageUtils.ChangeSprite(GO_detail3["answer" + i], "number_hatena");
		}
	}
	/// <summary>
	/// Example: from reset, pressing 1, 4, 3, 5 fills answer[1..4] with 1, 4, 3, 5. A fifth press
	/// raises count_click to 5, which matches no slot, so it is ignored until reset or judge.
	/// </summary>
	public static void R6_ClockClickKeypad(int keypadNumber){
		if (!Globals.flags["R6_ClockQuestClear"]) {
			count_click = count_click + 1;
			for (int i = 1; i <= 4; i++) {
				if (count_click == i) {
					answer[count_click] = keypadNumber;
					ImageUtils.ChangeSprite(GO_detail3["answer"+ i], "number" + keypadNumber);
				}
			}
		}
	}
	public static void R6_ClockClearJudge(){
		// Accepts either of two codes, 0-2-3-5 or 1-4-3-5. Any slot still at -1 fails.
		if ((answer[1] == 0 && answer[2] == 2 && answer[3] == 3 && answer[4] == 5) || (answer[1] == 1 && answer[2] == 4 && answer[3] == 3 && answer[4] == 5)) {
			Globals.flags["R6_ClockQuestClear"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "9");
			Sound.PlaySE("Sound/small_door", 1);
			GameScript.StartEventMode(new string[]{"text 剩下的时间不多了！能用魔法逃出去就好了！@ manamiDress_ikari      "});
		}else{
			// A wrong code clears the entry, so the player starts over.
			R6_ClockSetImage();
		}
	}
	
	//壁面
	public static void R6_WallPanelResetPanel(){
		// Unsolved panels go back to 1-1-1. A cleared puzzle always shows the solution 2-9-7.
		if (!Globals.flags["R6_WallPanelQuestClear"]) {
			wallPanel[1] = 1;
			wallPanel[2] = 1;
			wallPanel[3] = 1;
			R6_WallPanelSetPanelImage();
		}else{
			wallPanel[1] = 2;
			wallPanel[2] = 9;
			wallPanel[3] = 7;
			R6_WallPanelSetPanelImage();
		}
	}
	public static void R6_WallPanelClickPanel(int wallPanelNumber){
		if (!Globals.flags["R6_WallPanelQuestClear"]) {
			// Each click moves the panel up one and wraps past 9 back to 1. Example: a panel at 9
			// goes to 1, so reaching 7 from 1 takes six clicks.
			wallPanel[wallPanelNumber] = wallPanel[wallPanelNumber] + 1;
			if (wallPanel[wallPanelNumber] > 9) {
				wallPanel[wallPanelNumber] = 1;
			}
			R6_WallPanelSetPanelImage();
		}
	}
	/// <summary>
	/// Panel i shows the sprite named after its current digit, for example wallPanel[2] = 9 shows
	/// room6detail2_number9.
	/// </summary>
	public static void R6_WallPanelSetPanelImage(){
		for (int i = 1; i <= 3; i++) {
			ImageUtils.ChangeSprite(GO_detail2["number" + i], "room6detail2_number" + wallPanel[i]);	
		}
	}
	
	public static void R6_WallPanelClearJudge(){
		// Only 2-9-7 clears the puzzle. Any other combination resets every panel to 1 through
		// R6_WallPanelResetPanel.
		if (wallPanel[1] == 2 && wallPanel[2] == 9 && wallPanel[3] == 7) {
			Globals.flags["R6_WallPanelQuestClear"] = true;
			ChangeImagesByFlag();
			dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director", "clear", "11");
			Sound.PlaySE("Sound/object", 1);
			GameScript.StartEventMode(new string[]{"text 哦～@ manamiDress_hannnaki "});
		}else{
			R6_WallPanelResetPanel();
		}
	}
}
