/*
 * Handles taps on the sprites of the more-apps panel. Each object carrying this script raycasts on
 * release and, if it was the object hit, opens the page chosen by its own name. The close sprite
 * instead moves the whole panel back to x 10, the same position the main script's back key checks.
 */
using UnityEngine;

public class Script_ButtonMoreFreeApps : MonoBehaviour {
	
	RaycastHit rayHit;
	GameObject btnFreeApps;

	void Start () {
		btnFreeApps	= GameObject.Find("ButtonMoreFreeApps");
	}
	
	void Update () {
		
		//mouse //up //down
        if( Input.GetMouseButtonDown(0)){
            control(Input.mousePosition, transform, "press");
        }
	
		if( Input.GetMouseButtonUp(0)){
			control(Input.mousePosition, transform, "up");
		}
	}
	
	
	/// <summary>
	/// Matching is by collider name, so a press and any name not listed below cause no action.
	/// </summary>
	private void control(Vector3 inputPosition, Transform transform, string status){
		 	
			Ray ray = Camera.main.ScreenPointToRay(inputPosition);
				
            if ( Physics.Raycast(ray, out rayHit, 500f) ) {
            	 
				string name = rayHit.collider.name;
				
				if( transform.name == name )
				{
					if(status == "press"){
						
					}else{
						
						if(transform.name=="Sprite_bannerEartDef"){
							Debug.Log("sasasa");
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalmedex.earthdefender");
						}else if(transform.name=="Sprite_bannerMrTom"){
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.DalmeDex.HelpMrTom");
						}else if(transform.name=="Sprite_bannerPingyRush"){
							Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalmedex.pingyrush");
						}else if(transform.name=="Sprite_bannerWeb"){
							Application.OpenURL("http://www.gamestudio.example/");
						}else if(transform.name=="Sprite_4-close"){
							// Parking the panel at x 10 makes the next back key quit the app
							// instead of closing the panel.
							btnFreeApps.transform.position 						= new Vector3(10,0,-10f);
						}
						
					}
				}
			}
			
	}
}
