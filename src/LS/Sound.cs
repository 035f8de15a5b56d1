/*
 * Plays sound effects and looping background music from AudioClips loaded out of Resources by
 * path. Each effect channel number gets its own GameObject and AudioSource, made on first use and
 * reused afterwards, so a new sound on a channel replaces the one playing there. BGM has a single
 * source that loops.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS {
	/// <summary>
	/// Sound effects on numbered channels, each with its own AudioSource, and the looping BGM.
	/// </summary>
	public class Sound {
		static Dictionary<int, AudioSource> channels = new Dictionary<int, AudioSource>();
		static AudioSource bgm;

		public static void PlaySE(string path) {
			// The default is channel 1 at full volume.
			PlaySE(path, 1, 1f);
		}

		public static void PlaySE(string path, int channel, float volume) {
			if (!channels.ContainsKey(channel)) channels[channel] = new GameObject("SE" + channel).AddComponent<AudioSource>();
			Play(channels[channel], path, volume, false);
		}

		public static void PlayBGM(string path) {
			if (bgm == null) bgm = new GameObject("BGM").AddComponent<AudioSource>();
			Play(bgm, path, 1f, true);
		}

		static void Play(AudioSource source, string path, float volume, bool loop) {
			// The clip is loaded from Resources again on every play.
			source.clip = Resources.Load<AudioClip>(path);
			source.volume = volume;
			source.loop = loop;
			source.Play();
		}
	}
}
