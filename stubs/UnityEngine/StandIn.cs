// Not Unity API: the one class through which the host program (Play) and the tests drive the engine stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class StandIn
	{
		/// <summary>Seconds of game time one frame lasts (at time scale 1).</summary>
		public const float FrameTime = 0.02f;

		/// <summary>Where the log, opened URLs and scene loads go as they happen.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>Hooks of other stand-ins (Photon): run once a frame after the scripts' Update (where PUN dispatches), and on Reset.</summary>
		public static Action AfterUpdate, Resetting;

		internal static void Print(string line)
		{
			Log.Add(line);
			if (Output != null) Output(line);
		}

		/// <summary>Forgets every object, scene, prefab, pref, key and control: a fresh engine.</summary>
		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			GUI.Reset();
			Random.Reset();
			Physics.Reset();
			RenderSettings.Reset();
			Screen.Reset();
			Log.Clear();
			OpenedUrls.Clear();
			Application.loadedLevelName = null;
			if (Resetting != null) Resetting();
		}

		// ---- scenes and prefabs ----
		/// <summary>A scene: build creates its objects (held inactive until it returns, then activated).</summary>
		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		/// <summary>A prefab, built on first use as an asset that is never run, only cloned.</summary>
		public static void RegisterPrefab(string name, Func<GameObject> build) { Engine.prefabBuilders[name] = build; Engine.prefabs.Remove(name); }
		public static GameObject Prefab(string name) { return Engine.Prefab(name); }
		/// <summary>A blank placeholder asset (texture, sound, skin, material, font).</summary>
		public static T Blank<T>(string name) where T : Object { return (T)Blank(typeof(T), name); }
		public static Object Blank(Type type, string name)
		{
			Object asset = type == typeof(Texture2D) || type == typeof(Texture) ? new Texture2D(1, 1) : (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		/// <summary>Loads a scene now, as Application.LoadLevel does, and runs one frame.</summary>
		public static void LoadScene(string name)
		{
			Application.LoadLevel(name);
			Frame();
		}
		public static string Scene { get { return Application.loadedLevelName; } }
		/// <summary>Seconds of the world's clock since the start: frames run, whatever the time scale.</summary>
		public static double Clock { get { return Time.clock; } }

		// ---- frames ----
		public static void Frame() { Engine.Frame(); }
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		/// <summary>Runs frames for this many seconds of unscaled time.</summary>
		public static void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4))); }

		// ---- GUI ----
		/// <summary>The controls drawn in the last frame, in drawing order.</summary>
		public static IList<GuiControl> Controls { get { return GUI.last.AsReadOnly(); } }
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < GUI.last.Count; i++) sb.Append(i).Append(' ').Append(GUI.last[i]).Append('\n');
			return sb.ToString();
		}
		/// <summary>True when an enabled button with this text was drawn; it then returns true in the next frame, which runs.</summary>
		public static bool Click(string text)
		{
			List<GuiControl> buttons = GUI.last.Where(c => c.Kind == "Button" && c.Text == text).ToList();
			int n = buttons.FindIndex(c => c.Enabled);
			if (n < 0) return false;
			GUI.clickText = text; GUI.clickOrdinal = n;
			Frame();
			return true;
		}
		/// <summary>Points the mouse through the main camera at the middle of the named object's collider and clicks
		/// (the left button goes down in one frame and up in the next, which both run). False when no camera sees it.</summary>
		public static bool ClickObject(string name)
		{
			GameObject go = GameObject.Find(name);
			Camera cam = Camera.main;
			if (go == null || cam == null || go.collider == null) return false;
			Vector3 p = cam.WorldToScreenPoint(go.transform.TransformPoint(go.collider.Center));
			if (p.z <= 0) return false;
			Input.mousePosition = new Vector3(p.x, p.y, 0);
			Key(KeyCode.Mouse0);
			Frame();
			return true;
		}

		/// <summary>Types text into control number index of Show (a text field); the field returns it in the next frame, which runs.</summary>
		public static bool Type(int index, string text)
		{
			if (index < 0 || index >= GUI.last.Count || GUI.last[index].Kind != "TextField" || !GUI.last[index].Enabled) return false;
			GUI.typeOrdinal = GUI.last.Take(index).Count(c => c.Kind == "TextField");
			GUI.typeText = text;
			Frame();
			return true;
		}
		/// <summary>The Show number of the n-th text field (0-based) drawn in the last frame.</summary>
		public static int Field(int n)
		{
			for (int i = 0; i < GUI.last.Count; i++) if (GUI.last[i].Kind == "TextField" && n-- == 0) return i;
			return -1;
		}

		// ---- input ----
		/// <summary>A KeyCode name ("LeftShift") or a key string ("1", "space").</summary>
		public static KeyCode ParseKey(string key) { return Input.FromName(key); }
		public static void Hold(KeyCode key) { Input.Press(key); }
		public static void Release(KeyCode key) { Input.Release(key); }
		/// <summary>Turns the mouse wheel by this much ("Mouse ScrollWheel") for one frame, which runs.</summary>
		public static void Wheel(float amount) { Input.nextWheel = amount; Frame(); }
		/// <summary>Presses the key for one frame, which runs.</summary>
		public static void Key(KeyCode key) { Input.Press(key); Frame(); Input.Release(key); }

		// ---- reading the state ----
		public static string Prefs()
		{
			return string.Concat(PlayerPrefs.values.Select(p => p.Key + " = " + p.Value + "\n"));
		}
		public static string Objects()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in Engine.objects) if (!go.destroyed && go.transform.parent == null) Describe(go, 0, sb);
			return sb.ToString();
		}
		static void Describe(GameObject go, int depth, StringBuilder sb)
		{
			sb.Append(' ', depth * 2).Append(go.name).Append(go.activeSelf ? "" : " (inactive)").Append(go.tag == "Untagged" ? "" : " [" + go.tag + "]")
				.Append(depth == 0 || go.transform.localPosition != Vector3.zero ? " at " + go.transform.position : "")
				.Append(Math.Abs(go.transform.rotation.w) < 0.99999f ? " turned " + go.transform.eulerAngles : "")
				.Append(": ").Append(string.Join(", ", go.components.Where(c => !(c is Transform)).Select(c => c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (off)" : "") + (c is Rigidbody && ((Rigidbody)c).isKinematic ? " (kinematic)" : "")))).Append('\n');
			foreach (Transform child in go.transform.children) Describe(child.gameObject, depth + 1, sb);
		}
	}
}
