// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that
// MainMenuScript calls. What the engine would feed the script (screen, clock, keys, touches,
// a click) sits in plain fields that the example sets; drawing is recorded, not rendered, and
// each call that leaves the program prints one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public AudioSource audio = new AudioSource();

		public void Invoke(string methodName, float time)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}

	public class GameObject
	{
		public AudioSource audio = new AudioSource();
	}

	public class AudioSource
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("click sound"); }
	}

	public class AudioClip { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture
	{
		public string name;
	}

	public class Texture2D : Texture { }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI
	{
		// The click of this OnGUI pass, in GUI coordinates (y from the top), and what the pass drew.
		public static Vector2? click;
		public static List<(string kind, string name, Rect rect)> drawn = new List<(string kind, string name, Rect rect)>();

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(("texture", image.name, position));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			DrawTexture(position, image);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add(("button", style.normal.background?.name, position));
			return click.HasValue && position.Contains(click.Value);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float timeScale = 1, realtimeSinceStartup;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		// Unity's convention: y counts from the bottom of the screen.
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static KeyCode? keyDown;
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	// Keeps its values in a file, as key=value lines, so they survive a restart.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		// Finds a file of that name in the Resources folder beside the program, or returns null.
		public static T Load<T>(string path) where T : Texture, new()
		{
			return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0 ? new T { name = path } : null;
		}
	}

	// A level load that takes one second of the clock; progress rises from 0 to 1 over it.
	public class AsyncOperation
	{
		public string level;
		public float start;
		public float progress { get { return Math.Min(1f, Time.realtimeSinceStartup - start); } }
	}

	public static class Application
	{
		public static AsyncOperation loading;
		public static bool quitted;

		// The level that a finished load brought in, or null.
		public static string loadedLevelName { get { return loading != null && loading.progress >= 1 ? loading.level : null; } }

		public static AsyncOperation LoadLevelAsync(string level)
		{
			return loading = new AsyncOperation { level = level, start = Time.realtimeSinceStartup };
		}

		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }

		public static void Quit()
		{
			quitted = true;
			Console.WriteLine("quit");
		}
	}
}
