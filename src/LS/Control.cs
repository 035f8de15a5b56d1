using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	/// <summary>
	/// The layouts, the sub-layouts laid over them, and the sceneries that own the layouts.
	/// </summary>
	public class Control {
		public static Dictionary<string, GameObject> layouts = new Dictionary<string, GameObject>();
		public static Dictionary<string, GameObject> subLayouts = new Dictionary<string, GameObject>();
		public static Dictionary<string, ISceneryBase> sceneries = new Dictionary<string, ISceneryBase>();
		public static ISceneryBase nowScenery;
		public static Action backKeyEvent;

		/// <summary>
		/// Only the named layout stays open, and its scenery is told so.
		/// </summary>
		public static void changeSencery(string name) {
			foreach (GameObject layout in layouts.Values) layout.SetActive(false);
			foreach (GameObject layout in subLayouts.Values) layout.SetActive(false);
			layouts[name].SetActive(true);
			nowScenery = sceneries[name];
			nowScenery.OnChangeScenery();
		}

		public static void SetBackKeyEvent(Action action) {
			backKeyEvent = action;
		}
	}
}
