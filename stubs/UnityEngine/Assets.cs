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
		/// <summary>A blank clip lasts one second.</summary>
		public float length { get { return 1; } }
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

	// Nothing is heard: a sound played is printed, and the source plays for the clip's length at its pitch.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		float until = float.NegativeInfinity;
		public bool isPlaying { get { return Time.time < until; } }
		public void Play()
		{
			if (clip == null) return;
			until = Time.time + clip.length / Math.Max(pitch, 0.01f);
			StandIn.Print("[sound] " + clip.name);
		}
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null) StandIn.Print("[sound] " + clip.name);
		}
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	// The legacy particle emitter: it emits while emit is on; there are no particles to see.
	public sealed class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static float fogDensity;
		public static Color fogColor;
		public static Material skybox;
		internal static void Reset() { fog = false; fogDensity = 0.01f; fogColor = new Color(0.5f, 0.5f, 0.5f); skybox = null; }
	}

	// A text on the screen; the stand-in keeps it.
	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	// A bundle downloaded as a blank placeholder: its main asset is an empty object named after the file.
	public sealed class AssetBundle : Object
	{
		public Object mainAsset { get; private set; }
		internal AssetBundle(string url)
		{
			string file = url.Substring(url.LastIndexOf('/') + 1);
			int dot = file.LastIndexOf('.');
			Engine.BeginBuild(true);
			try { mainAsset = new GameObject(dot > 0 ? file.Substring(0, dot) : file); } finally { Engine.EndBuild(true); }
		}
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool CleanCache() { return true; }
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
