/*
 * Runs the interactive objects of one room and its four close-up panels, all through static state.
 * Initialize finds each panel's child objects by name and wires click handlers to them, so it must
 * run before OnChangeRoom or ChangeImagesByFlag, which read the filled dictionaries. Every handler
 * works the same way: check the selected item or a flag in Globals.flags, change flags, then call
 * ChangeImagesByFlag. That method redraws every object in the room and its panels from the flags
 * alone.
 */
using UnityEngine;
using System.Collections.Generic;
using com.dornetro.unityLibraries.LS;

public class Room4  : MonoBehaviour {

	/// <summary>
	/// Close-up panels taken from Control.subLayouts by name in Initialize; they stay null until it
	/// has run.
	/// </summary>
	public static GameObject detailLayout1;
	public static GameObject detailLayout2;
	public static GameObject detailLayout3;
	public static GameObject detailLayout4;
	
	/// <summary>
	/// Child objects of the room and of each panel, keyed by name, rebuilt by Initialize; a missing
	/// name makes the indexer throw KeyNotFoundException when a handler is wired or a redraw runs.
	/// </summary>
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail1 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail2 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail3 = new Dictionary<string, GameObject>();
	public static Dictionary<string, GameObject> GO_detail4 = new Dictionary<string, GameObject>();
	
	/// <summary>
	/// Every panel lookup comes first, because the panel dictionaries filled below and the wiring
	/// after that depend on it.
	/// </summary>
	public static void Initialize(){
		detailLayout1 = Control.subLayouts["Room4Detail1"];
		detailLayout2 = Control.subLayouts["Room4Detail2"];
		detailLayout3 = Control.subLayouts["Room4Detail3"];
		detailLayout4 = Control.subLayouts["Room4Detail4"];
		
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Room4"]);
		
		GO_detail1 = GameObjectUtils.FindAllChildrenGameObject(detailLayout1);
		GO_detail2 = GameObjectUtils.FindAllChildrenGameObject(detailLayout2);
		GO_detail3 = GameObjectUtils.FindAllChildrenGameObject(detailLayout3);
		GO_detail4 = GameObjectUtils.FindAllChildrenGameObject(detailLayout4);
		
		
		/*-------------------------------------------------------ロウソク-------------------------------------------------------*/
		ClickEvent.SetOnClickEvent(GO["room4_candle"],()=>{OnClick_MatchUse();});
		
		// The open box, the chest of drawers and the sofa open a panel the same way: switch to
		// panel arrows, start an event with a bare text command, then activate the panel.
		ClickEvent.SetOnClickEvent(GO["room4_box_open"],()=>{
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text"});
			detailLayout1.SetActive(true);
		});
		
		ClickEvent.SetOnClickEvent(GO_detail1["room4detail1_driver"],()=>{
			OnClickDetail_DriverGet();
		});
		
		
		ClickEvent.SetOnClickEvent(GO["room4_tansu"],()=>{
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text"});
			detailLayout2.SetActive(true);
		});
		
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_slide_hole"],()=>{
			OnClickDetail_HandleUse();
		});
		
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_slide_handle"],()=>{
			OnClickDetail_SlideOpen();
		});
		
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_slide_oil"],()=>{
			OnClickDetail_OilGet();
		});
		
		
		ClickEvent.SetOnClickEvent(GO["room4_sofa"],()=>{
			GameScript.SetDetailModeArrow();
			GameScript.StartEventMode(new string[]{"text"});
			detailLayout3.SetActive(true);
		});
		
		
		ClickEvent.SetOnClickEvent(GO_detail3["room4detail3_car"],()=>{
			OnClickDetail_Remote1Use();
		});
		
		
		ClickEvent.SetOnClickEvent(GO["room_background_wall"],()=>{GameScript.StartEventMode(new string[]{"text 奇怪的靠垫@ manamiDress_warai    "});});
		// The closed-box text shows only until the ring quest flag is set; after that this click
		// does nothing.
		ClickEvent.SetOnClickEvent(GO["room4_box"],()=>{if(!Globals.flags["R2_RingQuestClear"])GameScript.StartEventMode(new string[]{"text 宝箱、要打开吗？@ manamiDress_hohoemi         "});});
		
		
		ClickEvent.SetOnClickEvent(GO["room4_box_close"],()=>{GameScript.StartEventMode(new string[]{"text 宝箱、要打开吗？@ manamiDress_hohoemi         "});});
		
		
		// The empty-panel remark appears only after the item has been taken; before that, clicking
		// the background does nothing.
		ClickEvent.SetOnClickEvent(GO_detail1["room4detail1_background"],()=>{if(Globals.flags["item10Get"])GameScript.StartEventMode(new string[]{"text 什么都没有呢@ manamiDress_warai     "});});
		
		
		ClickEvent.SetOnClickEvent(GO_detail2["room4detail2_slide_open"],()=>{if(Globals.flags["item3Get"])GameScript.StartEventMode(new string[]{"text 啊，什么都没有了@ manamiDress_hohoemi   "});});
		
	}
	
	/// <summary>
	/// Called on entering the room: hides all four panels, restores room arrows and redraws from
	/// the flags.
	/// </summary>
	public static void OnChangeRoom(){
		
		detailLayout1.SetActive(false);
		detailLayout2.SetActive(false);
		detailLayout3.SetActive(false);
		detailLayout4.SetActive(false);
		
		GameScript.SetRoomModeArrow();
		
		
		ChangeImagesByFlag();
		
		// Runs once, the first time the room is entered after item 7 was used; miniEvent1 keeps it
		// from running again.
		if(Globals.flags["item7Use"] && !Globals.flags["miniEvent1"]){
			GameScript.StartEventMode(new string[]{"text 到底去哪里了！这已经算事故了吧！@ manamiDress_azen           "});
			Globals.flags["miniEvent1"] = true;
		}
	}
	
	void Loop () {
	}
	
	
	/// <summary>
	/// Derives every object's state from the flags, so calling it again with the same flags gives
	/// the same result.
	/// </summary>
	public static void ChangeImagesByFlag(){
		// Hides the item-get overlay first, so the pickup handlers must show that overlay only
		// after calling this method.
		Control.subLayouts["ItemGet"].SetActive(false);
		
		//炎を使用するとロウソクに炎、テーブルに矢印が描画。
		if(!Globals.flags["item6Use"]){
			GameScript.ObjectMoveOut(GO["room4_fire"]);
			GameScript.ObjectMoveOut(GO["room4_arrow"]);
		}else{
			GameScript.ObjectMoveIn(GO["room4_fire"]);
			GameScript.ObjectMoveIn(GO["room4_arrow"]);
		}
		
		//ハンドル入手にて、穴が閉じ、ハンドルが出現。
		if(!Globals.flags["item2Use"]){
			GameScript.ObjectMoveIn(GO["room4_tansu_hole"]);
			GameScript.ObjectMoveOut(GO["room4_tansu_handle"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_tansu_hole"]);
			GameScript.ObjectMoveIn(GO["room4_tansu_handle"]);
		}
		
		//部屋３で指輪を入手すると宝箱開く
		if(!Globals.flags["R2_RingQuestClear"]){
			GameScript.ObjectMoveIn(GO["room4_box_close"]);
			GameScript.ObjectMoveOut(GO["room4_box_open"]);
		}else{
			GameScript.ObjectMoveOut(GO["room4_box_close"]);
			GameScript.ObjectMoveIn(GO["room4_box_open"]);
		}
		
		//ドライバー入手
		if(!Globals.flags["item10Get"]){
			GameScript.ObjectMoveIn(GO_detail1["room4detail1_driver"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail1["room4detail1_driver"]);
		}
		
		//ハンドル使用により、引き出しが開支配。オイル入手
		//o/c/h
		//c●○
		//o○○
		//h●●
		if(!Globals.flags["item2Use"]){
			// Drawer states follow two flags. With item2Use false, the drawer is closed with the
			// hole. With item2Use true and slideOpen false, it is closed with the handle. With
			// both true, it is open and shows neither.
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_slide_close"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_open"]);
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_slide_hole"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_handle"]);
		}else if(!Globals.flags["slideOpen"]){
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_slide_close"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_open"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_hole"]);
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_slide_handle"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_close"]);
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_slide_open"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_hole"]);
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_handle"]);
		}
		// The oil's state depends only on item3Get, not on whether the drawer is open.
		if(!Globals.flags["item3Get"]){
			GameScript.ObjectMoveIn(GO_detail2["room4detail2_slide_oil"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail2["room4detail2_slide_oil"]);
		}
		
		
		//リモコン入手
		if(!Globals.flags["item7Use"]){
			GameScript.ObjectMoveIn(GO_detail3["room4detail3_car"]);
		}else{
			GameScript.ObjectMoveOut(GO_detail3["room4detail3_car"]);
		}
		
		
	}
	
	
	/*ハンドル使用クリック-------------------------------------------------------*/
	public static void OnClickDetail_HandleUse(){
		
		// Succeeds only while item 2 is selected. The item is removed and its use flag is set
		// before the redraw, so the hole is swapped for the handle.
		if(Globals.selectedItem == 2){
			GameScript.LostItem(2);
			Globals.flags["item2Use"] = true;
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/mono_in", 1);
			GameScript.StartEventMode(new string[]{"text 把手刚合适呢@ manamiDress_warai    "});
		}else{
			GameScript.StartEventMode(new string[]{"text 没有把手啊@ manamiDress_komari "});
		}
		
		
	}
	
	/*引き出し開閉クリック-------------------------------------------------------*/
	public static void OnClickDetail_SlideOpen(){
		// Sets the flag with no item or state check and redraws; nothing here ever sets it back to
		// false.
		Globals.flags["slideOpen"] = true;
		ChangeImagesByFlag();
	}
	
	/*オイル入手クリック-------------------------------------------------------*/
	public static void OnClickDetail_OilGet(){
		
		// The pickup is refused while itemAll is set, and then no flag changes.
		if(!Globals.flags["itemAll"]){
			GameScript.GetItem(3);
			Globals.flags["item3Get"] = true;
			// The redraw comes before the overlay is shown, because the redraw hides the overlay.
			// The sprite name is built from the item number, here 3.
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_3");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[]{"text 是油啊…要用在哪呢？@ manamiDress_nigawarai        ",
				"changeimagesbyflag()"});
		}else{
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            "});
		}
		
	}
	
	/*ロウソク*/
	public static void OnClick_MatchUse () {
		
		//マッチを使用
		if(Globals.selectedItem == 6){
			// Uses the same pattern as the handle: remove the item, set its flag, then redraw so
			// the fire and arrow appear.
			GameScript.LostItem(6);
			
			Globals.flags["item6Use"] = true;
			
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/blackout_harp", 1);
			GameScript.StartEventMode(new string[]{"text 这样就行了吧♪@ manamiDress_warai ", 
												   "text 怎么了，发生了什么??@ manamiDress_ikari   "});
			
		}else if(!Globals.flags["item6Use"]){
			// Without item 6 selected, the text depends on item6Use: one line before it is used,
			// another after.
			GameScript.StartEventMode(new string[]{"text 着火了就倒霉了呢@ manamiDress_hohoemi   "});
		}else{
			GameScript.StartEventMode(new string[]{"text 果然是王宫啊，烛台都是金的…厉害@ manamiDress_odoroki     "});
		}
	}
	
	/*ドライバー入手*/
	public static void OnClickDetail_DriverGet(){
		
		if(!Globals.flags["itemAll"]){
			// Same sequence as the oil pickup with item 10: a refusal when itemAll is set,
			// otherwise flag, redraw, then overlay, sound and event.
			GameScript.GetItem(10);
			Globals.flags["item10Get"] = true;
			ChangeImagesByFlag();
			ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"), "item_get_10");
			Control.subLayouts["ItemGet"].SetActive(true);
			Sound.PlaySE("Sound/Item_get", 1);
			GameScript.StartEventMode(new string[]{"text 这里居然会出现螺丝刀呢。@ manamiDress_odoroki       ",
				"changeimagesbyflag()"});
		}else{
			GameScript.StartEventMode(new string[]{
				"textonly ！道具栏已经满了。请先使用道具吧。@            "});
		}
		
		
	}
	
	/*リモコン使用*/
	public static void OnClickDetail_Remote1Use(){
		
		// Uses item 7 only when it is selected; otherwise only a text event starts.
		if(Globals.selectedItem == 7){
		
			GameScript.LostItem(7);
			
			Globals.flags["item7Use"] = true;
			
			GameScript.SetDetailModeArrow();
			// Panel 3 is swapped for panel 4 with no event started, and setting item7Use here
			// makes the next room entry run the one-time event.
			detailLayout3.SetActive(false);
			detailLayout4.SetActive(true);
			ChangeImagesByFlag();
			Sound.PlaySE("Sound/crash", 1);
		}else{
			GameScript.StartEventMode(new string[]{"text 咦？这是什么玩具@ manamiDress_komari    "});
		}
	}

}
