/*
 * Play button on the main menu. It sinks by 0.1 while pressed, and a release over it sets the
 * flags that the main script turns into the instruction screen.
 */
using UnityEngine;

public class Script_ButtonPlay : MonoBehaviour {
	
	RaycastHit rayHit;

	void Start () {
	}
	

	void Update () {
		
		//mouse //up //down
        if( Input.GetMouseButtonDown(0)){
            control(Input.mousePosition, transform, "press");
        }
	
		if( Input.GetMouseButtonUp(0)){
			// Any mouse release, wherever it happens, first puts the button back in its raised
			// position, so a press that ends off the button does not leave it sunk.
			transform.position = new Vector3(0, -0.5f, -6.5f);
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
						transform.position = new Vector3(0, -0.6f, -6.5f);
					}else{
						transform.position = new Vector3(0, -0.5f, -6.5f);
						// These three values together match the check in the main script's Update
						// that shows the instruction screen.
						Entity.PlayTouch 					= true;
						Entity.MenuAppear					= false;
						Entity.InstructionAppear			= true;
					}
				}
			}
			
	}
}
