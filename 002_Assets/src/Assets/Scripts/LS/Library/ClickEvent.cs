/*
 * Keeps one action per NGUI trigger in a component that is added to the target object on first
 * use. When NGUI sends the object its OnClick message, the action stored for OnClick runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	//NGUIのメッセージ(トリガー)で処理を呼ぶ。設定し直すと前の処理と置き換え
	public class ClickEvent : MonoBehaviour
	{
		Dictionary<UIButtonMessage.Trigger, Action> events = new Dictionary<UIButtonMessage.Trigger, Action>();

		public static void SetOnClickEvent (GameObject target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick) {
			// Reuses the component if the object already has one, so each object keeps a single
			// action table.
			ClickEvent clickEvent = target.GetComponent<ClickEvent>();
			if (clickEvent == null) {
				clickEvent = target.AddComponent<ClickEvent>();
			}
			// The indexer overwrites, so setting the same trigger again replaces the earlier
			// action instead of adding a second one.
			clickEvent.events[trigger] = action;
		}

		public static void SetOnClickEvent (Transform target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick) {
			SetOnClickEvent(target.gameObject, action, trigger);
		}

		void OnClick () {
			Action action;
			// With nothing stored for OnClick, the click is ignored.
			if (events.TryGetValue(UIButtonMessage.Trigger.OnClick, out action)) {
				action();
			}
		}
	}
}
