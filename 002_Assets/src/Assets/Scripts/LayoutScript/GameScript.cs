/*
 * Drives the main game screen. Initialize caches every child object of the layout in GO by name
 * and wires the item bag, room arrows, hint and tap area. It must run before any other member,
 * because they all index GO or the three text labels. Rooms 1–4 belong to stage 1 and rooms 5–7 to
 * stage 2. SetActiveRoomLayout wraps nowRoom into the current stage's range and shows only that
 * room's sublayout. Event scripts are arrays of space-separated commands; StartEventMode runs them
 * until one sets eventPause, and a tap on EventModeTapArea resumes from eventLine. Objects are
 * hidden by moving them to x=1500 and shown by moving them to the origin.
 */
using com.dornetro.unityLibraries.LS;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameScript : SceneryBase,ISceneryBase{
	/// <summary>
	/// Name-to-object cache filled in Initialize; a lookup of a missing name throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<string,GameObject> GO=new Dictionary<string,GameObject>();
	/// <summary>
	/// Static, so they survive scenery changes and ChangeTexture runs only on the first entry into
	/// each stage.
	/// </summary>
	public static  bool stage1Init,stage2Init;

	public static UILabel textArea,textAreaOnly,textAreaBig;

	public static string[] eventScripts;

	public GameScript (string layoutName) : base (layoutName) {
	}
	
	static string gameTargetPackage_AnalyticsTag = "CinderellaEscfree_yoko";

	public void Initialize () {
		// Replaces the whole cache, so it must be filled before the click handlers below index it.
		GO = GameObjectUtils.FindAllChildrenGameObject(selfLayout);
		
		Hint.Initialize();
		
		textArea = Find("MiniCharacter/MiniTextArea").GetComponent<UILabel>();
		textAreaOnly = Find("NoCharacter/OnlyTextArea").GetComponent<UILabel>();
		textAreaBig = Find("BigCharacter/BigTextArea").GetComponent<UILabel>();

		ClickEvent.SetOnClickEvent(GO["ItemArea1"],()=>{onClickItemBag(1);});
		ClickEvent.SetOnClickEvent(GO["ItemArea2"],()=>{onClickItemBag(2);});
		ClickEvent.SetOnClickEvent(GO["ItemArea3"],()=>{onClickItemBag(3);});
		ClickEvent.SetOnClickEvent(GO["ItemArea4"],()=>{onClickItemBag(4);});
		ClickEvent.SetOnClickEvent(GO["ItemArea5"],()=>{onClickItemBag(5);});
		ClickEvent.SetOnClickEvent(GO["game_helpIcon"],()=>{Hint.DisplayHint();});
		// Decrements nowRoom without bounds checking. It runs a one-command "text" script, then
		// SetActiveRoomLayout wraps the room into range, so from room 1 in stage 1 it goes to room
		// 4.
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowLeft"],()=>{Globals.nowRoom--;
																 StartEventMode(new string[]{"text"});
																 SetActiveRoomLayout();
																 });
		ClickEvent.SetOnClickEvent(GO["RoomChangeArrowRight"],()=>{Globals.nowRoom++;
																 StartEventMode(new string[]{"text"});
																 SetActiveRoomLayout();
																 });
		ClickEvent.SetOnClickEvent(GO["BackToRoomArrow"],()=>{
																 StartEventMode(new string[]{"text"});
																 SetActiveRoomLayout();
																 });
		ClickEvent.SetOnClickEvent(GO["EventModeTapArea"],()=>{CancelEventPause();});
		ClickEvent.SetOnClickEvent(GO["banner"],()=>{Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.pazzleCandyGirls&referrer=utm_source%3DCinderellaEscfree_yoko%26utm_medium%3DCinderellaEscfree_yoko%26utm_content%3DCinderellaEscfree_yoko");});
	}

	public void OnChangeScenery(){
		// Chooses the starting room from the clear flags. If stage1Clear is false, it goes to room
		// 1. If only stage 1 is clear, it goes to room 5. If both are clear, nowRoom is left as
		// is; after Title has set it to 1, SetActiveRoomLayout wraps it to 7.
		if(!Globals.flags["stage1Clear"]){
			Globals.nowRoom=1;
			if(!stage1Init){
				ChangeTexture();
				stage1Init = true;
			}
		}
		else if(!Globals.flags["stage2Clear"]){
			Globals.nowRoom=5;
			if(!stage2Init){
				ChangeTexture();
				stage2Init =true;
			}
		}
		
		textArea.text = string.Empty;
		textAreaOnly.text = string.Empty;
		textAreaBig.text = string.Empty;
		ObjectMoveOut(GO["BigCharacter"]);
		ObjectMoveOut(GO["MiniCharacter"]);
		ObjectMoveOut(GO["NoCharacter"]);
		ObjectMoveOut(GO["EventModeTapArea"]);

		SetItemBagImage();
		SetActiveRoomLayout();
		SetAdPosition();
		
		Control.SetBackKeyEvent(()=>{
			Control.changeScenery("Title");
		});
	}
	
	public void Loop(){
		FaceAnimation.Loop();
	}


	/// <summary>
	/// Puts the item into the first empty slot, 1 through 5. If all five slots are full, the item
	/// is dropped. itemAll becomes true only once all five itemBox flags are set.
	/// </summary>
	public static void GetItem(int itemNumber){
		for(int i = 1;i <= 5;i++){
			if(Globals.itemBag[i]==0){
				Globals.itemBag[i] = itemNumber;
				Globals.flags["itemBox"+i] = true;
				break;
			}
		}
		if(Globals.flags["itemBox1"] && Globals.flags["itemBox2"] && Globals.flags["itemBox3"] && Globals.flags["itemBox4"] && Globals.flags["itemBox5"] ){
			Globals.flags["itemAll"] = true;
		}
		SetItemBagImage();
	}
	
	/// <summary>
	/// Empties only the first slot holding this item and clears itemAll. It deselects the current
	/// item even when the item is not found.
	/// </summary>
	public static void LostItem(int itemNumber){
		for(int i = 1;i <= 5;i++){
			if(Globals.itemBag[i]==itemNumber){
				Globals.itemBag[i] = 0;
				Globals.flags["itemBox"+i] = false;
				Globals.flags["itemAll"] = false;
				break;
			}
		}
		Globals.selectedItem = 0;
		SetItemBagImage();
	}
	
	/// <summary>
	/// For an empty slot, the item image is parked off-screen. For a filled slot, the image goes to
	/// x = -405 + 95*i at y 510, so slot 1 sits at x -310 and slot 5 at x 70. The slot frame is
	/// highlighted when its item matches selectedItem.
	/// </summary>
	public static void SetItemBagImage(){
		for(int i = 1;i <= 5;i++){
			if(Globals.itemBag[i] == 0){
				GO["ItemImage"+i].transform.localPosition = new Vector3(1500,0,0);
				ImageUtils.ChangeSprite(GO["ItemArea"+i],"game_item_base");
			}
			else{
				GO["ItemImage"+i].transform.localPosition = new Vector3(-405 + 95 * i,510,0);
				ImageUtils.ChangeSprite(GO["ItemImage"+i],"item_"+Globals.itemBag[i]);
				if(Globals.itemBag[i]==Globals.selectedItem){
					ImageUtils.ChangeSprite(GO["ItemArea"+i],"game_item_base_selected");
				}
				else{
					ImageUtils.ChangeSprite(GO["ItemArea"+i],"game_item_base");
				}
			}
		}
	}
	
	/// <summary>
	/// Clicking an empty slot does nothing. Clicking the slot of the selected item deselects it.
	/// Clicking any other filled slot selects that item.
	/// </summary>
	public static void onClickItemBag(int number){
		if(Globals.itemBag[number]==0)return;
		if(Globals.itemBag[number]==Globals.selectedItem){
			Globals.selectedItem = 0;
		}else{
		Globals.selectedItem = Globals.itemBag[number];
		}
		SetItemBagImage();
	}
	
	public static void SetRoomModeArrow(){
		ObjectMoveIn(GO["RoomChangeArrowLeft"]);
		ObjectMoveIn(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	
	public static void SetDetailModeArrow(){
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveIn(GO["BackToRoomArrow"]);
	}
	
	public static void SetArrowOff (){
		ObjectMoveOut(GO["RoomChangeArrowLeft"]);
		ObjectMoveOut(GO["RoomChangeArrowRight"]);
		ObjectMoveOut(GO["BackToRoomArrow"]);
	}
	
	/// <summary>
	/// Swaps the atlas on the shared room texture object and initializes the rooms of the stage
	/// that stage1Clear indicates.
	/// </summary>
	public static void ChangeTexture(){
		if(!Globals.flags["stage1Clear"]){
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_2"),"Image/Room/room_texture2","Image/Room/room_texture2_text");
			Room1.Initialize();
			Room2.Initialize();
			Room3.Initialize();
			Room4.Initialize();
		}else{
			ImageUtils.ChangeAtlasTexture(GameObject.Find("Textures/texture_room_2"),"Image/Room/room_texture5","Image/Room/room_texture5_text");
			Room5.Initialize();
			Room6.Initialize();
			Room7.Initialize();
		}
	}
	
	/// <summary>
	/// Wraps the room number: in stage 1, 5 becomes 1 and 0 becomes 4; in stage 2, 4 becomes 7 and
	/// 8 becomes 5. The room's OnChangeRoom runs before its sublayout is activated.
	/// Control.subLayouts must contain Room1 through Room7.
	/// </summary>
	public static void SetActiveRoomLayout(){
		if(!Globals.flags["stage1Clear"]){
			if(Globals.nowRoom > 4){
				Globals.nowRoom = 1;
			}
			if(Globals.nowRoom < 1){
				Globals.nowRoom = 4;
			}
		}else{
			if(Globals.nowRoom < 5){
				Globals.nowRoom = 7;
			}
			if(Globals.nowRoom > 7){
				Globals.nowRoom = 5;
			}
		}
		
		if(Globals.nowRoom==1){
			Room1.OnChangeRoom();
		}else if(Globals.nowRoom==2){
			Room2.OnChangeRoom();
		}else if(Globals.nowRoom==3){
			Room3.OnChangeRoom();
		}else if(Globals.nowRoom==4){
			Room4.OnChangeRoom();
		}else if(Globals.nowRoom==5){
			Room5.OnChangeRoom();
		}else if(Globals.nowRoom==6){
			Room6.OnChangeRoom();
		}else if(Globals.nowRoom==7){
			Room7.OnChangeRoom();
		}
		
		
		Control.subLayouts["Room"+Globals.nowRoom].SetActive(true);
		for(int i=1;i<=7;i++){
			if(i==Globals.nowRoom) continue;
			Control.subLayouts["Room"+i].SetActive(false);
		}
		
	}

	/// <summary>
	/// Index of the next command to run. Because it is incremented after each command, a pause
	/// leaves it pointing past the command that paused.
	/// </summary>
	public static int eventLine = 0;
	public static bool eventPause = false;


	
	/// <summary>
	/// For example, with {"a","b","c"}, if "b" pauses, eventLine is 2 and the next tap resumes at
	/// "c". If nothing pauses, EndEventMode runs at once.
	/// </summary>
	public static void StartEventMode(params string[] eventSetting){
		eventLine = 0;
		eventScripts = eventSetting;
		eventPause = false;
		ObjectMoveIn(GO["EventModeTapArea"]);
		for(int i = 0;i < eventScripts.Length;i++){
			ProcessEvent(eventScripts[i]);
			eventLine ++;
			if(eventPause)return;
		}
		EndEventMode();
	}
	
	/// <summary>
	/// Stops sound-effect channel 0, then continues the current script from eventLine.
	/// </summary>
	public static void CancelEventPause(){
		Sound.StopSE(0);
		eventPause = false;
		for(int i = eventLine;i < eventScripts.Length;i++){
			ProcessEvent(eventScripts[i]);
			eventLine ++;
			if(eventPause)return;
		}
		EndEventMode();
	}
	
	/// <summary>
	/// Hides the tap area and all three dialogue panels, clears their text and stops sound-effect
	/// channels 0 through 4.
	/// </summary>
	public static void EndEventMode(){
		eventPause = false;
		ObjectMoveOut(GO["EventModeTapArea"]);
		ObjectMoveOut(GO["MiniCharacter"]);
		ObjectMoveOut(GO["BigCharacter"]);
		ObjectMoveOut(GO["NoCharacter"]);
		textArea.text = string.Empty;
		textAreaBig.text = string.Empty;
		textAreaOnly.text = string.Empty;
		Sound.StopSE(0);
		Sound.StopSE(1);
		Sound.StopSE(2);
		Sound.StopSE(3);
		Sound.StopSE(4);
	}
	
	/// <summary>
	/// The parameter shadows the static eventLine field, so here it means the command string. Only
	/// the command word is lowercased; arguments keep their case. Unknown commands are ignored, and
	/// int.Parse throws on a non-numeric item argument, as in "itemget x".
	/// </summary>
	public static void ProcessEvent(string eventLine){
		string[] eventString = eventLine.Split(' ');
		eventString[0] = eventString[0].ToLower();
		switch(eventString[0]){
				case "text":
					ScriptEvent.text(eventString);
				break;
				
				case "textbig":
					ScriptEvent.textbig(eventString);
				break;
				
				case "textonly":
					ScriptEvent.textonly(eventString);
				break;
			
				case "itemget":
					GetItem(int.Parse(eventString[1]));
				break;
			
				case "itemlost":
					LostItem(int.Parse(eventString[1]));
				break;
				
				case "flag":
					ScriptEvent.flag(eventString);
				break;
				
				case "voice":
					ScriptEvent.voice(eventString);
				break;
				
				case "se":
					ScriptEvent.se(eventString);
				break;
				
				case "itemgetwindow":
					ScriptEvent.itemgetwindow(eventString);
				break;
				
				case "changeimagesbyflag()":
					ScriptEvent.CallChangeImagesByFlag();
				break;
				
				case "changescenery()":
					Control.changeScenery(eventString[1]);
				break;
				
				case "gameclearhappy":
					Control.changeScenery("ClearHappy");
				break;
				
				case "gameclearbad":
					Control.changeScenery("ClearBad");
				break;
		}
	}
	
	/// <summary>
	/// Every overload forwards to the Transform version, which sets only localPosition.
	/// </summary>
	public static void ObjectMoveOut(UISprite US){
		ObjectMoveOut(US.transform);
	}
	public static void ObjectMoveOut(GameObject GO){
		ObjectMoveOut(GO.transform);
	}
	public static void ObjectMoveOut(Transform TF){
		TF.localPosition = new Vector3(1500,0,0);
	}
	
	public static void ObjectMoveIn(UISprite US){
		ObjectMoveIn(US.transform);
	}
	public static void ObjectMoveIn(GameObject GO){
		ObjectMoveIn(GO.transform);
	}
	public static void ObjectMoveIn(Transform TF){
		TF.localPosition = new Vector3(0,0,0);
	}
	/// <summary>
	/// Hides every ad, then shows the two icon ads and moves the bottom one to y -365.
	/// </summary>
	public static void SetAdPosition(){
		AdManager adManager = AdManager.GetInstance();
		adManager.HideAll();
		adManager.ShowSelect("IMobileIconAd_bottom","IMobileIconAd_top");
		adManager.Get("IMobileIconAd_bottom").Move(0,-365);
	}
}
