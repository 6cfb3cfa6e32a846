/*
 * Moves the cat one lane to the left when this object's collider is clicked or tapped, or when the
 * left arrow key is pressed. Each press flips the sprite to face left and picks one of four left
 * clips from the cat's current x. It plays that clip with a swoosh sound unless an animation is
 * already running. The cat and the audio source are found by object name in Start, and both input
 * paths use the same thresholds.
 */
using UnityEngine;

public class Script_TapLeft : MonoBehaviour {
	Uni2DSprite cat;
	/// <summary>
	/// A negative x scale mirrors the sprite horizontally so it faces left.
	/// </summary>
	private Vector3 flip = new Vector3(-1.25f, 1.25f, 10f);
	public AnimationClip anim_l1;
	public AnimationClip anim_l2;
	public AnimationClip anim_l3;
	public AnimationClip anim_l4;
	private RaycastHit rayHit;
	AudioSource swooshAudio;

	void Start() {
		// If no object has this exact name, Find returns null and this line throws.
		cat = GameObject.Find("Sprite_cat 1").GetComponent<Uni2DSprite>();
		swooshAudio = GameObject.Find("Swoosh").GetComponent<AudioSource>();
	}
	
	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			control(Input.mousePosition, this.transform, "press");
		}

		// Releases are passed as "up", which control ignores, because only "press" starts a move.
		if(Input.GetMouseButtonUp(0)) {
			control(Input.mousePosition, this.transform, "up");
		}

		if(Input.GetKeyDown(KeyCode.LeftArrow)) {
			
			// The scale is applied before the lane check, so the cat turns even when no clip
			// plays.
			cat.transform.localScale = flip;

			// Lanes are tested from right to left: x = 0.3 fails > 0.63, passes > 0 and gets
			// anim_l2. An x of -1.26 or less matches no branch, so nothing plays.
			if(cat.transform.position.x > 0.63f) {
				cat.animation.clip = anim_l1;
				// A press during a running animation starts no new one and plays no sound.
				if(!cat.animation.isPlaying) {
					// PlayClipAtPoint plays the swoosh clip from a temporary source at this
					// object's position.
					AudioSource.PlayClipAtPoint(swooshAudio.clip, this.transform.position );
					cat.animation.Play();
				}
			}
			else if(cat.transform.position.x > 0) {
				cat.animation.clip = anim_l2;
				if(!cat.animation.isPlaying) {
					AudioSource.PlayClipAtPoint(swooshAudio.clip, this.transform.position );
					cat.animation.Play();
				}
			}
			else if(cat.transform.position.x > -0.63f) {
				cat.animation.clip = anim_l3;
				if(!cat.animation.isPlaying) {
					AudioSource.PlayClipAtPoint(swooshAudio.clip, this.transform.position );
					cat.animation.Play();
				}
			}
			else if(cat.transform.position.x > -1.26f) {
				cat.animation.clip = anim_l4;
				if(!cat.animation.isPlaying) {
					AudioSource.PlayClipAtPoint(swooshAudio.clip, this.transform.position );
					cat.animation.Play();
				}
			}
			
		}
	}

	/// <summary>
	/// Casts a ray from the main camera through the screen point, up to 500 units. It acts only
	/// when the first collider hit has the same name as the passed transform and the status is
	/// "press". The transform parameter hides the component's own transform, and the caller passes
	/// this.transform.
	/// </summary>
	void control(Vector3 inputPosition,Transform transform,string status) {
		Ray ray = Camera.main.ScreenPointToRay(inputPosition);
		// When the ray hits no collider, the input is ignored.
		if(Physics.Raycast(ray, out rayHit, 500)) {
			//Guide Tap Left
			string name = rayHit.collider.name;
			
			if(transform.name == name && status == "press") {

				cat.transform.localScale = flip;
				if(cat.transform.position.x > 0.63f) {
					cat.animation.clip = anim_l1;
					if(!cat.animation.isPlaying) {
						AudioSource.PlayClipAtPoint(swooshAudio.clip, transform.position );
						cat.animation.Play();
					}
				}
				else if(cat.transform.position.x > 0) {
					cat.animation.clip = anim_l2;
					if(!cat.animation.isPlaying) {
						AudioSource.PlayClipAtPoint(swooshAudio.clip, transform.position );
						cat.animation.Play();
					}
				}
				else if(cat.transform.position.x > -0.63f) {
					cat.animation.clip = anim_l3;
					if(!cat.animation.isPlaying) {
						AudioSource.PlayClipAtPoint(swooshAudio.clip, transform.position );
						cat.animation.Play();
					}
				}
				else if(cat.transform.position.x > -1.26f) {
					cat.animation.clip = anim_l4;
					if(!cat.animation.isPlaying) {
						AudioSource.PlayClipAtPoint(swooshAudio.clip, transform.position );
						cat.animation.Play();
					}
				}

			}
		}
		
	}
}
