// Stand-in for the Unity 4 engine's assets and built-in components: textures, sounds, materials and fonts
// are blank; AudioSource and ParticleSystem keep the state the game sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public sealed class AudioClip : Object
	{
		internal AudioClip() { }
	}

	public sealed class Font : Object
	{
		internal Font() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		internal Material() { }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
	}

	// A particle system without particles: it is alive for its duration (Unity's default, 5 s) after it starts playing.
	public sealed class ParticleSystem : Component
	{
		const float duration = 5;
		public bool enableEmission = true;
		float started = Time.time;
		bool playing = true;

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem ps in withChildren ? go.GetComponentsInChildren<ParticleSystem>() : new[] { this }) { ps.playing = true; ps.started = Time.time; }
		}
		public bool IsAlive(bool withChildren)
		{
			foreach (ParticleSystem ps in withChildren ? go.GetComponentsInChildren<ParticleSystem>() : new[] { this })
				if (ps.playing && Time.time - ps.started < duration) return true;
			return false;
		}
	}

	public static partial class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}
}
