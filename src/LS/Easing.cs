using System;
using System.Collections.Generic;

namespace com.dornetro.unityLibraries.LS {
	/// <summary>
	/// Keyed tweens from one value to another, advanced by Update each frame.
	/// </summary>
	public class Easing {
		public enum Type { Linear }

		class Tween {
			public float seconds;
			public float from;
			public float to;
			public float elapsed;
			public Action<float> onUpdate;
			public Action onComplete;
		}

		static Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();

		/// <summary>
		/// A key already running starts again from the beginning.
		/// </summary>
		public static void EasyStart(string key, Type type, float seconds, float from, float to, Action<float> onUpdate, Action onComplete) {
			tweens[key] = new Tween { seconds = seconds, from = from, to = to, onUpdate = onUpdate, onComplete = onComplete };
		}

		public static void Update(float deltaTime) {
			foreach (string key in new List<string>(tweens.Keys)) {
				Tween tween;
				if (!tweens.TryGetValue(key, out tween)) continue;
				tween.elapsed += deltaTime;
				float rate = Math.Min(tween.elapsed / tween.seconds, 1f);
				tween.onUpdate(tween.from + (tween.to - tween.from) * rate);
				if (rate < 1f) continue;
				tweens.Remove(key);
				if (tween.onComplete != null) tween.onComplete();
			}
		}
	}
}
