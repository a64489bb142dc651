// Stand-in for the Unity engine (UnityEngine): sound, animation, materials, lights and the GUI's
// pictures and text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Samples of one channel at the given rate.</summary>
	public class AudioClip : Object
	{
		public readonly float[] samples;
		public readonly int frequency;

		public AudioClip(string name, float[] samples, int frequency)
		{
			this.name = name;
			this.samples = samples;
			this.frequency = frequency;
		}

		public float length { get { return (float)samples.Length / frequency; } }
	}

	public enum FFTWindow
	{
		BlackmanHarris,
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		/// <summary>Each clip that PlayOneShot played, with its volume.</summary>
		public readonly List<KeyValuePair<AudioClip, float>> oneShots = new List<KeyValuePair<AudioClip, float>>();
		double playedAt = -1;

		/// <summary>From Play until Stop, or until the end of a clip that does not loop.</summary>
		public bool isPlaying { get { return playedAt >= 0 && clip != null && (loop || Time.now - playedAt < clip.length); } }

		public void Play()
		{
			playedAt = Time.now;
		}

		public void Stop()
		{
			playedAt = -1;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			oneShots.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale));
		}

		/// <summary>
		/// The magnitude spectrum of the playing clip at the play position: a plain DFT of
		/// 2 * numSamples samples, bin k at k * frequency / (2 * numSamples). The window is not applied.
		/// </summary>
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			float[] spectrum = new float[numSamples];
			if (!isPlaying || clip.samples.Length == 0)
				return spectrum;
			int size = 2 * numSamples, start = (int)((Time.now - playedAt) * clip.frequency);
			for (int k = 0; k < numSamples; k++)
			{
				double re = 0, im = 0;
				for (int n = 0; n < size; n++)
				{
					double sample = clip.samples[(start + n) % clip.samples.Length], angle = 2 * Math.PI * k * n / size;
					re += sample * Math.Cos(angle);
					im -= sample * Math.Sin(angle);
				}
				spectrum[k] = (float)(Math.Sqrt(re * re + im * im) / size);
			}
			return spectrum;
		}
	}

	public class AnimationClip : Object
	{
	}

	/// <summary>Plays only the clips it holds, by name.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public bool Play(string animation)
		{
			AnimationClip clip;
			if (!clips.TryGetValue(animation, out clip))
				return false;
			playing = clip;
			return true;
		}

		public bool IsPlaying(string name)
		{
			return playing != null && clips[name] == playing;
		}
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Light : Behaviour
	{
	}

	public class GUITexture : Behaviour
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
