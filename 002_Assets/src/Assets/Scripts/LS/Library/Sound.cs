/*
 * Plays sound effects on numbered channels, each an AudioSource made on first use on one shared
 * object. Turning sound off stops every channel and makes PlaySE return early. SoundEnableToggle
 * shows the current state on a button sprite.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.dornetro.unityLibraries.LS
{
	//チャンネルごとのSE (0はボイス)。サウンドOFFの間は何も鳴らない
	public class Sound
	{
		static GameObject speaker;
		static Dictionary<int, AudioSource> channels = new Dictionary<int, AudioSource>();
		static bool soundEnable = true;
		static float bgmVolume = 1f;

		static AudioSource Channel (int channel) {
			AudioSource source;
			if (!channels.TryGetValue(channel, out source)) {
				if (speaker == null) {
					speaker = new GameObject("LS_Sound");
				}
				// Each channel is its own AudioSource on the same LS_Sound object, so different
				// channels can sound at once.
				source = channels[channel] = speaker.AddComponent<AudioSource>();
			}
			return source;
		}

		public static void PlaySE (string path, int channel) {
			if (!soundEnable) {
				return;
			}
			AudioSource source = Channel(channel);
			// Setting a new clip on the channel cuts off whatever it was playing.
			source.clip = Resources.Load<AudioClip>(path);
			source.Play();
		}

		public static void StopSE (int channel) {
			// Stopping or checking a channel that was never used creates it.
			Channel(channel).Stop();
		}

		public static bool IsPlayingSE (int channel) {
			return Channel(channel).isPlaying;
		}

		public static void AllSoundStop () {
			foreach (AudioSource source in channels.Values) {
				source.Stop();
			}
		}

		public static void SetBGMVolume (float volume) {
			bgmVolume = volume;
		}

		//onlyShow: trueなら今の状態を表示するだけ、falseならON/OFFを切り替える
		public static void SoundEnableToggle (Transform button, string onSprite, string offSprite, bool onlyShow) {
			if (!onlyShow) {
				soundEnable = !soundEnable;
				if (!soundEnable) {
					AllSoundStop();
				}
			}
			// The sprite is updated in both modes, so passing true only refreshes the button.
			ImageUtils.ChangeSprite(button, soundEnable ? onSprite : offSprite);
		}
	}
}
