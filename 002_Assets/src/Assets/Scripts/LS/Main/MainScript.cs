/*
 * Entry point of the scene. Start configures the plugin and Globals, fits the camera to a 720x1120
 * base size, and registers each top-level layout with its script and each sub-layout under the
 * keys other classes look up in Control. It then sets up ads and analytics and finally calls
 * GameStart. Update hands every frame to the inherited Loop. The order of steps matters: the base
 * size is set before the stage is fitted and before the ad position is derived from BASE_HEIGHT.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class MainScript : LSMonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		//--------------------------
		//MonoBehaviour
		//Standard Function
		//--------------------------
		dornetroUnityPlugin2.Initialize();
		
		Globals.init();
		Globals.SetWebclapAppIDs("YOUR_WEBCLAP_APP_ID","");
		Globals.webclapAppCategory = "moe";
		Globals.androidPackage = "stleFree8.escapeFromCinderellaCastleFree";
		Globals.appAppleId = "";

		//iphone5(1136x640)の場合は1134, 1120 を指定してください。
		//Retinaディスプレイ(960x640, 2048x1536)の場合は640, 960
		dornetroUnityPlugin2.BASE_WIDTH = 720f; //ゲームのXサイズ(必須)
		// Both sizes must be set before setStageSizeFitBaseSize below, which uses them.
		dornetroUnityPlugin2.BASE_HEIGHT = 1120f; //ゲームのYサイズ(必須)
		//Scene名がDefaultの場合はこちら。Camera名は任意で変更してください。
		dornetroUnityPlugin2.setStageSizeFitBaseSize(GameObject.Find("Camera"));
		Set_LS_Layout (GameObject.Find("Layout_LS"));
		Set_LS_AtlasFromHierarchy (GameObject.Find("Layout_LS").GetComponent<UIAtlas>());

		//--------------------------
		//Preparation
		//--------------------------
		Effect.InstantBlackOut();
		
		// GameObject.Find returns only active objects, so everything under Camera is activated
		// before the layouts below are looked up.
		Control.SetChildrenActive(GameObject.Find("Camera"),true); //Camera以下をすべて表示にする

		// Each Find result is stored as is; a name not present in the scene stores null, which
		// fails only when that key is later used.
		Control.layouts["Title"]=GameObject.Find("Layout_Title");
		Control.scripts["Title"]=new TitleScript("Layout_Title");

		Control.layouts["Game"]=GameObject.Find("Layout_Game");
		Control.scripts["Game"]=new GameScript("Layout_Game");
		
		Control.layouts["ClearHappy"]=GameObject.Find("Layout_ClearHappy");
		Control.scripts["ClearHappy"]=new ClearHappyScript("Layout_ClearHappy");

		Control.layouts["ClearBad"]=GameObject.Find("Layout_ClearBad");
		Control.scripts["ClearBad"]=new ClearBadScript("Layout_ClearBad");
		
		//Subレイアウト
		Control.subLayouts["Room1"]=GameObject.Find("Layout_Room1");
		Control.subLayouts["Room1Detail1"]=GameObject.Find("Layout_Room1_Detail1");
		Control.subLayouts["Room2"]=GameObject.Find("Layout_Room2");
		Control.subLayouts["Room2Detail1"]=GameObject.Find("Layout_Room2_Detail1");
		Control.subLayouts["Room2Detail2"]=GameObject.Find("Layout_Room2_Detail2");
		Control.subLayouts["Room2Detail3"]=GameObject.Find("Layout_Room2_Detail3");
		Control.subLayouts["Room2Detail4"]=GameObject.Find("Layout_Room2_Detail4");
		Control.subLayouts["Room3"]=GameObject.Find("Layout_Room3");
		Control.subLayouts["Room3Detail1"]=GameObject.Find("Layout_Room3_Detail1");
		Control.subLayouts["Room3Detail2"]=GameObject.Find("Layout_Room3_Detail2");
		Control.subLayouts["Room4"]=GameObject.Find("Layout_Room4");
		Control.subLayouts["Room4Detail1"]=GameObject.Find("Layout_Room4_Detail1");
		Control.subLayouts["Room4Detail2"]=GameObject.Find("Layout_Room4_Detail2");
		Control.subLayouts["Room4Detail3"]=GameObject.Find("Layout_Room4_Detail3");
		Control.subLayouts["Room4Detail4"]=GameObject.Find("Layout_Room4_Detail4");
		Control.subLayouts["Room5"]=GameObject.Find("Layout_Room5");
		Control.subLayouts["Room5Detail1"]=GameObject.Find("Layout_Room5_Detail1");
		Control.subLayouts["Room5Detail2"]=GameObject.Find("Layout_Room5_Detail2");
		Control.subLayouts["Room5Detail3"]=GameObject.Find("Layout_Room5_Detail3");
		Control.subLayouts["Room5Detail4"]=GameObject.Find("Layout_Room5_Detail4");
		Control.subLayouts["Room5Detail5"]=GameObject.Find("Layout_Room5_Detail5");
		Control.subLayouts["Room5Detail6"]=GameObject.Find("Layout_Room5_Detail6");
		Control.subLayouts["Room5Detail7"]=GameObject.Find("Layout_Room5_Detail7");
		Control.subLayouts["Room6"]=GameObject.Find("Layout_Room6");
		Control.subLayouts["Room6Detail1"]=GameObject.Find("Layout_Room6_Detail1");
		Control.subLayouts["Room6Detail2"]=GameObject.Find("Layout_Room6_Detail2");
		Control.subLayouts["Room6Detail3"]=GameObject.Find("Layout_Room6_Detail3");
		Control.subLayouts["Room7"]=GameObject.Find("Layout_Room7");
		Control.subLayouts["Room7Detail1"]=GameObject.Find("Layout_Room7_Detail1");
		Control.subLayouts["Room7Detail2"]=GameObject.Find("Layout_Room7_Detail2");
		Control.subLayouts["Hint"]=GameObject.Find("Layout_Hint");
		Control.subLayouts["ItemGet"]=GameObject.Find("Layout_ItemGet");
		Control.subLayouts["Title_Dialog"]=GameObject.Find("Layout_Title_Dialog");
		
		//ゲーム開始時の画面
		Control.gameFirstScenery = "Title";

		adInit.init();

		AdManager mgr = AdManager.GetInstance();
		// Registers four ads under the keys that screens such as the hint overlay show by name;
		// DornetroAd's y works out to 0 - 1120 / 2 + 150 = -410.
		mgr.Add(new IAdParamSet[]{ 
			new IMobileIconAd.ParamSet(){
				key="IMobileIconAd_bottom",
				android_mediaId = 116054,
				android_spotId = 277022,
				titleEnable = true
			},
			new IMobileIconAd.ParamSet(){
				key="IMobileIconAd_top",
				android_mediaId = 116054,
				android_spotId = 277021,
				x=160, y=507, width=110, height=100,
				iconNums = 1,
				size = 30
			},
			new IMobileBannerAd.ParamSet(){
				key="IMobileBannerAd",
				android_mediaId = 116054,
				android_spotId = 277024
			},
			new WebclapWebViewAd.ParamSet(){
				key="DornetroAd",
				height = 168,
				y = 0-(((int)dornetroUnityPlugin2.BASE_HEIGHT) / 2) + 150
			},
		});// Add
		// All ads start hidden; each screen chooses which ones to show.
		mgr.HideAll();
		//ボリュームの調整
		Sound.SetBGMVolume(0.7f);



		dornetroUnityPlugin2.startGoogleAnalyticsCombo("UA-XXXXXXXX-X", "");
		dornetroUnityPlugin2.sendGoogleAnalyticsEvent("forProgrammer","start","mainScript");
		AppStartTimeRectangleAd.waitingFirstLoop = true;
		FiveStarReview.waitingFirstLoop = true;
		//--------------------------
		//GameStart
		//--------------------------
		Globals.debugMode = true; //デバッグモード true:ON false:OFF
		// GameStart is called last, after every layout, script and ad has been registered.
		GameStart();
	}

	public static void GameQuit(){
		AppFinishTimeConfirmAd.Run();
	}

	void OnApplicationPause(bool pauseStatus)
	{
	}
	// Update is called once per frame
	void Update ()
	{
		// Each frame is handed to Loop, inherited from LSMonoBehaviour.
		Loop();
	}
}
