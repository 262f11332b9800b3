/*
 * Runs the title screen. Start goes straight to Game unless the GameStarted flag is set; in that
 * case it opens a confirm dialog, whose OK resets all data, reloads room textures and enters Game.
 * Continue always enters Game with the current data. Each entry shows and positions the ads, makes
 * the back key quit, stops all sound, syncs the sound switch and resets nowRoom to 1.
 */
using com.dornetro.unityLibraries.LS;
using UnityEngine;

public class TitleScript : SceneryBase,ISceneryBase{
	
public TitleScript (string layoutName) : base (layoutName) {
}
	
	
	public void Initialize () {
		ClickEvent.SetOnClickEvent(Find("title_button_start"),()=>{
			if(Globals.flags["GameStarted"]){
				Control.subLayouts["Title_Dialog"].SetActive(true);
			}else{
				Control.changeScenery("Game");
			}
		});
		ClickEvent.SetOnClickEvent(Find("title_button_continue"),()=>{
					Control.changeScenery("Game");
		});
		ClickEvent.SetOnClickEvent(Find("title_button_other_game"),()=>{
			Application.OpenURL("http://games.example/category.html?category=escape");
		});
		ClickEvent.SetOnClickEvent(Find("title_button_prof"),()=>{
			Application.OpenURL("http://games.example/character.html");
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["Title_Dialog"].transform.Find("dialog_ok"),()=>{
			Control.subLayouts["Title_Dialog"].SetActive(false);
			Globals.ResetAllData();
			// Runs after ResetAllData, so it reads the reset stage1Clear flag and loads that
			// stage's rooms before Game is entered.
			GameScript.ChangeTexture();
			Control.changeScenery("Game");
		});
		ClickEvent.SetOnClickEvent(Control.subLayouts["Title_Dialog"].transform.Find("dialog_cancel"),()=>{
			Control.subLayouts["Title_Dialog"].SetActive(false);
		});
		ClickEvent.SetOnClickEvent(Find("SoundSwitch"),()=>{
																					Sound.SoundEnableToggle(Find("SoundSwitch"),"sound_on","sound_off",false);
		});
	}
	
	public void OnChangeScenery(){
		SetAdPosition();
		Control.SetBackKeyEvent(()=>{
			MainScript.GameQuit();
		});
		Sound.AllSoundStop();
		Sound.SoundEnableToggle(Find("SoundSwitch"),"sound_on","sound_off",true);
		// GameScript.OnChangeScenery overrides this for an uncleared stage, and otherwise
		// SetActiveRoomLayout wraps it into the current stage's range.
		Globals.nowRoom=1;
	}
	
	public void Loop(){
	}
	
	public static void SetAdPosition(){
		AdManager adManager = AdManager.GetInstance();
		adManager.ShowSelect("DornetroAd","IMobileBannerAd");
		adManager.Get("DornetroAd").Move(0,-365);
		adManager.Get("IMobileBannerAd").Move(0,-510);
	}
}
