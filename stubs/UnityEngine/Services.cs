// Stand-in for the Unity engine's services (no engine or device here): time, random numbers, screen,
// input fed by Host, immediate-mode GUI calls kept per frame, stored preferences, log and application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Frames of 1/30 s.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 1 / 30f; } }
		public static float timeScale = 1;
	}

	/// <summary>One seeded generator, so runs repeat.</summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random(1);
		/// <summary>An int from min up to, but not including, max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Screen
	{
		public static int width { get { return 768; } }
		public static int height { get { return 1024; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// One pointer, reported both as a touch and as mouse button 0; screen positions have y from the bottom.
	/// </summary>
	public static class Input
	{
		internal static bool touching;
		internal static TouchPhase phase;
		internal static Vector2 pointer;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int index) { return new Touch { position = pointer, phase = phase }; }
		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touching && phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touching && phase == TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>Keeps each frame's calls for the host; a button is true in the frame the pointer is released inside it.</summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		internal static readonly List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + (image == null ? "(none)" : image.name) + " " + position);
		}
		public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\" " + position); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button \"" + text + "\" " + position);
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.pointer.x, Screen.height - Input.pointer.y));
		}
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			drawn.Add("window " + id + " " + clientRect);
			func(id);
			return clientRect;
		}
	}

	/// <summary>Kept in a file, so values carry over to the next start.</summary>
	public static class PlayerPrefs
	{
		internal static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}
		internal static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			if (Host.echo) Console.WriteLine(line);
		}
	}

	public enum FullScreenMovieControlMode { Hidden }
	public enum FullScreenMovieScalingMode { None }

	public static class Handheld
	{
		/// <summary>There is no device here: prints the movie's name.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Movie: " + path);
			return true;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.nextScene = name; }
	}
}
