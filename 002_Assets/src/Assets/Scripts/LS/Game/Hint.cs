/*
 * Runs the hint overlay. Initialize looks up the overlay's child objects once and binds their
 * click handlers. DisplayHint rearranges the ads and shows the overlay. Both back buttons restore
 * the normal ad layout through GameScript.SetAdPosition before hiding the overlay, undoing what
 * DisplayHint changed.
 */
using System.Collections.Generic;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

// ヒント画面の初期化処理
public class Hint
{
	// ヒント一覧の Sprite の定義
	public static Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();
	
	// 処理	
	public static void Initialize()
	{
		// オブジェクトを見つける。
		GO = GameObjectUtils.FindAllChildrenGameObject(Control.subLayouts["Hint"]);

		// This button and hint_back_stage do the same thing, so either one closes the overlay.
		ClickEvent.SetOnClickEvent(GO["hint_back_arrow"],()=>{
			//クリックされた時の処理
			GameScript.SetAdPosition();
			Control.subLayouts["Hint"].SetActive(false);
		},UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["hint_other_game"],()=>{
			//クリックされた時の処理
			Application.OpenURL ("http://games.example/category.html?category=escape");
		},UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["hint_back_stage"],()=>{
			//クリックされた時の処理
			GameScript.SetAdPosition();
			Control.subLayouts["Hint"].SetActive(false);
		},UIButtonMessage.Trigger.OnClick);
		
		ClickEvent.SetOnClickEvent(GO["hint_download_android"],()=>{
			//クリックされた時の処理
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.AND48.escapeFromCinderellaCastle");
		},UIButtonMessage.Trigger.OnClick);
	}
	
	// ヒントを表示
	public static void DisplayHint()
	{
		AdManager mgr = AdManager.GetInstance();
		// Every ad is hidden first, so only the three listed are shown, each then moved to a fixed
		// offset for this overlay.
		mgr.HideAll();
		mgr.ShowSelect(new string[]{
						"DornetroAd",
						"IMobileIconAd_bottom",
						"IMobileBannerAd"
					});
		mgr.Get("DornetroAd").Move(0,379);
		mgr.Get("IMobileIconAd_bottom").Move(0,-365);
		mgr.Get("IMobileBannerAd").Move(0,-510);

		// The overlay is activated only after the ads are repositioned.
		Control.subLayouts["Hint"].SetActive(true);
	}
}
