/*
 * Runs the main menu scene and the gameplay rules layered on it, driven by static flags on Entity
 * that the button scripts set when tapped. Start resets most flags, caches scene objects by name,
 * shows the menu and places the more-apps panel. Each frame Update moves from menu to instruction
 * screen to play as the flags change. During play it runs the hungry event: a random trigger, a
 * 13-second countdown to catch five fish, and a forced stone hit if time runs out. Once the score
 * menu flag is set it shows the final score and keeps the stored high score.
 */
using UnityEngine;

/// <summary>
/// Shared game state held in static fields that every button script reads and writes; the values
/// survive scene reloads, so Start resets most of them, while deadCounter, isHungry, fishCatched
/// and speedTrnslate carry over.
/// </summary>
public class Entity
{
	public static bool MenuAppear = false;
	public static bool InstructionAppear = false;
	public static bool PlayTouch = false;
	public static bool TapTouch = false;
	public static bool beginPlay = false;
	public static bool initInstructionComponent = false;
	public static float speedTrnslate = 0.02f;
	public static bool isHitStone = false;
	public static int timeAtHit = 0;
	public static bool MenuScoreAppear = false;
	public static int scoreTotal = 0;
	public static bool isHungry = false;
	public static int fishCatched = 0;
	public static int deadCounter = 0;
}

public class Script_ButtonInitMain : MonoBehaviour
{
	/// <summary>
	/// Written by the instruction tap with the whole-second level time at which play begins.
	/// </summary>
	public static int timeAtPlay;
	GameObject btnInitMain;
	GameObject btnInstruction;
	GameObject btnPlaying;
	GameObject btnScoring;
	GameObject btnFreeApps;
	Uni2DSprite cat;
	TextMesh textLiveScore;
	TextMesh textLiveHungry;
	TextMesh textScoreHasil;
	TextMesh textHighScore;
	public Uni2DSprite msgHurry;
	public Uni2DSprite msgHungry;
	public Uni2DSprite[] fishCatchedIcon;
	AudioSource catLaughAudio;
	AudioSource meowHitAudio;
	AudioSource meowHungry;
	bool isLaugh;
	/// <summary>
	/// Length in seconds of the hungry countdown, counted from timeFirstHungry.
	/// </summary>
	private int timeForHungry=13;
	private int randomHungry;
	/// <summary>
	/// Redrawn only during seconds that are multiples of 5, and otherwise keeps its last drawn
	/// value.
	/// </summary>
	private int randomNumber;
	private int timeFirstHungry;
	/// <summary>
	/// The non-hungry branch sets this to true and the hungry branch sets it back to false, so each
	/// hungry event starts its animation and message only once.
	/// </summary>
	public static bool isAnimHungry;
	
	void Start ()
	{
			AdMobPlugin.ShowBannerView();
			if (GoogleAnalytics.instance){ GoogleAnalytics.instance.LogScreen(Application.loadedLevelName); }
		
			Entity.MenuAppear			= false;
			Entity.InstructionAppear	= false;
			Entity.PlayTouch			= false;
			Entity.TapTouch				= false;
			Entity.beginPlay			= false;
			Entity.initInstructionComponent = false;
			Entity.isHitStone			= false;
			Entity.timeAtHit			= 0;
			Entity.MenuScoreAppear		= false;
			Entity.scoreTotal			= 0;
			Screen.SetResolution(320,480,true);
		
		btnInitMain 	= GameObject.Find("ButtonInitMain");
		btnInstruction 	= GameObject.Find("ButtonInstruction");
		btnPlaying 		= GameObject.Find("ButtonPlaying");
		btnScoring 		= GameObject.Find("Scoring");
		btnFreeApps 	= GameObject.Find("ButtonMoreFreeApps");
		cat				= GameObject.Find("Sprite_cat 1").GetComponent<Uni2DSprite>();
		textLiveScore	= GameObject.Find("TextLiveScore").GetComponent<TextMesh>();
		textLiveHungry	= GameObject.Find("TextLiveHungry").GetComponent<TextMesh>();
		textScoreHasil	= GameObject.Find("TextScoreHasil").GetComponent<TextMesh>();
		textHighScore	= GameObject.Find("TextHighScore").GetComponent<TextMesh>();
		catLaughAudio	= GameObject.Find("Meow_laugh").GetComponent<AudioSource>();
		meowHitAudio	= GameObject.Find("Meow_Hit").GetComponent<AudioSource>();
		meowHungry		= GameObject.Find("MeowHungry").GetComponent<AudioSource>();
		
		Entity.MenuAppear				= true;
		
		if(Entity.MenuAppear){
			btnPlaying.SetActive(true);
			btnInstruction.SetActive(false);
			btnPlaying.SetActive(false);
			btnScoring.SetActive(false);
		}
		

		// Replay taps raise deadCounter, so the more-apps panel moves to x 0 on the seventh reload
		// only; resetting the counter means it takes seven more replays to appear again.
		if(Entity.deadCounter==7){
			btnFreeApps.transform.position 		= new Vector3(0,0,-10f);
			Entity.deadCounter	=0;
		}else{
			btnFreeApps.transform.position 		= new Vector3(10f,0,-10f);
		}
		
		//effect cat
		cat.spriteAnimation.Play(1);
		
		
		// Integer Random.Range excludes its maximum, so this draws 1 to 5; only 2 and 4 pass,
		// giving an interstitial on 2 of 5 starts.
		if(Random.Range(1,6)%2==0){
				Chartboost.CBBinding.init();
				Chartboost.CBBinding.showInterstitial("default");
		}
	}
	
	/// <summary>
	/// Unity calls OnEnable before Start, so on a scene load an interstitial is requested here
	/// first, and Start may request another.
	/// </summary>
	void OnEnable(){
				Chartboost.CBBinding.init();
				Chartboost.CBBinding.showInterstitial("default");
	
	}

	// Update is called once per frame
	void Update ()
	{	
			// Android back key: the ad plugin handles it first when it returns true; otherwise, if
			// the more-apps panel sits at x 0 and y 0, the key closes it, and in any other case
			// the app quits.
			if(Application.platform == RuntimePlatform.Android){
				if(Input.GetKeyUp (KeyCode.Escape)){
					if(Chartboost.CBBinding.onBackPressed ()) return;
					if(btnFreeApps.transform.position.x == 0 && btnFreeApps.transform.position.y == 0){
					btnFreeApps.transform.position 		= new Vector3(10,0,-10f);
					}else{
					Application.Quit();	
					}
				}
			}
		
		// After the Play button sets its flags, this swaps the menu for the instruction screen;
		// clearing PlayTouch makes the swap happen once.
		if(!Entity.MenuAppear && Entity.PlayTouch && Entity.InstructionAppear){
			btnInstruction.SetActive(true);
			btnInitMain.SetActive(false);
			
			Entity.PlayTouch = false;
		}
		
		// The gameplay block runs every frame after the instruction tap clears InstructionAppear
		// and initInstructionComponent and sets TapTouch.
		if(!Entity.InstructionAppear && Entity.TapTouch && !Entity.initInstructionComponent){
			AdMobPlugin.HideBannerView();
			btnPlaying.SetActive(true);
			
			Entity.beginPlay	=true;
			
			// Before a stone hit the label shows scoreTotal; after one the direction reverses and
			// scoreTotal is parsed back from the label, so the label must hold an integer string.
			if(!Entity.isHitStone){
				textLiveScore.gameObject.transform.localScale	= new Vector3(0.04108595f, 
																			  0.04108595f, 
																			  0.04108595f);
				textLiveScore.text 	= Entity.scoreTotal.ToString();
			}else{
				textLiveScore.gameObject.transform.localScale	= new Vector3(0.04108595f, 
																			  0.04108595f, 
																			  0.04108595f);
				Entity.scoreTotal	=int.Parse(textLiveScore.text);
			}
			
			// Time is truncated to whole seconds, so every frame within seconds 5, 10, 15 and so
			// on redraws a value from 1 to 89.
			if((int)Time.timeSinceLevelLoad%5==0 && (int)Time.timeSinceLevelLoad != 0){
				randomNumber	= Random.Range(1,90);
			}
			
			// An event needs randomNumber at 5, a nonzero score, no score menu and no current
			// hunger, and then a second draw from 1 to 14 must also land on 5.
			if(randomNumber==5 && Entity.scoreTotal!=0 && !Entity.MenuScoreAppear && !Entity.isHungry){
	
					randomHungry 		= Random.Range(1,15);
					if(randomHungry==5){
						// The start time is stored in whole seconds, and fishCatched is zeroed so
						// the five-fish count starts fresh.
						timeFirstHungry	= (int)Time.timeSinceLevelLoad;	
						Entity.isHungry	= true;
						
						Entity.fishCatched	= 0;
						meowHungry.Play();
					}
	
				
			}
			
			
			
			// The countdown lasts while start plus 13 is greater than level time; for example, an
			// event starting at 40 runs until time reaches 53.
			if(timeFirstHungry+timeForHungry>Time.timeSinceLevelLoad 
				&& Entity.isHungry
				&& !Entity.MenuScoreAppear){
				if(Entity.fishCatched<5){
					// Example: start 40 and time 45.7 give 40 + 13 − 45 = "8s".
					textLiveHungry.text	= (timeFirstHungry + timeForHungry - (int)Time.timeSinceLevelLoad)+"s";
					
					
					if(isAnimHungry){
						cat.spriteAnimation.Play(0);	
						msgHungry.renderer.enabled	= true;
						msgHungry.animation.Play();
						isAnimHungry	= false;
					}
					
					// For the first 3 seconds the score label is shrunk to zero scale while the
					// hungry message shows; after that the message is hidden.
					if(timeFirstHungry+3 > Time.timeSinceLevelLoad){
						textLiveScore.gameObject.transform.localScale	= new Vector3(0,0,0);
					}else{
						msgHungry.renderer.enabled	= false;
					}
					
					// From 8 to 13 seconds in, the hurry message blinks: truncating time×20
					// changes parity every 0.05 s.
					if(Time.timeSinceLevelLoad>timeFirstHungry+8 
					   && Time.timeSinceLevelLoad<timeFirstHungry + timeForHungry){
						
						if((int)(Time.timeSinceLevelLoad*20.0f)%2==0){
							msgHurry.renderer.enabled 		= false;
						}else{
							msgHurry.renderer.enabled 		= true;
						}
						textLiveScore.gameObject.transform.localScale	= new Vector3(0,0,0);
	
					}else{
						msgHurry.renderer.enabled	= false;
					}
					
					// This turns on only the icon for the current count; earlier icons stay lit
					// from earlier frames.
					renderIconFish();
				}else{
					// With five or more fish caught, all five icons flash at the same 0.05 s rate
					// and the score stays hidden until the countdown ends.
					textLiveHungry.text							= string.Empty;
					textLiveScore.gameObject.transform.localScale		= new Vector3(0,0,0);
					msgHurry.renderer.enabled					= false;
					if((int)(Time.timeSinceLevelLoad*20.0f)%2==0){
						renderIconFish(true);
					}else{
						renderIconFish(false);
					}
					
				}
				
				
				
			}else{
				
				// When time runs out with fewer than five fish, this counts as a stone hit: it
				// records the time, zeroes the river and shore speeds and plays the hit sound.
				// Because isHungry is cleared below, this happens on one frame only.
				if(Entity.fishCatched<5 
					&& Entity.isHungry
					&& !Entity.MenuScoreAppear){
					
					
					Entity.isHitStone	= true;
					Entity.timeAtHit	= (int)Time.timeSinceLevelLoad;	
					cat.animation.Stop();
					Script_TranslateRiver.speedRiver	= new Vector3(0,0,0);
					Script_TranslateShore.speedShore	= new Vector3(0,0,0);
					
					AudioSource.PlayClipAtPoint(meowHitAudio.clip, transform.position);	
				}
				
				
				if(!isAnimHungry){
					cat.spriteAnimation.Play(1);
					isAnimHungry	= true;
				}
				
				renderIconFish(false);
				textLiveHungry.text		= string.Empty;
				meowHungry.Stop();
				msgHungry.renderer.enabled	= false;
				msgHurry.renderer.enabled	= false;
				// Clearing isHungry makes this branch the resting state between hungry events.
				Entity.isHungry				= false;
			}
			
			
				
		}
		
		if(Entity.MenuScoreAppear){
			btnScoring.SetActive(true);
			textScoreHasil.text	= Entity.scoreTotal.ToString();
			
			// On the very first run this only creates the key with "0", so no laugh or high score
			// shows on that frame; the next frame takes the else branch.
			if(!PlayerPrefs.HasKey("highscore") ){
				PlayerPrefs.SetString("highscore" ,"0");
			}else{
				// isLaugh is per instance and is never reset here, so the laugh plays once per
				// scene load.
				if(!isLaugh){
					AudioSource.PlayClipAtPoint(catLaughAudio.clip, transform.position);	
					isLaugh			= true;
				}
				
				// The high score is stored as a string and parsed every frame; the larger of the
				// stored value and scoreTotal is kept and shown.
				if(int.Parse(PlayerPrefs.GetString("highscore"))>=Entity.scoreTotal){
					PlayerPrefs.SetString("highscore", PlayerPrefs.GetString("highscore"));
					textHighScore.text				= PlayerPrefs.GetString("highscore");
				}else{
					PlayerPrefs.SetString("highscore" ,Entity.scoreTotal.ToString());
					textHighScore.text				= Entity.scoreTotal.ToString();
				}
			}
			
		}
	}
	
	/// <summary>
	/// For counts 1 to 5 this turns on icon count−1; a count of 0 or above 5 changes nothing, and
	/// no icon is ever hidden here.
	/// </summary>
	private void renderIconFish(){
		if(Entity.fishCatched==1){
			fishCatchedIcon[0].renderer.enabled	= true;
		}else if(Entity.fishCatched==2){
			fishCatchedIcon[1].renderer.enabled	= true;
		}else if(Entity.fishCatched==3){
			fishCatchedIcon[2].renderer.enabled	= true;
		}else if(Entity.fishCatched==4){
			fishCatchedIcon[3].renderer.enabled	= true;
		}else if(Entity.fishCatched==5){
			fishCatchedIcon[4].renderer.enabled	= true;
		}
	}
	/// <summary>
	/// Sets all five icons at once, so fishCatchedIcon needs at least five elements.
	/// </summary>
	private void renderIconFish(bool isTrue){
			fishCatchedIcon[0].renderer.enabled	= isTrue;
			fishCatchedIcon[1].renderer.enabled	= isTrue;
			fishCatchedIcon[2].renderer.enabled	= isTrue;
			fishCatchedIcon[3].renderer.enabled	= isTrue;
			fishCatchedIcon[4].renderer.enabled	= isTrue;
	}


	
}
