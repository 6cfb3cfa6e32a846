/*
 * Finds the instruction button by name at start and checks the shared beginPlay flag each frame.
 */
using UnityEngine;

public class Script_ButtonPlaying : MonoBehaviour {
	
	GameObject btnInstruction;
	
	void Start () {
		btnInstruction = GameObject.Find("ButtonInstruction");
	
	}

	void Update () {
		
		if(Entity.beginPlay) {
			
		}
	}
}
