using UnityEngine;
using com.dornetro.unityLibraries.LS;


public class ClearBadScript : SceneryBase, ISceneryBase{

	//------------------------------------
	//change、初期化
	public ClearBadScript(string layoutName) : base(layoutName){
	}

	private static string clearTargetPackage_AnalyticsTag = "CinderellaEsc_badclear";

	public void Initialize() {
		//タイトルに戻る
		ClickEvent.SetOnClickEvent (Find ("clear_button_top"), ()  => {
			Control.changeScenery("Title");
		});
		//ストアでレビュー
		ClickEvent.SetOnClickEvent (Find ("clear_button_review"), ()  => {
			Application.OpenURL("market://details?id=" + Globals.androidPackage);
		});
		//広告アプリのURLへ誘導
		ClickEvent.SetOnClickEvent (Find ("clear_button_more"), ()  => {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MIVATRA.pazzleCandyGirls&referrer=utm_source%3DCinderellaEsc_badclear%26utm_medium%3DCinderellaEsc_badclear%26utm_content%3DCinderellaEsc_badclear");
		});
		//もう一度ゲームスタート
		ClickEvent.SetOnClickEvent (Find ("clear_button_retry"), ()  => {
			Control.changeScenery("Game");
		});
	}

	public void OnChangeScenery(){

		Control.SetBackKeyEvent (()  => {
			Control.changeScenery("Title");
		});
		AdManager ad = AdManager.GetInstance ();
		#if UNITY_WEBGL

		#else
		ad.ShowSelect ( "DornetroAd" );
		ad.Get ( "DornetroAd" ).Move(0,-336);
		#endif 

		dornetroUnityPlugin2.sendGoogleAnalyticsEvent ( "director","clear","Clear");
	}
	public void Loop(){ 
	}

}
