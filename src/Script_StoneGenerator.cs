/*
 * Scrolls its stone upward each frame after the instruction phase ends and a tap has happened,
 * pausing while Entity.isHitStone is set. It deletes the stone above y 13 and raises the shared
 * static flag instant near y 5.
 */
using UnityEngine;

public class Script_StoneGenerator : MonoBehaviour {
	
	private Transform transformStone;
	private Vector3 translateStone;
	public static bool instant;
	public static bool instants;
	private bool isInstantStop;

	// Use this for initialization
	void Start () {
		transformStone = this.transform;

		translateStone = new Vector3(0, Entity.speedTrnslate, 0);
	}
	
	// Update is called once per frame
	void Update () {

		// Rebuilt every frame so a changed Entity.speedTrnslate takes effect at once.
		translateStone = new Vector3(0, Entity.speedTrnslate, 0);

		//Instruction
		if(!Entity.InstructionAppear && Entity.TapTouch && !Entity.initInstructionComponent) {

		    if(!Entity.isHitStone) {

			   transformStone.Translate(translateStone);
		    }

			if(transformStone.position.y > 13) {
				DestroyImmediate(transformStone.gameObject);
			}
		    // Unity's overloaded null comparison is true after DestroyImmediate, so a stone
		    // removed just above skips this band test.
		    if(transformStone != null) {
				if (transformStone.position.y >= 5){
					if (transformStone.position.y < 5.02) {
						if (instant == false){
							instant = true;
						}
					}
				}
		    }
		}
	}
}
