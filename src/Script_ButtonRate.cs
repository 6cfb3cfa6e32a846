/*
 * Acts as a press-and-release button: each mouse-down or mouse-up casts a ray from the cursor, and
 * only a hit whose collider name equals this object's name counts. A press lowers the button by
 * 0.1 units, and a release opens an external store page.
 */
using UnityEngine;

public class Script_ButtonRate : MonoBehaviour {

	RaycastHit rayHit;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			control(Input.mousePosition, transform, "press");
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// Reset on every release, even one off the button, so it never stays sunk.
			transform.position = new Vector3(0, -1.75f, -6.5f);
			control(Input.mousePosition, transform, "up");
		}
	}
	
	void control(Vector3 inputPosition, Transform transform, string status)
	{
		Ray ray = Camera.main.ScreenPointToRay(inputPosition);
		if(Physics.Raycast(ray, out rayHit, 500))
		{
			string name = rayHit.collider.name;
			if(transform.name == name)
			{
				if(status == "press")
				{
					transform.position = new Vector3(0, -1.85f, -6.5f);
				}
				else
				{
					transform.position = new Vector3(0, -1.75f, -6.5f);
					
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.DalmeDex.KeliCat");
				}
			}
		}
	}
}
