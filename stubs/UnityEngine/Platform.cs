// Plain stand-in for the Unity engine (input, time, screen, application, log, immediate GUI), written from the scripts' calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	/// <summary>
	/// The host sets what the player does; a key press and a button release last one frame.
	/// </summary>
	public static class Input
	{
		static readonly HashSet<int> held = new HashSet<int>(), released = new HashSet<int>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get; set; }

		public static bool GetMouseButton(int button) { return held.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return released.Contains(button); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

		public static void SetMouseButton(int button, bool down)
		{
			if (down) held.Add(button);
			else if (held.Remove(button)) released.Add(button);
		}

		public static void PressKey(KeyCode key) { pressed.Add(key); }

		internal static void EndFrame() { released.Clear(); pressed.Clear(); }

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			mousePosition = Vector3.zero;
			touchCount = 0;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public class AsyncOperation { }

	/// <summary>
	/// Each call records what was asked; nothing quits, opens or loads.
	/// </summary>
	public static class Application
	{
		public static bool QuitAsked { get; private set; }
		public static List<string> OpenedURLs { get; } = new List<string>();
		public static int LevelAsked { get; private set; } = -1;

		public static void Quit() { QuitAsked = true; }
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		public static AsyncOperation LoadLevelAsync(int index) { LevelAsked = index; return new AsyncOperation(); }

		internal static void Reset()
		{
			QuitAsked = false;
			OpenedURLs.Clear();
			LevelAsked = -1;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class GUI
	{
		internal static readonly HashSet<string> pressed = new HashSet<string>();

		// True in the OnGUI of the frame in which the host pressed the button with that text.
		public static bool Button(Rect position, string text) { return pressed.Contains(text); }

		public static void Press(string text) { pressed.Add(text); }
	}
}
