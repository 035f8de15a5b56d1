using System;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	public class ClickEvent {
		/// <summary>
		/// The action replaces whatever the object did on a click before.
		/// </summary>
		public static void SetOnClickEvent(GameObject target, Action action) {
			UIEventListener.Get(target).onClick = (go) => action();
		}

		public static void SetOnClickEvent(GameObject target, Action action, UIButtonMessage.Trigger trigger) {
			SetOnClickEvent(target, action);
		}

		public static void SetOnClickEvent(Transform target, Action action) {
			SetOnClickEvent(target.gameObject, action);
		}
	}
}
