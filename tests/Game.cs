using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a new run: the example's scene builders, Entity's unreset flags as a new
/// run has them, no stored high score, logged out, and what the game prints caught.
/// </summary>
public abstract class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		FB.IsLoggedIn = false;
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>Loads the menu as a new run: Entity's unreset flags cleared, Random seeded.</summary>
	protected static void Menu(int seed = 1)
	{
		Entity.isHungry = false;
		Entity.fishCatched = 0;
		Entity.deadCounter = 0;
		UnityEngine.Random.seed = seed;
		Engine.Load("Scene_MainMenu");
		Program.Run(2);
	}

	protected static void Play(int seed = 1)
	{
		Menu(seed);
		Program.Tap("ButtonPlay");
		Program.Tap("ButtonInstruction");
	}

	/// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
	protected static void RunUntil(Func<bool> condition, float seconds = 300)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) Engine.Frame();
		Assert.True(condition());
	}

	/// <summary>Runs until the cat dies and the score panel shows.</summary>
	protected static void Die()
	{
		RunUntil(() => Entity.MenuScoreAppear);
		Program.Run(1);
	}

	/// <summary>From the menu or play, plays on until the cat dies and replays, the given times.</summary>
	protected static void Replay(int times)
	{
		for (int i = 0; i < times; i++)
		{
			if (Shown("ButtonPlay"))
			{
				Program.Tap("ButtonPlay");
				Program.Tap("ButtonInstruction");
			}
			Die();
			Program.Tap("ButtonPlayScore");
		}
	}

	protected string Log() { return output.ToString(); }
	protected static bool Shown(string name) { return GameObject.Find(name); }
	protected static bool Visible(string name) { return GameObject.Find(name).GetComponent<Renderer>().enabled; }
	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	protected static float Y(string name) { return GameObject.Find(name).transform.position.y; }
	protected static Script_StoneGenerator[] Patterns() { return UnityEngine.Object.FindObjectsOfType<Script_StoneGenerator>(); }
}
