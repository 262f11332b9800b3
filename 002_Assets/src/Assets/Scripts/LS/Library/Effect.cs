/*
 * Shows the shared blackOut object, which must be assigned before use.
 */
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class Effect
	{
		//LSレイアウトの暗幕
		public static GameObject blackOut;

		//すぐに画面を暗幕で覆う
		public static void InstantBlackOut () {
			blackOut.SetActive(true);
		}
	}
}
