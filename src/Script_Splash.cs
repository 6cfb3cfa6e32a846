using UnityEngine;

public class Script_Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdMobPlugin.HideBannerView();
		
		// Skipped when no analytics instance exists.
		if(GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
            }
	}
	
	// Update is called once per frame
	void Update () {
		// Leaves after just over one second on the splash screen.
		if(Time.timeSinceLevelLoad > 1)
		{
			Application.LoadLevel ("Scene_MainMenu");
		}
	}
}
