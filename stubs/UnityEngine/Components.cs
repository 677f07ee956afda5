// Stand-in for the game engine's renderers, sound and animation (not the engine): plain holders that keep what they are given; sounds and clips play for their length in game time.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class LineRenderer : Renderer {
		private Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// Every clip started by any source, for the host to read.
		/// </summary>
		public static List<AudioClip> played = new List<AudioClip>();
		public AudioClip clip;
		public bool playOnAwake = true;
		private float end;

		public bool isPlaying { get { return Time.time < end; } }

		public void Play() {
			played.Add(clip);
			end = Time.time + (clip ? clip.length : 0);
		}

		public void Stop() { end = 0; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { played.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { played.Add(clip); }
	}

	public class AnimationClip : Object {
		public float length;
	}

	public enum QueueMode { CompleteOthers }

	public enum Space { World, Self }

	/// <summary>
	/// Plays the clips added to it by name; a queued clip starts when the playing one ends, and a clip that is playing is not restarted.
	/// </summary>
	public class Animation : Behaviour {
		private Dictionary<string, float> lengths = new Dictionary<string, float>();
		private string current, queued;
		private float end;

		public void AddClip(AnimationClip clip, string newName) { lengths[newName] = clip.length; }

		public void Play(string animation) {
			if (!lengths.ContainsKey(animation)) return;
			if (!IsPlaying(animation)) end = Time.time + lengths[animation];
			current = animation;
			queued = null;
		}

		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public void CrossFadeQueued(string animation, float fadeLength, QueueMode queue) {
			Advance();
			if (Time.time < end && lengths.ContainsKey(animation)) queued = animation;
			else Play(animation);
		}

		public void Rewind(string name) {
			if (current == name) end = Time.time + lengths[name];
		}

		public bool IsPlaying(string name) {
			Advance();
			return current == name && Time.time < end;
		}

		void Advance() {
			if (queued == null || Time.time < end) return;
			current = queued;
			queued = null;
			end += lengths[current];
		}
	}

	public class Animator : Behaviour {
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
