using UnityEngine;

/// <summary>
/// Scrolls the river up while no stone is hit and wraps it back to y -9 at 18.
/// </summary>
public class Script_TranslateRiver : MonoBehaviour {

	private Transform river;
	private Vector3 translate;
    private Vector3 posisiAsal;


	public static Vector3 speedRiver;

	// Use this for initialization
	void Start () {
		river = this.transform;
		speedRiver = new Vector3(0, Entity.speedTrnslate, 0);
        translate = new Vector3(0, Entity.speedTrnslate, 0);
		posisiAsal = new Vector3(0, -9, 0);

    }
	
	// Update is called once per frame
	void Update () {
		// Refreshed each frame so speed changes apply immediately.
		speedRiver = new Vector3(0, Entity.speedTrnslate, 0);
	    translate = new Vector3(0, Entity.speedTrnslate, 0);



		if(!Entity.isHitStone) {
            river.Translate(speedRiver);
		}

		//Declare position x,y,z for river
		if(river.position.y >= 18){
			river.position = posisiAsal;
		}
	}
}
