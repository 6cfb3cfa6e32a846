using UnityEngine;

public class Script_InitFB : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CallFBInit();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void CallFBInit()
	{
		// Both callbacks only write to the log; nothing else waits on them.
		FB.Init(OnInitComplete, OnHideUnity);
	}
	
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
}
