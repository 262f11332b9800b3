/*
 * Runs the good-ending clear screen. Initialize wires its buttons once. OnChangeScenery runs on
 * each entry: it resets the face and text sprites, shows the change button, routes the back key to
 * Title, shows and positions the ad, and sends an analytics event.
 */
using com.dornetro.unityLibraries.LS;
using UnityEngine;


public class ClearHappyScript : SceneryBase,ISceneryBase{

	public ClearHappyScript (string layoutName) : base (layoutName) {
	}

	
	static string clearTargetPackage_AnalyticsTag = "CinderellaEsc_goodclear";


	public void Initialize () {

			ClickEvent.SetOnClickEvent(Find("clear_button_top"),()=>{
			Control.changeScenery("Title");
		});
		
		ClickEvent.SetOnClickEvent(Find("clear_button_review"),()=>{
			Application.OpenURL("market://details?id=" + Globals.androidPackage);
			
		});
		
		ClickEvent.SetOnClickEvent(Find("clear_button_more"),()=>{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.pazzleCandyGirls&referrer=utm_source%3DCinderellaEsc_goodclear%26utm_medium%3DCinderellaEsc_goodclear%26utm_content%3DCinderellaEsc_goodclear");
		});
		
		ClickEvent.SetOnClickEvent(Find("clear_button_next"),()=>{
			Application.OpenURL("http://games.example/category.html?category=escape");
		});
		
				// Switches the face and text to their second sprites, then hides this button so
				// the swap happens once per visit. OnChangeScenery reverses all three changes on
				// the next entry.
				ClickEvent.SetOnClickEvent(Find("clear_button_change"),()=>{
			ImageUtils.ChangeSprite(Find("clear_happy_manami_face"),"clear_happy_manami_face_yanndere");
			ImageUtils.ChangeSprite(Find("clear_happy_text"),"clear_happy_text2");
			GameScript.ObjectMoveOut(Find("clear_button_change"));
		});
	}

	public void OnChangeScenery(){

		ImageUtils.ChangeSprite(Find("clear_happy_manami_face"),"clear_happy_manami_face_warai");
		ImageUtils.ChangeSprite(Find("clear_happy_text"),"clear_happy_text1");
		GameScript.ObjectMoveIn(Find("clear_button_change"));
		
		
		
		Control.SetBackKeyEvent(()=>{
			Control.changeScenery("Title");
		});
		
		AdManager adManager = AdManager.GetInstance();
		adManager.ShowSelect("DornetroAd");
		// Only the ad named here is shown, and it is moved down to sit below the clear layout.
		adManager.Get("DornetroAd").Move(0,-336);

		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("director","clear","goodclear");

	}

	public void Loop(){
		
	}
}
