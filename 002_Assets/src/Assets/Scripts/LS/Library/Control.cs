/*
 * Static registry shared by the whole game. Layouts and scenery scripts are stored under the same
 * names, and changeScenery switches both by that name. LSMonoBehaviour reads nowScenery and
 * backKeyEvent on every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class Control
	{
		public static Dictionary<string, GameObject> layouts = new Dictionary<string, GameObject>();
		public static Dictionary<string, GameObject> subLayouts = new Dictionary<string, GameObject>();
		public static Dictionary<string, ISceneryBase> scripts = new Dictionary<string, ISceneryBase>();
		public static string gameFirstScenery;

		internal static ISceneryBase nowScenery;
		internal static Action backKeyEvent;

		//そのレイアウトだけを表示して、そのスクリプトに切り替える
		public static void changeScenery (string name) {
			foreach (KeyValuePair<string, GameObject> layout in layouts) {
				// Every layout is set, so only the named one stays active; a name missing from
				// layouts hides them all.
				layout.Value.SetActive(layout.Key == name);
			}
			// A name missing from scripts throws here, after the layouts have already been
			// switched.
			nowScenery = scripts[name];
			nowScenery.OnChangeScenery();
		}

		//戻るキーの処理
		public static void SetBackKeyEvent (Action backKey) {
			backKeyEvent = backKey;
		}

		//そのオブジェクトと以下すべての表示・非表示
		public static void SetChildrenActive (GameObject target, bool active) {
			target.SetActive(active);
			for (int i = 0; i < target.transform.childCount; i++) {
				// Depth-first recursion, so every descendant gets the same active state as the
				// target.
				SetChildrenActive(target.transform.GetChild(i).gameObject, active);
			}
		}
	}
}
