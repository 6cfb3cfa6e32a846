/*
 * Treats this object as a fish pickup: when the cat's collider enters it during active play, it
 * adds one to both the score and the fish count, plays a sound and destroys itself.
 */
using UnityEngine;

public class Script_CollisionStar : MonoBehaviour {

	Uni2DSprite cat;
	
	AudioSource meowStarAudio;
	
	// Use this for initialization
	void Start () {
		cat = GameObject.Find ("Sprite_cat 1").GetComponent<Uni2DSprite> ();
		
		meowStarAudio = GameObject.Find ("Meow_Star").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerEnter(Collider collider)
	{
		if(!Entity.InstructionAppear)
		{
			if(Entity.TapTouch)
			{
				if(!Entity.initInstructionComponent)
				{
					if (collider.name == cat.name)
					{
						Entity.scoreTotal += 1;
						Entity.fishCatched += 1;
						AudioSource.PlayClipAtPoint(meowStarAudio.clip, transform.position);
						Destroy(gameObject);
					}
				}
			}
		}
	}
}
