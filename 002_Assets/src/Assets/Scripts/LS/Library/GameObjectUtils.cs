/*
 * Maps every object below a parent, at any depth, by name, walking the children depth-first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	public class GameObjectUtils
	{
		//下にあるすべてのオブジェクトを名前で
		public static Dictionary<string, GameObject> FindAllChildrenGameObject (GameObject parent) {
			Dictionary<string, GameObject> children = new Dictionary<string, GameObject>();
			AddChildren(parent.transform, children);
			return children;
		}

		static void AddChildren (Transform parent, Dictionary<string, GameObject> children) {
			for (int i = 0; i < parent.childCount; i++) {
				Transform child = parent.GetChild(i);
				// A later object with the same name overwrites an earlier one. The parent itself
				// is never added.
				children[child.name] = child.gameObject;
				AddChildren(child, children);
			}
		}
	}
}
