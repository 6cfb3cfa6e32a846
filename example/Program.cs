/*
 * Runs the game from the console. It registers the scene builders, loads the splash, runs one
 * frame and prints a one-line summary of the screen. After that, each typed line becomes input
 * that lasts one frame, followed by a few frames. Tap presses at the world point of the named
 * object's collider centre, and only if that point lies inside the camera's bounds from Scenes.
 * Screen builds its summary only from objects that GameObject.Find or FindObjectsOfType can reach,
 * so anything under an inactive parent counts as absent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads Scene_Splash, then reads typed commands (tap NAME, key KEY,
/// wait SECONDS) until the input or the app ends, and after each prints what the screen shows.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("Scene_Splash");
		Engine.Frame();
		Console.WriteLine(Screen());
		string line;
		// The loop ends when a script calls Application.Quit, which sets Engine.quit, or when
		// standard input reaches its end and ReadLine gives null.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Splitting into at most two parts keeps names that contain spaces whole: "tap
			// Sprite_tap left" gives "tap" and "Sprite_tap left".
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			// For a bad key name or an unparsable number, the test fails and control falls through
			// to the help branch below.
			if (words[0] == "tap") Tap(argument);
			else if (words[0] == "key" && Enum.TryParse(argument, out KeyCode key)) Key(key);
			else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Run((int)(seconds * 60));
			else
			{
				// An empty line prints nothing, and an unknown command prints the help text. Both
				// skip the screen summary, because continue jumps past it.
				if (words[0] != "") Console.WriteLine("commands: tap NAME, key LeftArrow|RightArrow|Escape, wait SECONDS");
				continue;
			}
			Console.WriteLine(Screen());
		}
	}

	/// <summary>
	/// At 60 frames a second, "wait 1.5" arrives here as 90 frames. The int cast truncates, so
	/// "wait 0.01" runs no frame at all. The loop stops early once the app quits.
	/// </summary>
	public static void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
	}

	/// <summary>A press and a release of the key, each lasting one frame.</summary>
	public static void Key(KeyCode key)
	{
		Engine.KeyDown(key);
		Run(1);
		// The release comes a frame after the press because Engine.Frame clears all input at the
		// end of each frame. A press and a release queued together would be seen in the same
		// frame.
		Engine.KeyUp(key);
		Run(1);
	}

	/// <summary>A press and a release at the centre of the named object, where the screen shows it.</summary>
	public static void Tap(string name)
	{
		GameObject o = GameObject.Find(name);
		BoxCollider box = o ? o.GetComponent<BoxCollider>() : null;
		// The point is the object's world position plus its collider's centre offset. An object
		// without a BoxCollider is tapped at its transform position.
		Vector3 p = o ? o.transform.position + (box ? box.center : new Vector3()) : new Vector3();
		// A missing object and an object outside x -1.6..1.6 or y -2.4..2.4 are both reported the
		// same way. The free-apps banners parked at x 10 fail here until the panel moves.
		if (!o || Math.Abs(p.x) > Scenes.ScreenHalfWidth || Math.Abs(p.y) > Scenes.ScreenHalfHeight)
		{
			Console.WriteLine(name + " is not on the screen");
			return;
		}
		Engine.Press(p);
		Run(1);
		Engine.Release(p);
		// After the release, two frames run before the caller prints or checks the screen.
		Run(2);
	}

	public static string Screen()
	{
		List<string> parts = new List<string> { "t=" + Time.timeSinceLevelLoad.ToString("0.00", CultureInfo.InvariantCulture) + " " + Application.loadedLevelName };
		string[] groups = { "ButtonInitMain", "ButtonInstruction", "ButtonPlaying", "Scoring" };
		// Find skips objects whose parent chain holds an inactive object, so this lists only the
		// groups currently active.
		if (groups.Any(g => GameObject.Find(g))) parts.Add("shows " + string.Join(", ", groups.Where(g => GameObject.Find(g))));
		GameObject freeApps = GameObject.Find("ButtonMoreFreeApps");
		// The panel counts as open only when its x is exactly 0. Scenes parks it at x 10.
		if (freeApps && freeApps.transform.position.x == 0) parts.Add("free-apps panel open");
		string[] sprites = { "Sprite_tap left", "Sprite_tap right", "Sprite_cat 1", "Sprite_cat-die 0", "Sprite_cat-die 1", "Sprite_cat-die 2", "Sprite_msgHungry", "Sprite_msgHurry" };
		string shown = string.Join(", ", sprites.Where(Shows));
		if (shown != "") parts.Add(shown);
		int icons = Enumerable.Range(1, 5).Count(i => Shows("Sprite_fishIcon " + i));
		if (icons > 0) parts.Add(icons + " fish icons lit");
		foreach (string label in new[] { "TextLiveScore", "TextLiveHungry", "TextScoreHasil", "TextHighScore" })
		{
			GameObject o = GameObject.Find(label);
			// A label is left out when its text is empty or when its x scale is 0.
			if (o && o.GetComponent<TextMesh>().text != "" && o.transform.localScale.x != 0) parts.Add(label + " \"" + o.GetComponent<TextMesh>().text + "\"");
		}
		int fish = OnScreen<Script_CollisionStar>(), stones = OnScreen<Script_Collision>();
		if (fish + stones > 0) parts.Add(fish + " fish and " + stones + " stones on screen");
		GameObject river = GameObject.Find("River"), shore = GameObject.Find("Shore");
		// Shore is read without a null check. MainMenu builds River and Shore together, and Splash
		// builds neither.
		if (river) parts.Add("river y " + river.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture) + ", shore y " + shore.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture));
		return string.Join(" | ", parts);
	}

	static bool Shows(string sprite)
	{
		GameObject o = GameObject.Find(sprite);
		return o && o.GetComponent<Renderer>().enabled;
	}

	static int OnScreen<T>() where T : Component
	{
		// Only the y coordinate decides what counts as on screen. Objects to the side are still
		// counted, and so are clones that are active but not yet risen past y -2.4.
		return UnityEngine.Object.FindObjectsOfType<T>().Count(o => Math.Abs(o.transform.position.y) <= Scenes.ScreenHalfHeight);
	}
}
