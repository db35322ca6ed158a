// Plays the engine's part for the main menu: it sets the menu up as the scene would, then runs
// one frame (Update, then OnGUI) a command typed on standard input, and prints what it drew.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
	// Makes the menu, fills what the scene sets in the inspector, calls Awake and Start, and runs a first frame.
	public static MainMenuScript Setup()
	{
		var menu = new MainMenuScript();
		foreach (var field in typeof(MainMenuScript).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(GUIStyle))
				field.SetValue(menu, new GUIStyle { normal = { background = new Texture2D { name = field.Name } } });
			else if (typeof(Texture).IsAssignableFrom(field.FieldType))
				field.SetValue(menu, new Texture2D { name = field.Name });
		}
		menu.BgMusic = new GameObject();
		menu.btnclickSound = new AudioClip();
		menu.Invoke("Awake", 0);
		menu.Invoke("Start", 0);
		Step(menu, "wait 0");
		return menu;
	}

	// Runs one frame on a command: escape, click X Y, touch X Y or wait SECONDS. Points are typed
	// as the screen shows them (y from the top); a touch reaches the script with y from the bottom.
	public static void Step(MainMenuScript menu, string command)
	{
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words.FirstOrDefault())
		{
			case "escape": Input.keyDown = KeyCode.Escape; break;
			case "click": GUI.click = new Vector2(Number(1), Number(2)); break;
			case "touch": Input.touches = new[] { new Touch { position = new Vector2(Number(1), Screen.height - Number(2)), phase = TouchPhase.Began } }; break;
			case "wait": Time.realtimeSinceStartup += Number(1); break;
			default: Console.WriteLine("commands: escape, click X Y, touch X Y, wait SECONDS"); return;
		}
		GUI.drawn.Clear();
		menu.Invoke("Update", 0);
		menu.Invoke("OnGUI", 0);
		Input.keyDown = null;
		Input.touches = new Touch[0];
		GUI.click = null;
	}

	static void Print(MainMenuScript menu)
	{
		foreach (var drawn in GUI.drawn)
			Console.WriteLine($"  {drawn.kind} {drawn.name} {drawn.rect}");
		Console.WriteLine($"  volume {AudioListener.volume}, music {(menu.BgMusic.audio.isPlaying ? "playing" : "paused")}");
	}

	static void Main()
	{
		var menu = Setup();
		Print(menu);
		string line;
		while (!Application.quitted && Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
		{
			Step(menu, line);
			Print(menu);
		}
		if (Application.loadedLevelName != null)
			Console.WriteLine("level loaded: " + Application.loadedLevelName);
	}
}
