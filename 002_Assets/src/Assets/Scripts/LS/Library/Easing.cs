/*
 * Runs named tweens from one static table: EasyStart stores a tween under its name, and Loop
 * advances each tween by Time.deltaTime. Every tick passes the interpolated value to update. The
 * last tick passes exactly the target value, removes the tween, then calls complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	//時間で値を変えて、終わったら完了の処理を呼ぶ(同じ名前は置き換え)
	public class Easing
	{
		public enum Type
		{
			Linear,
		}

		static Dictionary<string, Easing> running = new Dictionary<string, Easing>();

		float duration, from, to, time;
		Action<float> update;
		Action complete;

		public static void EasyStart (string name, Type type, float duration, float from, float to, Action<float> update, Action complete) {
			running[name] = new Easing(){ duration = duration, from = from, to = to, update = update, complete = complete };
		}

		//LSのループから毎フレーム
		public static void Loop () {
			// Iterates a copy, so update or complete may start or replace tweens safely.
			foreach (KeyValuePair<string, Easing> easing in running.ToList()) {
				Easing e = easing.Value;
				e.time += Time.deltaTime;
				float rate = e.time >= e.duration ? 1f : e.time / e.duration;
				e.update(e.from + (e.to - e.from) * rate);
				if (rate >= 1f) {
					running.Remove(easing.Key);
					e.complete();
				}
			}
		}
	}
}
