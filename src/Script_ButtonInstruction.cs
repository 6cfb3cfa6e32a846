/*
 * Runs the instruction screen. Once InstructionAppear is set, it finds the tap-hint and cat-shadow
 * sprites by name and switches between left and right hints every second. Releasing a tap on this
 * object's collider clears InstructionAppear and initInstructionComponent and sets TapTouch, which
 * is the combination the main script waits for to begin play; it then hides this object.
 */
using UnityEngine;

public class Script_ButtonInstruction : MonoBehaviour {
	
	Uni2DSprite tapL;
	Uni2DSprite tapR;
	Uni2DSprite catShL;
	Uni2DSprite catShR;
	
	RaycastHit rayHit;

	void Start () {
	}

	void Update () {
		
		// The lookup runs once, because setting initInstructionComponent stops the repeat until
		// the tap clears it.
		if(Entity.InstructionAppear && !Entity.initInstructionComponent){
			tapL				= GameObject.Find("Sprite_tap left").GetComponent<Uni2DSprite>();
			tapR				= GameObject.Find("Sprite_tap right").GetComponent<Uni2DSprite>();
			catShL				= GameObject.Find("Sprite_cat shadowL").GetComponent<Uni2DSprite>();
			catShR				= GameObject.Find("Sprite_cat shadowR").GetComponent<Uni2DSprite>();
			Entity.initInstructionComponent	= true;
		}
		
		
		if(Entity.initInstructionComponent){
			// Even whole seconds show the right-hand hint and shadow, and odd seconds show the
			// left-hand ones.
			if((int)(Time.timeSinceLevelLoad*1.0f)%2==0){
				tapL.gameObject.SetActive(false); 
				tapR.gameObject.SetActive(true); 
				catShL.gameObject.SetActive(false); 
				catShR.gameObject.SetActive(true); 
			}else{
				tapL.gameObject.SetActive(true); 
				tapR.gameObject.SetActive(false); 
				catShL.gameObject.SetActive(true); 
				catShR.gameObject.SetActive(false); 
			}
		}
		
		//mouse //up //down
        if( Input.GetMouseButtonDown(0)){
            control(Input.mousePosition, transform, "press");
        }
	
		if( Input.GetMouseButtonUp(0)){
			control(Input.mousePosition, transform, "up");
		}
	}
	
	
	/// <summary>
	/// Casts a ray from the main camera through the pointer, up to 500 units, and acts only when
	/// the first collider hit has the same name as this object; a press does nothing.
	/// </summary>
	private void control(Vector3 inputPosition, Transform transform, string status){
		 	
			Ray ray = Camera.main.ScreenPointToRay(inputPosition);
				
            if ( Physics.Raycast(ray, out rayHit, 500f) ) {
            	 
				string name = rayHit.collider.name;
				
				if( transform.name == name )
				{
					if(status == "press"){
						
					}else{
						Script_ButtonInitMain.timeAtPlay	= (int)Time.timeSinceLevelLoad;
						Entity.InstructionAppear 			= false;
						Entity.TapTouch						= true;
						Entity.initInstructionComponent		= false;
						transform.gameObject.SetActive(false);
	
					}
				}
			}
			
	}
}
