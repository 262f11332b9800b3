/*
 * Base for a screen: it finds its layout object by name once when built, then looks up parts below
 * that layout by path.
 */
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public interface ISceneryBase
	{
		void Initialize ();
		void OnChangeScenery ();
		void Loop ();
	}

	public class SceneryBase
	{
		public GameObject selfLayout;

		public SceneryBase (string layoutName) {
			selfLayout = GameObject.Find(layoutName);
		}

		//自分のレイアウトの下をパスで探す
		public Transform Find (string path) {
			return selfLayout.transform.Find(path);
		}
	}
}
