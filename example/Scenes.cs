/*
 * Builds each scene's objects in code and registers one builder per level name, so Engine.Load can
 * rebuild a scene from nothing after it has killed every object. Splash holds only a camera and
 * the start-up behaviours. MainMenu lays out the scrolling river and shore, the cat and its death
 * sprites, and the four panel groups. It also builds four inactive fish-and-stone patterns that
 * are handed to Script_StoneController. The helpers Make, Sprite, Button and Box place objects by
 * local position under a parent and attach a renderer, a collider and a behaviour.
 */
using UnityEngine;

/// <summary>
/// Builds in code the objects of the two scenes that the scripts of src/ look up or are handed,
/// with blank placeholders for the missing art and sound. The camera sees x -1.6..1.6 and
/// y -2.4..2.4; the cat rides lane x 0 of the five at -1.26, -0.63, 0, 0.63 and 1.26.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program uses these to decide whether a tap point or an object is on the screen, and the
	/// full-screen colliders below are sized from them.
	/// </summary>
	public const float ScreenHalfWidth = 1.6f, ScreenHalfHeight = 2.4f;

	public static void Register()
	{
		// The names must match the strings given to Engine.Load and Application.LoadLevel.
		// Engine.Load throws a KeyNotFoundException for a name that was never registered.
		Engine.Register("Scene_Splash", Splash);
		Engine.Register("Scene_MainMenu", MainMenu);
	}

	static void Splash()
	{
		// Each builder adds its own camera because Engine.Load destroys every object from the
		// previous level, including the old camera.
		Make("Main Camera", null, 0, 0, -20).AddComponent<Camera>();
		Make("Splash", null, 0, 0, 0).AddComponent<Script_Splash>();
		Make("GoogleAnalytics", null, 0, 0, 0).AddComponent<GoogleAnalytics>();
		Make("InitFB", null, 0, 0, 0).AddComponent<Script_InitFB>();
	}

	static void MainMenu()
	{
		Make("Main Camera", null, 0, 0, -20).AddComponent<Camera>();
		Make("GoogleAnalytics", null, 0, 0, 0).AddComponent<GoogleAnalytics>();
		foreach (string sound in new[] { "Meow_laugh", "Meow_Hit", "MeowHungry", "Swoosh", "Meow_Star" })
			Make(sound, null, 0, 0, 0).AddComponent<AudioSource>().clip = new AudioClip { name = sound };
		Make("River", null, 0, 0, 5).AddComponent<Script_TranslateRiver>();
		Make("Shore", null, 0, 0, 4).AddComponent<Script_TranslateShore>();

		Uni2DSprite cat = Sprite("Sprite_cat 1", null, 0, 1.2f, 0);
		cat.gameObject.AddComponent<Animation>();
		Box(cat.gameObject, 0.4f, 0.4f, 1);
		// The three death sprites sit on the cat's position and start hidden. Only their renderer
		// flags change later.
		for (int i = 0; i < 3; i++) Sprite("Sprite_cat-die " + i, null, 0, 1.2f, 0).renderer.enabled = false;

		Script_ButtonInitMain main = Make("Main", null, 0, 0, 0).AddComponent<Script_ButtonInitMain>();
		main.msgHurry = Sprite("Sprite_msgHurry", null, 0, 0.5f, -1);
		main.msgHungry = Sprite("Sprite_msgHungry", null, 0, 0.5f, -1);
		// The chained assignment hides both messages. Each one sits at z -1, in front of the cat.
		main.msgHurry.renderer.enabled = main.msgHungry.renderer.enabled = false;
		main.msgHungry.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "anim_hungry" };
		main.fishCatchedIcon = new Uni2DSprite[5];
		for (int i = 0; i < 5; i++)
		{
			// The icons step 0.3 to the right from -1.2, giving x -1.2, -0.9, -0.6, -0.3 and 0,
			// along y 2.1 near the top edge at 2.4.
			main.fishCatchedIcon[i] = Sprite("Sprite_fishIcon " + (i + 1), null, -1.2f + 0.3f * i, 2.1f, -1);
			main.fishCatchedIcon[i].renderer.enabled = false;
		}

		GameObject menu = Make("ButtonInitMain", null, 0, 0, 0);
		// Physics.Raycast picks the hit collider with the lowest z. Buttons at z -6.5 therefore
		// win over the cat and patterns at z 0, but lose to the instruction's z -7 box whenever
		// both are active.
		Button<Script_ButtonPlay>("ButtonPlay", menu, 0, -0.5f, -6.5f);
		Button<Script_ButtonRate>("ButtonRate", menu, 0, -1.75f, -6.5f);

		GameObject instruction = Make("ButtonInstruction", null, 0, 0, -7);
		instruction.AddComponent<Script_ButtonInstruction>();
		// This box is 3.2 by 4.8, the whole camera view, so a tap anywhere hits the instruction
		// while it is shown.
		Box(instruction, 2 * ScreenHalfWidth, 2 * ScreenHalfHeight, 0.1f);
		Sprite("Sprite_tap left", instruction, -0.8f, -1, 0);
		Sprite("Sprite_tap right", instruction, 0.8f, -1, 0);
		Sprite("Sprite_cat shadowL", instruction, -0.63f, 1.2f, 0);
		Sprite("Sprite_cat shadowR", instruction, 0.63f, 1.2f, 0);

		GameObject playing = Make("ButtonPlaying", null, 0, 0, 0);
		playing.AddComponent<Script_ButtonPlaying>();
		Make("TextLiveScore", playing, 0, 2.1f, -1).AddComponent<TextMesh>();
		Make("TextLiveHungry", playing, 0, 1.8f, -1).AddComponent<TextMesh>();
		Script_TapLeft left = Make("TapZoneLeft", playing, -0.8f, 0, -5).AddComponent<Script_TapLeft>();
		// Each zone is half the screen wide and centred at x -0.8 or 0.8. The left zone spans x
		// -1.6..0 and the right one spans 0..1.6, so every tap on the screen falls in one of them.
		Box(left.gameObject, ScreenHalfWidth, 2 * ScreenHalfHeight, 0.1f);
		left.anim_l1 = Clip("anim_l1"); left.anim_l2 = Clip("anim_l2"); left.anim_l3 = Clip("anim_l3"); left.anim_l4 = Clip("anim_l4");
		Script_TapRight right = Make("TapZoneRight", playing, 0.8f, 0, -5).AddComponent<Script_TapRight>();
		Box(right.gameObject, ScreenHalfWidth, 2 * ScreenHalfHeight, 0.1f);
		right.anim_r1 = Clip("anim_r1"); right.anim_r2 = Clip("anim_r2"); right.anim_r3 = Clip("anim_r3"); right.anim_r4 = Clip("anim_r4");

		GameObject scoring = Make("Scoring", null, 0, 0, 0);
		Make("TextScoreHasil", scoring, 0, 0.6f, -8).AddComponent<TextMesh>();
		Make("TextHighScore", scoring, 0, 0, -8).AddComponent<TextMesh>();
		Button<Script_ButtonPlayScore>("ButtonPlayScore", scoring, -0.7107463f, -1.5f, -8);
		Button<Script_ShareFeedFB>("ButtonShareFB", scoring, 0.7448816f, -1.5f, -8);

		// Placed at x 10, the panel is off screen. Program.Tap refuses its banners and
		// Program.Screen reports it closed until it moves to x 0.
		GameObject freeApps = Make("ButtonMoreFreeApps", null, 10, 0, -10);
		string[] banners = { "Sprite_bannerEartDef", "Sprite_bannerMrTom", "Sprite_bannerPingyRush", "Sprite_bannerWeb" };
		// The banners stack down by 0.7 from y 1.2, giving y 1.2, 0.5, -0.2 and -0.9.
		for (int i = 0; i < banners.Length; i++) Button<Script_ButtonMoreFreeApps>(banners[i], freeApps, 0, 1.2f - 0.7f * i, 0);
		Button<Script_ButtonMoreFreeApps>("Sprite_4-close", freeApps, 1.2f, 2, 0);

		// The prefabs stand under an inactive holder, so that they neither run nor are found.
		GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
		// Object.Instantiate sets its clones active and puts them at the root, so copies of these
		// patterns run while the originals stay idle.
		prefabs.SetActive(false);
		Script_StoneController controller = Make("StoneController", null, 0, 0, 0).AddComponent<Script_StoneController>();
		controller.stone = new[] {
			Pattern("Pattern_fishes", prefabs, new[] { -1.26f, 1.26f }, new[] { 0f }),
			Pattern("Pattern_fishes2", prefabs, new[] { -0.63f, 0.63f }, new[] { 0f }),
			Pattern("Pattern_fishes3", prefabs, new[] { 1.26f }, new[] { 0f, -1.26f }),
			Pattern("Pattern_stone", prefabs, new[] { 0f }, new[] { -0.63f, 0.63f }),
		};
	}

	/// <summary>A pattern that starts below the screen: a stone at y -1.5 in each stone lane and
	/// fish at y 0, -1, -2 and -3 in each fish lane, under its root.</summary>
	static GameObject Pattern(string name, GameObject holder, float[] stoneLanes, float[] fishLanes)
	{
		// The root sits at y -4, below the screen's bottom edge of -2.4. A child's world y is -4
		// plus its local y, so the stone lands at -5.5 and the fish at -4 down to -7.
		GameObject root = Make(name, holder, 0, -4, 0);
		root.AddComponent<Script_StoneGenerator>();
		foreach (float x in stoneLanes) Box(Make("Stone", root, x, -1.5f, 0), 0.4f, 0.4f, 1).gameObject.AddComponent<Script_Collision>();
		foreach (float x in fishLanes)
			for (int y = 0; y > -4; y--) Box(Make("Fish", root, x, y, 0), 0.4f, 0.4f, 1).gameObject.AddComponent<Script_CollisionStar>();
		return root;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		// With no parent, the object sits at the root, where localPosition is also its world
		// position.
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static Uni2DSprite Sprite(string name, GameObject parent, float x, float y, float z)
	{
		GameObject o = Make(name, parent, x, y, z);
		// The Renderer supplies the enabled flag that the scripts toggle, and Program.Shows reads
		// it to decide whether a sprite shows.
		o.AddComponent<Renderer>();
		return o.AddComponent<Uni2DSprite>();
	}

	/// <summary>
	/// Every button gets the same 0.6 by 0.4 box, 0.1 deep, centred on its position. The new()
	/// constraint is there because AddComponent requires it.
	/// </summary>
	static void Button<T>(string name, GameObject parent, float x, float y, float z) where T : MonoBehaviour, new()
	{
		Box(Make(name, parent, x, y, z), 0.6f, 0.4f, 0.1f).gameObject.AddComponent<T>();
	}

	static BoxCollider Box(GameObject o, float width, float height, float depth)
	{
		BoxCollider box = o.AddComponent<BoxCollider>();
		// Box leaves center at zero, so the box is centred on the object's position. Tapping that
		// position always lands inside the box.
		box.size = new Vector3(width, height, depth);
		return box;
	}

	static AnimationClip Clip(string name) { return new AnimationClip { name = name }; }
}
