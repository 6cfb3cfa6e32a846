/*
 * Spawns random stone prefabs. A 3.5 s repeating timer raises a flag that Update honours during
 * active play, Script_StoneGenerator.instant also triggers a spawn, and a stone hit cancels the
 * timer.
 */
using UnityEngine;

public class Script_StoneController : MonoBehaviour {

	bool instant = false;
	
	
	public GameObject[] stone;
	// Use this for initialization
	void Start () 
	{
		
		foreach(GameObject prefab in stone)
		{
			GameObject stoneObject = (GameObject) Instantiate(prefab);
			
			Destroy(stoneObject);
		}
		
		InvokeRepeating("createNew",0.0f,3.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Entity.isHitStone)
		{
			CancelInvoke("createNew");
		}
		
		
		if(instant)
		{
			if(!Entity.InstructionAppear)
			{
				if(Entity.TapTouch)
				{
					if(!Entity.initInstructionComponent)
					{
						Instantiate(stone[Random.Range(0, stone.Length)]);
						instant = false;
					}
				}
			}
			// Cancelled whenever the flag is up, so the timer fires only once; later spawns here
			// rely on Script_StoneGenerator.instant.
			CancelInvoke("createNew");
			
		}
		
		if(Script_StoneGenerator.instant)
		{
			Instantiate(stone[Random.Range(0, stone.Length)]);
			Script_StoneGenerator.instant = false;
		}
	}
	
	void createNew()
	{
		instant = true;
	}
}
