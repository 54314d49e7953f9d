// Stand-in for the Unity engine's services, not Unity itself: time, input, screen, preferences, resources and the
// application, as the scripts in src/ call them; the host sets the input for one frame and reads what was opened.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>Set by the host; mousePosition and the Vertical axis hold until changed, the rest last one frame.</summary>
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;
		public static float vertical;
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static float GetAxis(string axisName) { return axisName == "Vertical" ? vertical : 0; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void EndFrame() { mouseDown = mouseUp = false; keyDown = KeyCode.None; touches = new Touch[0]; }

		internal static void Clear() { EndFrame(); vertical = 0; mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 800, height = 480, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		public static int masterTextureLimit, antiAliasing;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		/// <summary>What the host registered under that path, else null.</summary>
		public static Object Load(string path) { return Engine.LoadResource(path); }

		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void LoadLevel(int index) { Engine.RequestLevel(Engine.LevelName(index)); }
		public static void LoadLevelAsync(string name) { LoadLevel(name); }
		public static void OpenURL(string url) { Engine.Log.Add("Opened " + url); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add("" + message); }
	}
}
