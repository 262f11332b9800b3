/*
 * Handles the commands of the event scripts that the room classes pass to
 * GameScript.StartEventMode, each reading its arguments from words[1] onward. The three text
 * commands share a set of display areas: each clears the other two areas and hides their
 * portraits, so only one style is ever on screen. A trailing "@" pauses the event through
 * GameScript.eventPause. Commands that touch room objects choose the room class from
 * Globals.nowRoom.
 */
#pragma warning disable 168
#pragma warning disable 219

using UnityEngine;
using com.dornetro.unityLibraries.LS;


public class ScriptEvent{

	//---------------スクリプト
	//テキスト表示
	//word[1] 表示内容 半角で進める記号を最後に置くと一時停止
	//word[2] キャラ画像名 なしで全く表示しない
	public static void text( string[] words ) {
		// Clears the big and text-only areas and hides their characters, so only the mini-portrait
		// text is visible.
		GameScript.textAreaBig.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO ["BigCharacter"]);
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO ["NoCharacter"]);
		
		// The single-space default keeps the last-character check below in range when no text is
		// given.
		string text = " ";
		if( words.Length >= 2){
			text = words[1];
		}
		
		//"@"を文字列の最後につけるとイベント停止
		if (text.Substring (text.Length-1,1) == "@") {
			GameScript.eventPause = true;
			text = text.Substring (0, text.Length-1);
		}
		GameScript.textArea.text = text;
		
		if( words.Length >= 3){
			// For example, a portrait word of manamiDress_komari loads the sprite
			// mini_manamiDress_komari.
			ImageUtils.ChangeSprite(GameScript.GO ["MiniCharacter"].transform.Find("MiniFace"),"mini_"+words[2]);
			GameScript.ObjectMoveIn(GameScript.GO ["MiniCharacter"]);
		}else{
			GameScript.ObjectMoveOut(GameScript.GO ["MiniCharacter"]);
		}
	}
	public static void textbig( string[] words ) {
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO ["MiniCharacter"]);
		GameScript.textAreaOnly.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO ["NoCharacter"]);
		
		string text = " ";
		if( words.Length >= 2){
			text = words[1];
		}
		
		//"@"を文字列の最後につけるとイベント停止
		if (text.Substring (text.Length-1,1) == "@") {
			GameScript.eventPause = true;
			text = text.Substring (0, text.Length-1);
		}
		GameScript.textAreaBig.text = text;
		
		if( words.Length >= 3){
			// The big character's face comes from words[2] through FaceAnimation.change_face.
			FaceAnimation.change_face(words[2]);
			GameScript.ObjectMoveIn(GameScript.GO ["BigCharacter"]);
		}else{
			GameScript.ObjectMoveOut(GameScript.GO ["BigCharacter"]);
		}
	}
	public static void textonly( string[] words ) {
		GameScript.textArea.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO ["MiniCharacter"]);
		GameScript.textAreaBig.text = string.Empty;
		GameScript.ObjectMoveOut(GameScript.GO ["BigCharacter"]);
		
		string text = " ";
		if( words.Length >= 2){
			text = words[1];
			// NoCharacter is shown whenever a text argument is present.
			GameScript.ObjectMoveIn(GameScript.GO ["NoCharacter"]);
		}else{
			GameScript.ObjectMoveOut(GameScript.GO ["NoCharacter"]);
		}
		
		//"@"を文字列の最後につけるとイベント停止
		if (text.Substring (text.Length-1,1) == "@") {
			GameScript.eventPause = true;
			text = text.Substring (0, text.Length-1);
		}
		GameScript.textAreaOnly.text = text;
	}
	
	//フラグを切り替え
	//word[1] フラグ名
	//word[2] フラグの値
	public static void flag( string[] words ) {
		// Only the exact lowercase strings are accepted; any other value logs an error and leaves
		// the flag unchanged.
		if (words[2] == "true") {
			Globals.flags [words[1]] = true;
		} else if(words[2] == "false") {
			Globals.flags [words[1]] = false;
		}else{
			Debug.LogError ("ScriptEvent : syntax error itemget true or false");
		}
	}
	
	
	//フラグを見て画像切り替え
	public static void CallChangeImagesByFlag( ) {
		// Redraws the current room; a room number outside 1 to 7 only logs an error.
		if (Globals.nowRoom == 1) {
			Room1.ChangeImagesByFlag ();
		} else if (Globals.nowRoom == 2) {
			Room2.ChangeImagesByFlag ();
		} else if (Globals.nowRoom == 3) {
			Room3.ChangeImagesByFlag ();
		} else if (Globals.nowRoom == 4) {
			Room4.ChangeImagesByFlag ();
		} else if (Globals.nowRoom == 5) {
			Room5.ChangeImagesByFlag ();
		} else if (Globals.nowRoom == 6) {
			Room6.ChangeImagesByFlag ();
		} else if (Globals.nowRoom == 7) {
			Room7.ChangeImagesByFlag ();
		} else {
			Debug.LogError ("ScriptEvent : CallChangeImagesByFlag() script not found");
		}
	}
	
	//ボイス再生
	//word[1] ファイル名
	public static void voice(string[] words){
		// For example, "voice 37" plays Sound/Voice/37.
		Sound.PlaySE("Sound/Voice/"+words[1],0);
	}
	
	//SE再生
	//word[1] ファイル名
	public static void se(string[] words){
		Sound.PlaySE("Sound/"+words[1],1);
	}
	
	//オブジェクトのゲームオブジェクト名を指定して、フェードインアニメ
	//word[1] Roomクラスで登録している変数名
	public static void objectmovein(string[] words){
		// A room number outside 1 to 7 falls through silently, and an unknown object name throws
		// from the room's GO indexer.
		if (Globals.nowRoom == 1) {
			GameScript.ObjectMoveIn (Room1.GO [words[1]]);
		} else if (Globals.nowRoom == 2) {
			GameScript.ObjectMoveIn (Room2.GO [words[1]]);
		} else if (Globals.nowRoom == 3) {
			GameScript.ObjectMoveIn (Room3.GO [words[1]]);
		} else if (Globals.nowRoom == 4) {
			GameScript.ObjectMoveIn (Room4.GO [words[1]]);
		} else if (Globals.nowRoom == 5) {
			GameScript.ObjectMoveIn (Room5.GO [words[1]]);
		} else if (Globals.nowRoom == 6) {
			GameScript.ObjectMoveIn (Room6.GO [words[1]]);
		} else if (Globals.nowRoom == 7) {
			GameScript.ObjectMoveIn (Room7.GO [words[1]]);
		}
	}	
	//オブジェクトのゲームオブジェクト名を指定して、フェードアウトアニメ
	//word[1] Roomクラスで登録している変数名
	public static void objectmoveout(string[] words){
		if (Globals.nowRoom == 1) {
			GameScript.ObjectMoveOut (Room1.GO [words[1]]);
		} else if (Globals.nowRoom == 2) {
			GameScript.ObjectMoveOut (Room2.GO [words[1]]);
		} else if (Globals.nowRoom == 3) {
			GameScript.ObjectMoveOut (Room3.GO [words[1]]);
		} else if (Globals.nowRoom == 4) {
			GameScript.ObjectMoveOut (Room4.GO [words[1]]);
		} else if (Globals.nowRoom == 5) {
			GameScript.ObjectMoveOut (Room5.GO [words[1]]);
		} else if (Globals.nowRoom == 6) {
			GameScript.ObjectMoveOut (Room6.GO [words[1]]);
		} else if (Globals.nowRoom == 7) {
			GameScript.ObjectMoveOut (Room7.GO [words[1]]);
		}
	}
	
	//アイテム取得窓を開く
	//word[1] アイテムID
	public static void itemgetwindow(string[] words){
		//アイテム取得サムネ
		ImageUtils.ChangeSprite(Control.subLayouts["ItemGet"].transform.Find("item"),"item_get_"+words[1]);
		// Matches the thumbnail steps that Room7 pickups perform directly, so a script can show
		// the item window without calling room code.
		Control.subLayouts["ItemGet"].SetActive( true );
		Sound.PlaySE("Sound/Item_Get",1);
	}
}
