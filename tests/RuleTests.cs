/*
 * Plays the game through the Game harness and checks its rules against the log, on-screen texts,
 * saved prefs and the static fields of Entity. Each test starts with Play, Play(seed) or Menu,
 * drives input with Program.Tap, Program.Key and Program.Run frame counts, and reads results back
 * through Log, Text and Shown. Seeded runs give fixed scores, so the asserts can name exact
 * values. Clearing the output builder first limits Log to what follows.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class RuleTests : Game
{
	[Fact]
	public void Jumps_EachLaneHasItsClipTheEdgeNoneAndAPlayingClipIsSwappedNotRestarted()
	{
		Play();
		GameObject cat = GameObject.Find("Sprite_cat 1");
		var lanes = new (KeyCode key, string zone, float x, string clip)[] {
			(KeyCode.LeftArrow, "TapZoneLeft", 1.26f, "anim_l1"), (KeyCode.LeftArrow, "TapZoneLeft", 0.63f, "anim_l2"),
			(KeyCode.LeftArrow, "TapZoneLeft", 0, "anim_l3"), (KeyCode.LeftArrow, "TapZoneLeft", -0.63f, "anim_l4"),
			(KeyCode.LeftArrow, "TapZoneLeft", -1.26f, null),
			(KeyCode.RightArrow, "TapZoneRight", -1.26f, "anim_r4"), (KeyCode.RightArrow, "TapZoneRight", -0.63f, "anim_r3"),
			(KeyCode.RightArrow, "TapZoneRight", 0, "anim_r2"), (KeyCode.RightArrow, "TapZoneRight", 0.63f, "anim_r1"),
			(KeyCode.RightArrow, "TapZoneRight", 1.26f, null) };
		// Each lane gets a tap and a key before each of two 40-frame runs, and the assert expects
		// exactly two plays, so a tap and a key given together count as one jump. At x 1.26 going
		// left, or -1.26 going right, no clip plays.
		foreach (var lane in lanes)
		{
			cat.transform.position = new Vector3(lane.x, 1.2f, 0);
			output.GetStringBuilder().Clear();
			Program.Tap(lane.zone);
			Program.Key(lane.key);
			Program.Run(40);
			Program.Key(lane.key);
			Program.Tap(lane.zone);
			Program.Run(40);
			var played = Regex.Matches(Log(), "Sprite_cat 1 plays (anim_\\w+)").Select(m => m.Groups[1].Value);
			Assert.Equal(lane.clip == null ? new string[0] : new[] { lane.clip, lane.clip }, played);
		}

		cat.transform.position = new Vector3(0, 1.2f, 0);
		output.GetStringBuilder().Clear();
		Program.Key(KeyCode.LeftArrow);
		Program.Key(KeyCode.RightArrow);
		Assert.Equal("anim_r2", cat.GetComponent<Animation>().clip.name);
		// Split returns two parts only when the text occurs once, so the second key adds no
		// Swoosh; with no play logged, anim_r2 was set on the clip without a restart.
		Assert.Equal(2, Log().Split("sound Swoosh").Length);
		Assert.DoesNotContain("plays anim_r2", Log());
	}

	[Fact]
	public void Hunger_CountsDownEndsWithFiveFishAndKillsOnTimeOut()
	{
		Play(1);
		RunUntil(() => Entity.isHungry, 20);
		Program.Run(60);
		Assert.Equal("12s", Text("TextLiveHungry"));
		RunUntil(() => Entity.fishCatched == 5, 12);
		Assert.Equal("", Text("TextLiveHungry"));
		RunUntil(() => !Entity.isHungry, 12);
		Assert.False(Entity.isHitStone);

		// With seed 110, fewer than five fish are caught before the countdown ends, which sets
		// isHitStone, logs Meow_Hit and shows Scoring within two more units of RunUntil.
		Play(110);
		RunUntil(() => Entity.isHungry, 40);
		RunUntil(() => !Entity.isHungry, 14);
		Assert.True(Entity.fishCatched < 5);
		Assert.True(Entity.isHitStone);
		Assert.Contains("sound Meow_Hit", Log());
		RunUntil(() => Shown("Scoring"), 2);
	}

	[Fact]
	public void HighScore_KeyMadeFirstThenReplacedWhenLowerAndKeptWhenHigher()
	{
		Play(9);
		Die();
		// Right after Die, the key holds 0 and the label is empty; one more frame stores and shows
		// the run's score of 4.
		Assert.Equal("0", PlayerPrefs.GetString("highscore"));
		Assert.Equal("", Text("TextHighScore"));
		Program.Run(1);
		Assert.Equal("4", PlayerPrefs.GetString("highscore"));
		Assert.Equal("4", Text("TextHighScore"));
		// A stored 30, higher than the run's 4, is kept.
		PlayerPrefs.SetString("highscore", "30");
		Program.Run(1);
		Assert.Equal("30", PlayerPrefs.GetString("highscore"));
		Assert.Equal("30", Text("TextHighScore"));
	}

	[Fact]
	public void Share_MessageFollowsTheScoresTier()
	{
		FB.IsLoggedIn = true;
		foreach (var (seed, message) in new[] { (9, "My Score: 4. Not Bad."), (3, "My Score: 12. Great!!"), (1, "My Score: 24. Awesome!!") })
		{
			Play(seed);
			Die();
			Program.Tap("ButtonShareFB");
			Assert.Contains(message + " How about your score?", Log());
		}
	}

	[Fact]
	public void FishAndStones_CountOnlyInPlayNotOnTheInstructionScreen()
	{
		Menu();
		Program.Tap("ButtonPlay");
		// Stone prefabs 0 and 3 are placed at x 0, y 1.2 and y 2.7; after two frames nothing is
		// scored, caught or hit, because play has not started.
		GameObject[] prefabs = Object.FindObjectsOfType<Script_StoneController>()[0].stone;
		((GameObject)Object.Instantiate(prefabs[0])).transform.position = new Vector3(0, 1.2f, 0);
		((GameObject)Object.Instantiate(prefabs[3])).transform.position = new Vector3(0, 2.7f, 0);
		Program.Run(2);
		Assert.Equal(0, Entity.scoreTotal);
		Assert.Equal(0, Entity.fishCatched);
		Assert.False(Entity.isHitStone);
		Assert.Equal(12, Object.FindObjectsOfType<Script_CollisionStar>().Length);
	}
}
