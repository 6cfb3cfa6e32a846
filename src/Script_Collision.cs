/*
 * Ends the run when the cat touches this object: the trigger records the hit time, stops the cat's
 * animation, zeroes river and shore speed and plays a sound. Update then blinks the cat, and once
 * the hit second has passed it swaps the cat for one of three death sprites and raises the
 * score-menu flag. The death sprites stay hidden while no hit is flagged.
 */
using UnityEngine;

public class Script_Collision : MonoBehaviour {

	Uni2DSprite cat;
	Uni2DSprite catDie;
	Uni2DSprite catDie2;
	Uni2DSprite catDie3;
	AudioSource meowHitAudio;
	
	bool isDimEnd = false;
	int tempTime;
	
	GameObject buttonScore;
	
	bool isKecemplung = false;
	
	// Use this for initialization
	void Start () {
		cat = GameObject.Find ("Sprite_cat 1").GetComponent<Uni2DSprite> ();
		catDie = GameObject.Find ("Sprite_cat-die 1").GetComponent<Uni2DSprite> ();
		catDie2 = GameObject.Find ("Sprite_cat-die 2").GetComponent<Uni2DSprite> ();
		catDie3 = GameObject.Find ("Sprite_cat-die 0").GetComponent<Uni2DSprite>();
		
		buttonScore = GameObject.Find ("Scoring");
		
		meowHitAudio = GameObject.Find ("Meow_Hit").GetComponent<AudioSource>();
		
		catDie.renderer.enabled = false;
		catDie2.renderer.enabled = false;
		catDie3.renderer.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Entity.isHitStone)
		{
			if(!isDimEnd)
			{
				// The parity of tenths of a second toggles the cat's visibility every 0.1 s.
				if((int) (Time.timeSinceLevelLoad * 10) % 2 == 0)
				{
					cat.renderer.enabled = false;
				}
				else
				{
					cat.renderer.enabled = true;
				}
			}
			
			// timeAtHit holds whole seconds, so this fires once the next whole second begins: a
			// hit at 3.7 s stores 3, and 3.025 < 4 first holds at 4.0 s.
			if(Entity.timeAtHit + 0.025f < (int) Time.timeSinceLevelLoad && !isKecemplung)
			{
				isDimEnd = true;
				isKecemplung = true;
				// The range is 1 to 19: the six multiples of three pick the first sprite, the six
				// other even values pick the second, and the remaining seven pick the third.
				int randomInt = Random.Range(1, 20);
				
				if (randomInt%3 == 0)
				{
					catDie.renderer.enabled = true;
					catDie2.renderer.enabled = false;
					catDie3.renderer.enabled = false;
				}
				else if (randomInt%2 == 0)
				{
					catDie.renderer.enabled = false;
					catDie2.renderer.enabled = true;
					catDie3.renderer.enabled = false;
				}
				else
				{
					catDie.renderer.enabled = false;
					catDie2.renderer.enabled = false;
					catDie3.renderer.enabled = true;
				}
				
				cat.renderer.enabled = false;
				Entity.MenuScoreAppear = true;
			}
		}
		else
		{
			catDie.renderer.enabled = false;
			catDie2.renderer.enabled = false;
			catDie3.renderer.enabled = false;
		}
	}
	
	public void OnTriggerEnter(Collider collider)
	{
		// The hit counts only during active play (no instruction shown, tap registered,
		// instruction setup done) and only for the cat's collider.
		if(!Entity.InstructionAppear)
		{
			if(Entity.TapTouch)
			{
				if(!Entity.initInstructionComponent)
				{
					if (collider.name == cat.name)
					{
						Entity.isHitStone = true;
						Entity.timeAtHit = (int) Time.timeSinceLevelLoad;
						cat.animation.Stop();
						Script_TranslateRiver.speedRiver = new Vector3(0, 0, 0);
						Script_TranslateShore.speedShore = new Vector3(0, 0, 0);
						AudioSource.PlayClipAtPoint(meowHitAudio.clip, transform.position);
					}
				}
			}
		}
	}
}
