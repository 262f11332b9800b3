/*
 * Animates the large character portrait by blinking its eyes and moving its lips. Loop is meant to
 * run once per frame: it counts down static timers with Time.deltaTime and swaps sprites on the
 * eye and lip children of the BigCharacter object. change_face should run first, because it sets
 * the character and expression fields that every sprite name is built from. The lips move only
 * while sound effect channel 0 is playing and enableLipAnimation is true; otherwise they show the
 * plain "_lip" sprite.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class FaceAnimation
{
	/// <summary>
	/// When false, Loop skips lip_action entirely, so the lip keeps whatever sprite it last had.
	/// </summary>
	public static bool enableLipAnimation = true;
	//eye animation variable
	public static bool eye_open = true;
	/// <summary>
	/// Seconds left before the eye next switches between open and closed; eye_action counts it
	/// down.
	/// </summary>
	public static float next_eye_wait = 1f;
	
	//mouth animation variable
	public static bool mouth_open = true;
	/// <summary>
	/// Seconds left before the mouth next toggles; it only counts down while a sound is playing.
	/// </summary>
	public static float next_mouth_wait = 0.2f;
	
	public static string expression;
	public static string character;
	/// <summary>
	/// Prefix for the etc, eye and lip sprites; change_face always overwrites it with a fixed
	/// value, while only the body sprite uses character.
	/// </summary>
	public static string name;
	
	public static void Loop()
	{
		// Blinking runs every call, whatever the lip flag says.
		eye_action();
		
		if(!enableLipAnimation){
			return;
		}

		lip_action();
	}
	
	public static void change_face(string changeExpression)
	{
		// The input needs at least one underscore: "manamiDress_ikari" gives character
		// "manamiDress", expression "ikari" and body sprite "manamiDress_body". With no
		// underscore, splitData[1] throws, and any parts after the second are ignored.
		string[] splitData = changeExpression.Split('_');
		character = splitData[0];
		name = "manami";
		expression = splitData[1];
		ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("body"), character + "_body");
		ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("etc"), name + "_" + expression + "_etc");
		ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"), name + "_" + expression + "_eye");
		ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"), name + "_" + expression + "_lip");
	}
	
	public static void eye_action()
	{
		// A long frame can push the timer well below zero; it is then reset rather than carried
		// over, so at most one toggle happens per call.
		next_eye_wait -= Time.deltaTime;
		if(next_eye_wait > 0){		return;	}
		
		if(eye_open)
		{
			eye_open = false;
			next_eye_wait = 0.1f;
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"), name +"_" + expression + "_eye_close");
		}else{
			eye_open = true;
			// The integer Random.Range excludes its upper bound, so this yields 4, 5 or 6, keeping
			// the eye open for 2, 2.5 or 3 seconds.
			next_eye_wait = UnityEngine.Random.Range(4, 7) / 2f;
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("eye"), name +"_" + expression + "_eye");
		}
	}
	
	public static void lip_action()
	{
		//音声が鳴っていない場合は、
		//画像を非表示(閉映像にする) して、処理を抜ける
		if(!Sound.IsPlayingSE(0)){
			// While silent, the open lip sprite is set again on every call, so the mouth never
			// stays stuck closed.
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"), name +"_" + expression + "_lip");
			return;
		}
		
		//音声が鳴っている場合は、
		//ランダムなタイミングで口のアニメーションを開始する。
		

		//アニメーションを止める時間
		next_mouth_wait -= Time.deltaTime;
		// The countdown pauses between sounds, so the timer keeps its remaining value until audio
		// resumes.
		if(next_mouth_wait > 0){		return;	}
		
		if(mouth_open)
		{
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"), name +"_" + expression + "_lip_close");
			mouth_open = false;
			next_mouth_wait = 0.1f;
		}else{
			ImageUtils.ChangeSprite(GameScript.GO["BigCharacter"].transform.Find("lip"), name +"_" + expression + "_lip");
			mouth_open = true;
			// Range(1, 3) yields 1 or 2, so the mouth stays open for 0.1 or 0.2 seconds.
			next_mouth_wait = UnityEngine.Random.Range(1, 3) / 10f;
		}
	}
}
