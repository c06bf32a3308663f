// Stand-in for the Unity engine's animation, sound, particles and sprites. Nothing is drawn or heard:
// each part keeps its state, and a clip plays for one second as the player loop advances.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		string playing;
		float left;

		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;

		public bool Play(string name)
		{
			if (!enabled || !gameObject.activeInHierarchy) return false;
			playing = name;
			// Every clip lasts one second.
			left = 1;
			return true;
		}

		internal void Advance(float time)
		{
			left -= time;
			if (left <= 0) playing = null;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
	}
}
