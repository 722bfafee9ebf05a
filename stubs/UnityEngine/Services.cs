// Stand-in for the Unity 4 engine: Time, Input, PlayerPrefs, Screen, Application, Debug, Physics settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; internal set; }
		internal static float fixedTime;
		internal static double clock;

		internal static void Reset() { time = deltaTime = fixedTime = 0; timeScale = 1; fixedDeltaTime = 0.02f; frameCount = 0; clock = 0; }
		internal static void Advance()
		{
			frameCount++;
			clock += StandIn.FrameTime;
			deltaTime = StandIn.FrameTime * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl,
		Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();

		internal static float wheel, nextWheel;

		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear(); wheel = nextWheel = 0; mousePosition = Vector3.zero; }
		internal static void Press(KeyCode k) { held.Add(k); nextDown.Add(k); }
		internal static void Release(KeyCode k) { held.Remove(k); nextUp.Add(k); }
		internal static void BeginFrame()
		{
			down.UnionWith(nextDown); up.UnionWith(nextUp);
			nextDown.Clear(); nextUp.Clear();
			wheel = nextWheel; nextWheel = 0;
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); wheel = 0; }

		// Unity's key names: "a", "1", "space", "left shift", "up", ...
		internal static KeyCode FromName(string name)
		{
			string n = name.Trim().ToLowerInvariant();
			if (n.Length == 1 && n[0] >= '0' && n[0] <= '9') return KeyCode.Alpha0 + (n[0] - '0');
			if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return KeyCode.A + (n[0] - 'a');
			switch (n)
			{
				case "space": return KeyCode.Space;
				case "tab": return KeyCode.Tab;
				case "return": case "enter": return KeyCode.Return;
				case "escape": return KeyCode.Escape;
				case "backspace": return KeyCode.Backspace;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "left shift": return KeyCode.LeftShift;
				case "right shift": return KeyCode.RightShift;
				case "left ctrl": return KeyCode.LeftControl;
				case "right ctrl": return KeyCode.RightControl;
			}
			KeyCode k;
			// Enum names such as LeftArrow or Alpha1 are also accepted, where Unity knows only its
			// own key names and throws for others.
			if (Enum.TryParse(name.Trim(), true, out k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		public static float GetAxis(string axisName)
		{
			// Every other axis throws here, including Unity's default axes such as Horizontal and
			// Mouse X.
			if (axisName == "Mouse ScrollWheel") return wheel;
			throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		}

		public static Vector3 mousePosition;
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(FromName(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(FromName(name)); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, where Unity keeps them on disk between runs.
		/// </summary>
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public struct Resolution
	{
		public int width, height;
	}

	// A window of 1024x768 on a display that offers these resolutions.
	public static class Screen
	{
		static readonly int[,] modes = { { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 1024 }, { 1920, 1080 } };
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool lockCursor;
		public static bool fullScreen;
		internal static void Reset() { width = 1024; height = 768; fullScreen = false; lockCursor = false; }
		static Screen() { Reset(); }
		public static Resolution[] resolutions
		{
			get
			{
				Resolution[] r = new Resolution[modes.GetLength(0)];
				for (int i = 0; i < r.Length; i++) r[i] = new Resolution { width = modes[i, 0], height = modes[i, 1] };
				return r;
			}
		}
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The size changes at once here, where Unity applies a resolution switch only after
			// the current frame ends.
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public static class QualitySettings
	{
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;
		// The stand-in is a standalone player, not the web player: it has no page address.
		public static bool isWebPlayer { get { return false; } }
		public static string absoluteURL { get { return ""; } }

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
		public static void OpenURL(string url)
		{
			StandIn.OpenedUrls.Add(url);
			StandIn.Print("[url] " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { StandIn.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { StandIn.Print("[error] " + message); }
		public static void LogWarning(object message) { StandIn.Print("[warning] " + message); }
		public static void LogException(Exception e) { StandIn.Print("[error] " + e.GetType().Name + ": " + e.Message + " " + Where(e)); }
		static string Where(Exception e)
		{
			string trace = e.StackTrace ?? "";
			int at = trace.IndexOf(" at ", StringComparison.Ordinal);
			if (at < 0) return "";
			int end = trace.IndexOfAny(new[] { '\n', '(' }, at);
			return "(" + trace.Substring(at + 4, (end < 0 ? trace.Length : end) - at - 4).Trim() + ")";
		}
	}
}
