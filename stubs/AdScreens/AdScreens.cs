// Stand-ins for the ad network's and the store's own screens that the LS library opens (not rebuilt):
// the start-time rectangle ad, the five-star review request and the quit-confirm ad. On the LS loop's
// first frame each one that waits shows itself once (printed here) and stops waiting.
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class AppStartTimeRectangleAd
	{
		public static bool waitingFirstLoop;

		public static void FirstLoop () {
			if (waitingFirstLoop) {
				waitingFirstLoop = false;
				Debug.Log("AppStartTimeRectangleAd: the start-time rectangle ad would show here");
			}
		}
	}

	public class FiveStarReview
	{
		public static bool waitingFirstLoop;

		public static void FirstLoop () {
			if (waitingFirstLoop) {
				waitingFirstLoop = false;
				Debug.Log("FiveStarReview: the store's review request would show here");
			}
		}
	}

	public class AppFinishTimeConfirmAd
	{
		//終了確認の広告: 確認されたことにしてアプリを終える
		public static void Run () {
			Debug.Log("AppFinishTimeConfirmAd: the quit-confirm ad would show here; quit confirmed");
			Application.Quit();
		}
	}
}
