/*
 * Base for the main script. Set_LS_Layout must run before GameStart, which hides the black-out.
 * GameStart initializes every registered scenery, hides sub-layouts and shows gameFirstScenery,
 * and Loop then drives one frame at a time.
 */
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	//メインスクリプトの基底: 画面の準備とゲームのループ
	public class LSMonoBehaviour : MonoBehaviour
	{
		public static UIAtlas atlas;
		bool firstLoop = true;

		//LSライブラリのレイアウト(暗幕つき)
		public void Set_LS_Layout (GameObject layout) {
			Effect.blackOut = layout.transform.Find("BlackOut").gameObject;
		}

		//LSレイアウトのスプライトのアトラス
		public void Set_LS_AtlasFromHierarchy (UIAtlas layoutAtlas) {
			atlas = layoutAtlas;
		}

		public void GameStart () {
			foreach (ISceneryBase script in Control.scripts.Values) {
				script.Initialize();
			}
			//サブレイアウトはコードが開くまで非表示
			foreach (GameObject subLayout in Control.subLayouts.Values) {
				subLayout.SetActive(false);
			}
			Control.changeScenery(Control.gameFirstScenery);
			Effect.blackOut.SetActive(false);
		}

		//1フレーム分
		public void Loop () {
			// The first-frame hooks run once per instance.
			if (firstLoop) {
				firstLoop = false;
				AppStartTimeRectangleAd.FirstLoop();
				FiveStarReview.FirstLoop();
			}
			if (Input.GetKeyDown(KeyCode.Escape) && Control.backKeyEvent != null) {
				Control.backKeyEvent();
			}
			Easing.Loop();
			// Runs after the back key is handled, so if that handler changed the scenery, the new
			// scenery is looped in the same frame; before GameStart, nowScenery is still null.
			Control.nowScenery.Loop();
		}
	}
}
