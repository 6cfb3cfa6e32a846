/*
 * Play-again button on the score screen. It sinks by 0.1 while pressed, and a release over it adds
 * one to deadCounter and reloads the main menu scene. That scene's Start then resets most flags
 * and shows the more-apps panel on the seventh replay.
 */
using UnityEngine;

public class Script_ButtonPlayScore : MonoBehaviour {
	
	RaycastHit rayHit;


	void Start () {
		
	}
	

	void Update () {
		
		//mouse //up //down
        if( Input.GetMouseButtonDown(0)){
            control(Input.mousePosition, transform, "press");
        }
	
		if( Input.GetMouseButtonUp(0)){
			// Any release first restores the raised position, so the button never stays sunk.
			transform.position = new Vector3(-0.7107463f, -1.5f, -8.0f);
			control(Input.mousePosition, transform, "up");
		}
	}
	
	
	private void control(Vector3 inputPosition, Transform transform, string status){
		 	
			Ray ray = Camera.main.ScreenPointToRay(inputPosition);
				
            if ( Physics.Raycast(ray, out rayHit, 500f) ) {
            	 
				string name = rayHit.collider.name;
				
				if( transform.name == name )
				{
					if(status == "press"){
						transform.position = new Vector3(-0.7107463f, -1.6f, -8.0f);
					}else{
						transform.position = new Vector3(-0.7107463f, -1.5f, -8.0f);
						Debug.Log("Play Again");
						Entity.deadCounter++;
						Application.LoadLevel("Scene_MainMenu");
					}
				}
			}
			
	}
	
}
