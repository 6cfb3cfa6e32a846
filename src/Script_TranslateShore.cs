/*
 * Scrolls the shore upward each frame unless a stone hit is flagged, and publishes the current
 * step in the static speedShore. It wraps the shore back to y -7.5 once it reaches 15, so it
 * loops.
 */
using UnityEngine;

public class Script_TranslateShore : MonoBehaviour {

	private Transform shore;
	private Vector3 translate;
    private Vector3 posisiAsal;


	public static Vector3 speedShore;

	// Use this for initialization
	void Start () {
		shore = this.transform;
		speedShore = new Vector3(0, Entity.speedTrnslate, 0);
        translate = new Vector3(0, Entity.speedTrnslate, 0);
		posisiAsal = new Vector3(0, -7.5f, 0);

    }
	
	// Update is called once per frame
	void Update () {
		speedShore = new Vector3(0, Entity.speedTrnslate, 0);
	    translate = new Vector3(0, Entity.speedTrnslate, 0);


		if(!Entity.isHitStone) {
  		    shore.Translate(speedShore);
        }
		// The >= test still catches a frame that overshoots 15, for example at 15.1, which jumps
		// back to exactly -7.5.
		if(shore.position.y >= 15) {
			shore.position = posisiAsal;
		}
	}
}
