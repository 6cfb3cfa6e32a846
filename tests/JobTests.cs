/*
 * Plays the scenes from Scenes through the same Tap, Key and Run helpers that Program uses, or
 * through Engine.Press and Engine.Frame directly where a test must look between a press and its
 * release. The tests then check the lines the stubs print, the state of objects, and the static
 * fields of Entity. Each test starts from the Game constructor's reset and usually from Menu or
 * Play. The seed passed there fixes the UnityEngine.Random sequence, so scripted runs repeat
 * exactly; for example, seed 9 ends with a score of 4.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, played through the example's scenes.</summary>
public class JobTests : Game
{
	[Fact]
	public void Splash_HidesTheBannerLogsAndLoadsTheMenuAfterASecond()
	{
		// The banner is marked shown first, so the check below proves that the splash hid it
		// rather than never showing it.
		AdMobPlugin.bannerShown = true;
		Engine.Load("Scene_Splash");
		// Sixty frames make one second, and after them the splash is still the loaded level.
		Program.Run(60);
		Assert.False(AdMobPlugin.bannerShown);
		Assert.Contains("analytics logs screen Scene_Splash", Log());
		Assert.Equal("Scene_Splash", Application.loadedLevelName);
		// The 61st frame brings in the menu. Application.LoadLevel only records the pending level,
		// and Engine.Frame loads it at the end of the frame.
		Program.Run(1);
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenu_ShowsTheMenuAloneWithBannerIdleCatAndParkedPanel()
	{
		Menu();
		Assert.True(Shown("ButtonInitMain"));
		Assert.False(Shown("ButtonInstruction") || Shown("ButtonPlaying") || Shown("Scoring"));
		Assert.True(AdMobPlugin.bannerShown);
		Assert.Contains("analytics logs screen Scene_MainMenu", Log());
		Assert.Contains("sprite Sprite_cat 1 plays clip 1", Log());
		Assert.Contains("Chartboost interstitial asked for at default", Log());
		// The panel stays parked at x 10, where Scenes put it.
		Assert.Equal(10, GameObject.Find("ButtonMoreFreeApps").transform.position.x);
	}

	[Fact]
	public void PlayButton_LowersOnPressAndOpensTheInstructionOnRelease()
	{
		Menu();
		Vector3 button = GameObject.Find("ButtonPlay").transform.position;
		// The press and the frame are run by hand instead of through Tap, so the button's y can be
		// read between press and release: it drops from -0.5 to -0.6.
		Engine.Press(button);
		Engine.Frame();
		Assert.Equal(-0.6f, Y("ButtonPlay"));
		Engine.Release(button);
		// Two frames follow the release, as in Program.Tap, before the panels are checked.
		Program.Run(2);
		Assert.True(Shown("ButtonInstruction"));
		Assert.False(Shown("ButtonInitMain"));
	}

	[Fact]
	public void Instruction_AlternatesHintsAndATapStartsPlay()
	{
		Menu();
		Program.Tap("ButtonPlay");
		// The right hint shows first. After another 60 frames, one second, the hints have swapped.
		Program.Run(1);
		Assert.True(Shown("Sprite_tap right") && !Shown("Sprite_tap left"));
		Program.Run(60);
		Assert.True(Shown("Sprite_tap left") && !Shown("Sprite_tap right"));
		Program.Tap("ButtonInstruction");
		Assert.True(Shown("ButtonPlaying"));
		Assert.False(AdMobPlugin.bannerShown);
		Assert.Equal("0", Text("TextLiveScore"));
	}

	[Fact]
	public void Scrolling_RiverAndShoreRiseAndWrap()
	{
		Menu();
		float river = Y("River"), shore = Y("Shore");
		Program.Run(60);
		// Sixty frames move each layer up by 1.2, which is 1.2 units per second. Three decimal
		// places allow for float drift over 60 additions.
		Assert.Equal(river + 1.2f, Y("River"), 3);
		Assert.Equal(shore + 1.2f, Y("Shore"), 3);
		// After rising past its limit, each layer reappears lower: the shore at exactly -7.5 and
		// the river at -9.
		RunUntil(() => Y("Shore") < 0, 20);
		Assert.Equal(-7.5f, Y("Shore"));
		RunUntil(() => Y("River") < 0, 20);
		Assert.Equal(-9f, Y("River"));
	}

	[Fact]
	public void StonesAndFish_PatternsComeWithPlayRiseFollowAndGo()
	{
		Menu();
		Program.Run(300);
		// Five seconds on the menu spawn no pattern. Patterns start only once play begins.
		Assert.Empty(Patterns());
		Program.Tap("ButtonPlay");
		Program.Tap("ButtonInstruction");
		Script_StoneGenerator first = Assert.Single(Patterns());
		Assert.True(first.transform.position.y < -Scenes.ScreenHalfHeight);
		// Once the first pattern has climbed to y 5, the next frame holds a second one.
		RunUntil(() => first.transform.position.y >= 5, 10);
		Program.Run(1);
		Assert.Equal(2, Patterns().Length);
		// The first pattern then goes away. A destroyed object tests as false through the implicit
		// bool.
		RunUntil(() => !first, 10);
	}

	[Fact]
	public void Jumps_KeyOrTapFacesTheCatAndPlaysTheLanesClip()
	{
		Play();
		Transform cat = GameObject.Find("Sprite_cat 1").transform;
		Program.Key(KeyCode.LeftArrow);
		// An x scale of -1.25 is the cat facing left. From its starting lane, the left key plays
		// anim_l3.
		Assert.Equal(-1.25f, cat.localScale.x);
		Assert.Contains("sound Swoosh", Log());
		Assert.Contains("animation Sprite_cat 1 plays anim_l3", Log());
		// This one-second wait is longer than the 0.5 s that every placeholder clip lasts.
		Program.Run(60);
		// A press with no release is enough here, because the jump is checked on the same frame.
		Engine.Press(GameObject.Find("TapZoneRight").transform.position);
		Engine.Frame();
		Assert.Equal(1.25f, cat.localScale.x);
		Assert.Contains("animation Sprite_cat 1 plays anim_r2", Log());
	}

	[Fact]
	public void CatchingFish_ScoresCountsSoundsAndRemovesTheFish()
	{
		Play();
		int fish = 0;
		// The fish count is recorded on each frame until the first point. It therefore holds the
		// count from the frame before the catch, and one fish fewer is expected after it.
		RunUntil(() => { fish = Entity.scoreTotal > 0 ? fish : Object.FindObjectsOfType<Script_CollisionStar>().Length; return Entity.scoreTotal > 0; }, 10);
		Assert.Equal(1, Entity.scoreTotal);
		Assert.Equal(1, Entity.fishCatched);
		Assert.Contains("sound Meow_Star", Log());
		Assert.Equal(fish - 1, Object.FindObjectsOfType<Script_CollisionStar>().Length);
	}

	[Fact]
	public void HittingAStone_StopsTheRiverBlinksAndShowsDeathAtTheNextWholeSecond()
	{
		// With seed 0, the cat reaches a stone within 10 s.
		Play(0);
		RunUntil(() => Entity.isHitStone, 10);
		Assert.Contains("sound Meow_Hit", Log());
		int second = Entity.timeAtHit;
		float river = Y("River");
		Renderer cat = GameObject.Find("Sprite_cat 1").GetComponent<Renderer>();
		string blinks = "";
		// Each frame before the score panel adds the cat's renderer state to the string. "01"
		// shows that it went off and then came back on.
		RunUntil(() => { if (!Entity.MenuScoreAppear) blinks += cat.enabled ? "1" : "0"; return Entity.MenuScoreAppear; }, 2);
		Assert.Contains("01", blinks);
		// The panel appears exactly at the whole second after the hit: with timeAtHit 3, that is
		// frame 240. Rounding guards against float error in frame/60f.
		Assert.Equal((second + 1) * 60, (int)System.Math.Round(Time.timeSinceLevelLoad * 60));
		Assert.Equal(1, new[] { "Sprite_cat-die 0", "Sprite_cat-die 1", "Sprite_cat-die 2" }.Count(Visible));
		// The river has not moved since the hit, so scrolling stopped.
		Assert.Equal(river, Y("River"));
		Program.Run(1);
		Assert.True(Shown("Scoring"));
	}

	[Fact]
	public void Hunger_SoundsShowsTheMessageCountsDownAndLightsAnIconAFish()
	{
		Play(1);
		RunUntil(() => Entity.isHungry, 20);
		Assert.Contains("sound MeowHungry", Log());
		Assert.True(Visible("Sprite_msgHungry"));
		Assert.Equal("13s", Text("TextLiveHungry"));
		RunUntil(() => Entity.fishCatched == 1, 13);
		Assert.True(Visible("Sprite_fishIcon 1"));
		Assert.False(Visible("Sprite_fishIcon 2"));
	}

	[Fact]
	public void ScorePanel_ShowsTheScoreLaughsAndKeepsTheBest()
	{
		Play(9);
		Die();
		Program.Run(1);
		Assert.True(Shown("Scoring"));
		// Seed 9 ends with a score of 4. The best score is stored as a string under "highscore".
		Assert.Equal("4", Text("TextScoreHasil"));
		Assert.Contains("sound Meow_laugh", Log());
		Assert.Equal("4", PlayerPrefs.GetString("highscore"));
		Assert.Equal("4", Text("TextHighScore"));
	}

	[Fact]
	public void PlayAgain_CountsTheReplayAndReloadsTheMenu()
	{
		Menu(0);
		Replay(1);
		Assert.Equal(1, Entity.deadCounter);
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		Assert.True(Shown("ButtonInitMain"));
		Assert.False(Shown("Scoring") || Entity.MenuScoreAppear);
	}

	[Fact]
	public void Rate_OpensTheStorePage()
	{
		Menu();
		Program.Tap("ButtonRate");
		// Only the store link's prefix is checked, not the app id that follows it.
		Assert.Contains("open URL https://play.google.com/store/apps/details?id=", Log());
	}

	[Fact]
	public void MoreFreeApps_ShowsOnTheSeventhReplayOpensEachBannerAndCloses()
	{
		Menu(0);
		// After six replays the panel is still parked.
		Replay(6);
		Assert.Equal(10, GameObject.Find("ButtonMoreFreeApps").transform.position.x);
		// The seventh replay brings the panel to x 0 and resets the replay counter to 0.
		Replay(1);
		Assert.Equal(0, Entity.deadCounter);
		Assert.Equal(new Vector3(0, 0, -10), GameObject.Find("ButtonMoreFreeApps").transform.position);
		foreach (string banner in new[] { "Sprite_bannerEartDef", "Sprite_bannerMrTom", "Sprite_bannerPingyRush", "Sprite_bannerWeb" })
		{
			// Splitting on the phrase gives one more piece than there are matches. One piece more
			// after a tap means that exactly one URL was opened.
			int pages = Log().Split("open URL").Length;
			Program.Tap(banner);
			Assert.Equal(pages + 1, Log().Split("open URL").Length);
		}
		Program.Tap("Sprite_4-close");
		Assert.Equal(10, GameObject.Find("ButtonMoreFreeApps").transform.position.x);
	}

	[Fact]
	public void BackKey_ClosesAnOpenPanelElseQuits()
	{
		Menu(0);
		// Seven replays leave the free-apps panel open. In these stubs Chartboost never claims the
		// back key, so Escape reaches the game.
		Replay(7);
		// The first Escape only closes the open panel. The second quits.
		Program.Key(KeyCode.Escape);
		Assert.Equal(10, GameObject.Find("ButtonMoreFreeApps").transform.position.x);
		Assert.False(Engine.quit);
		Program.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
		Assert.Contains("application quits", Log());
	}

	[Fact]
	public void FacebookStart_InitialisesAndLogsTheResult()
	{
		Engine.Load("Scene_Splash");
		Program.Run(1);
		Assert.Contains("Facebook SDK starts", Log());
		Assert.Contains("FB.Init completed: Is user logged in? False", Log());
	}

	[Fact]
	public void ShareScore_LogsInFirstThenPostsTheScoreAndKeepsTheResponse()
	{
		Play(0);
		Die();
		Script_ShareFeedFB share = Object.FindObjectsOfType<Script_ShareFeedFB>()[0];
		// The response is a private field, so it is read through reflection.
		FieldInfo response = typeof(Script_ShareFeedFB).GetField("lastResponse", BindingFlags.Instance | BindingFlags.NonPublic);
		// While logged out, a tap only logs in and stores the login message, and nothing is
		// posted. The second tap posts.
		Program.Tap("ButtonShareFB");
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("Login was successful!", response.GetValue(share));
		Assert.DoesNotContain("Facebook post", Log());
		Program.Tap("ButtonShareFB");
		Assert.Matches("Facebook post \\d+: My Score: 0. Oh no. Zero\\?\\?", Log());
		// The stub answers each post with its running number, so the kept response ends in digits.
		Assert.Matches("^Success Response:\n\\d+$", (string)response.GetValue(share));
	}
}
