// Stand-in for the Unity 4 engine's immediate-mode GUI: every control drawn in a frame is recorded,
// and a click or typed text from StandIn comes back from the control in the next frame. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	/// <summary>One control drawn in the last frame, as StandIn shows it.</summary>
	public sealed class GuiControl
	{
		public string Kind, Text, Window;
		public bool Enabled;
		/// <summary>Drawn (nearly) transparent: there, but not to be seen.</summary>
		public bool Faded;
		public override string ToString()
		{
			return (Window != null && Kind != "Window" ? "  " : "") + Kind + " \"" + Text + "\"" + (Enabled ? "" : " (disabled)") + (Faded ? " (faded)" : "");
		}
	}

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public Font font;
		public RectOffset padding = new RectOffset();
		public GUIStyle() { }
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle box = new GUIStyle { name = "box" };
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (!styles.TryGetValue(styleName, out s)) styles[styleName] = s = new GUIStyle { name = styleName };
			return s;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		public static bool enabled = true;
		public static bool changed;
		public static int depth;
		static GUISkin current, builtin;
		public static GUISkin skin
		{
			get { return current ?? (builtin = builtin ?? ScriptableObject.CreateInstance<GUISkin>()); }
			set { current = value; }
		}

		// ---- recording ----
		internal static List<GuiControl> drawn = new List<GuiControl>(), last = new List<GuiControl>();
		internal static string clickText, typeText;
		internal static int clickOrdinal = -1, typeOrdinal = -1;
		static readonly Dictionary<string, int> buttonsSeen = new Dictionary<string, int>();
		static int fieldsSeen;
		static string window;
		struct PendingWindow { public int id; public WindowFunction func; public string title; public bool enabled; }
		static readonly List<PendingWindow> windows = new List<PendingWindow>();

		internal static void Reset()
		{
			drawn = new List<GuiControl>(); last = new List<GuiControl>();
			clickText = typeText = null; clickOrdinal = typeOrdinal = -1;
			current = null; builtin = null;
			ResetState();
		}

		static void ResetState() { color = contentColor = backgroundColor = Color.white; enabled = true; changed = false; depth = 0; current = null; }

		// Unity calls OnGUI once for each event: the host's click or typing first (when there is any), then
		// Layout and Repaint. Only the Repaint pass is recorded; input reaches the controls in its own pass.
		internal static int Passes { get { return clickText != null || typeText != null ? 3 : 2; } }
		internal static void BeginPass(int pass)
		{
			inputPass = pass == 0 && Passes == 3;
			recording = pass == Passes - 1;
			drawn = new List<GuiControl>(); buttonsSeen.Clear(); fieldsSeen = 0; window = null;
		}
		static bool inputPass, recording, inScript;
		internal static void BeginScript() { ResetState(); windows.Clear(); inScript = true; }
		// A window's function runs after the OnGUI call that declared it has returned, as in Unity, with
		// GUI.enabled as it was where the window was declared and its contents in full colour.
		internal static void EndScript()
		{
			for (int i = 0; i < windows.Count; i++)
			{
				PendingWindow w = windows[i];
				window = w.title;
				enabled = w.enabled;
				color = Color.white;
				Record("Window", w.title);
				try { w.func(w.id); }
				catch (Exception e) { Debug.LogException(e); }
				window = null;
			}
			windows.Clear();
			inScript = false;
		}
		internal static void EndFrame()
		{
			last = drawn;
			clickText = typeText = null; clickOrdinal = typeOrdinal = -1;
		}

		// A control drawn outside OnGUI throws, as in Unity.
		static GuiControl Record(string kind, string text)
		{
			if (!inScript) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
			GuiControl c = new GuiControl { Kind = kind, Text = text ?? "", Enabled = enabled, Window = window, Faded = color.a < 0.05f };
			if (recording) drawn.Add(c);
			return c;
		}

		internal static bool Pressed(string text)
		{
			GuiControl c = Record("Button", text);
			int n;
			buttonsSeen.TryGetValue(c.Text, out n);
			buttonsSeen[c.Text] = n + 1;
			return inputPass && c.Enabled && clickText == c.Text && clickOrdinal == n;
		}

		// A control put far outside the screen (a trick for a field nobody should see) is neither
		// recorded nor reachable.
		static bool Away(Rect position) { return position.x >= Screen.width || position.y >= Screen.height; }

		internal static string Field(string text, int maxLength)
		{
			GuiControl c = Record("TextField", text);
			int n = fieldsSeen++;
			if (!inputPass || !c.Enabled || typeText == null || typeOrdinal != n) return text;
			string typed = maxLength > 0 && typeText.Length > maxLength ? typeText.Substring(0, maxLength) : typeText;
			c.Text = typed;
			changed = true;
			return typed;
		}

		// ---- controls ----
		public static void Label(Rect position, string text) { Record("Label", text); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text); }
		// A picture drawn on its own is recorded by its name; one in a box or label is only decoration.
		public static void Label(Rect position, Texture image) { }
		public static void Label(Rect position, Texture image, GUIStyle style) { }
		public static void Box(Rect position, string text) { Record("Box", text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", text); }
		public static void Box(Rect position, Texture image, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return Pressed(text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(text); }
		public static string TextField(Rect position, string text) { return TextField(position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength) { return Away(position) ? text : Field(text, maxLength); }
		public static void DrawTexture(Rect position, Texture image) { if (image) Record("Texture", image.name); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			windows.Add(new PendingWindow { id = id, func = func, title = text, enabled = enabled });
			return clientRect;
		}
		public static void FocusWindow(int windowID) { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(default(Rect), text); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Box(default(Rect), text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(text); }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, string text, GUIStyle style) { GUI.Box(screenRect, text); }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
