// Stand-in for the game engine's services (UnityEngine): input, time, screen, application, saved prefs, resources, log, immediate GUI.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, Escape }
	public enum FontStyle { Normal, Bold }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>The player sets the mouse, the keys of the next frame and the fingers held.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly List<string> keys = new List<string>();
		public static readonly List<Vector2> fingers = new List<Vector2>();
		static bool wasHeld, down, up;

		internal static void BeginFrame()
		{
			down = mouseHeld && !wasHeld;
			up = !mouseHeld && wasHeld;
			wasHeld = mouseHeld;
		}

		internal static void EndFrame() => keys.Clear();

		internal static void Clear()
		{
			mouseHeld = wasHeld = down = up = false;
			keys.Clear();
			fingers.Clear();
		}

		/// <summary>
		/// The button index is ignored, so every button reads the one held mouse state, unlike
		/// Unity, which tracks each mouse button on its own.
		/// </summary>
		public static bool GetMouseButton(int button) => mouseHeld;
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;
		public static bool GetKeyDown(string name) => keys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
		public static int touchCount => fingers.Count;
		public static Touch GetTouch(int index) => new Touch { position = fingers[index] };
	}

	/// <summary>A frame is 1/30 s times the time scale.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1280 by 800 pixels here, unlike Unity, which reports the size of
		/// the actual window or display.
		/// </summary>
		public static int width => 1280;
		public static int height => 800;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always false in this stub, unlike Unity, which gives true while the game runs inside the
		/// editor.
		/// </summary>
		public static bool isEditor => false;

		/// <summary>Takes effect at the end of the frame; the name is matched ignoring case.</summary>
		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("open " + url);
	}

	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Resources
	{
		/// <summary>What the player registered under the name, made afresh; null otherwise.</summary>
		public static Object Load(string name) => Engine.resources.TryGetValue(name, out var make) ? make() : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.log.Add(message?.ToString());
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
		public int fontSize;
		public FontStyle fontStyle;
		public Font font;
	}

	/// <summary>Draws nothing: records what is drawn, in screen pixels from the top; a button is pressed when the mouse goes down in it.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static bool Record(string kind, Rect r, string text)
		{
			Vector3[] corners = { matrix.MultiplyPoint(new Vector3(r.x, r.y)), matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height)) };
			float x = corners.Min(c => c.x), y = corners.Min(c => c.y);
			Engine.drawn.Add(kind + (text is null ? " " : " \"" + text + "\" ") + new Rect(x, y, corners.Max(c => c.x) - x, corners.Max(c => c.y) - y));
			Vector3 mouse = matrix.inverse.MultiplyPoint(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			return Input.GetMouseButtonDown(0) && r.Contains(mouse);
		}

		public static bool Button(Rect r, string text, GUIStyle style) => Record("button", r, text);
		public static bool Button(Rect r, Texture image, GUIStyle style) => Record("button", r, null);
		public static void Label(Rect r, string text, GUIStyle style) => Record("label", r, text);
		public static void DrawTexture(Rect r, Texture image) => Record("texture", r, null);
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot) =>
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
	}
}
