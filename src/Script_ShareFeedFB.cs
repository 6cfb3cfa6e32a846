/*
 * Turns this object into a share button that posts the score to a Facebook feed. A cursor raycast
 * on mouse-down or mouse-up decides whether the press hit this object. On release it posts if the
 * player is logged in and otherwise starts a login, so a second tap is needed to post after
 * logging in. The outcomes of both calls are written into lastResponse.
 */
using UnityEngine;
using System.Collections.Generic;

public class Script_ShareFeedFB : MonoBehaviour {

	RaycastHit rayHit;
	
	public string FeedToId = string.Empty;
	public string FeedLink = string.Empty;
    public string FeedLinkName = string.Empty;

	public string FeedLinkCaption = string.Empty;
	public string FeedLinkDescription = string.Empty;
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	
	public bool IncludeFeedProperties = false;
	/// <summary>
	/// Sent with the feed only when IncludeFeedProperties is true; otherwise null is passed.
	/// </summary>
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	
	Texture2D lastResponseTexture;
    
    string lastResponse = string.Empty;
	
    public string ApiQuery = string.Empty;
	
	// Use this for initialization
	void Start () {
		CallFBInit();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			control(Input.mousePosition, transform, "press");
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// Restores the raised position on every release, so a release outside the button also
			// undoes the press offset.
			transform.position = new Vector3(0.7448816f, -1.5f, -8);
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
					transform.position = new Vector3(0.7448816f, -1.6f, -8);
				}
				else
				{
					transform.position = new Vector3(0.7448816f, -1.5f, -8);
					
					// Login does not post afterwards; LoginCallback only records the outcome.
					if (FB.IsLoggedIn)
					{
						CallFBFeed();
					}
					else
						CallFBLogin();
				}
			}
		}
	}
	
	void CallFBFeed()
    {
        Dictionary<string, string[]> feedProperties = null;
        if (this.IncludeFeedProperties)
        {
            feedProperties = this.FeedProperties;
        }

        // Overwrites FeedLinkName on each post according to the score bracket: 0, 1 to 9, 10 to
        // 19, or 20 and up. A score of 15 gives the Great!! text, while a negative score matches
        // no branch and keeps the previous name.
        if (Entity.scoreTotal == 0)
        {
            FeedLinkName = string.Format(
                "My Score: {0}. Oh no. Zero??",
                Entity.scoreTotal);
        }
        else if (Entity.scoreTotal > 0 && Entity.scoreTotal < 10)
        {
            FeedLinkName = string.Format(
                "My Score: {0}. Not Bad. How about your score?",
                Entity.scoreTotal);
        }
        else if (Entity.scoreTotal >= 10 && Entity.scoreTotal < 20)
        {
            FeedLinkName = string.Format(
                "My Score: {0}. Great!! How about your score?",
                Entity.scoreTotal);
        }
        else if (Entity.scoreTotal >= 20)
        {
            FeedLinkName = string.Format(
                "My Score: {0}. Awesome!! How about your score?",
                Entity.scoreTotal);
        }
        FB.Feed(
            toId: this.FeedToId,
            link: this.FeedLink,
            linkName: this.FeedLinkName,
            linkCaption: this.FeedLinkCaption,
            linkDescription: this.FeedLinkDescription,
            picture: this.FeedPicture,
            mediaSource: this.FeedMediaSource,
            actionName: this.FeedActionName,
            actionLink: this.FeedActionLink,
            reference: this.FeedReference,
            properties: feedProperties,
            callback: this.Callback
            );
    }

	void Callback(FBResult result)
    {
        lastResponseTexture = null;

        // An error takes precedence. Otherwise, a query path containing /picture means the reply
        // is an image, which is kept in lastResponseTexture; any other reply is kept as text.
        if (!System.String.IsNullOrEmpty(result.Error))
        {
            lastResponse = "Error Response:\n" + result.Error;
        }
        else if (!ApiQuery.Contains("/picture"))
        {
            lastResponse = "Success Response:\n" + result.Text;
        }
        else
        {
            lastResponseTexture = result.Texture;
            lastResponse = "Success Response:\n";
        }

    }
	
	void CallFBLogin()
    {
        // Requests email and publishing permissions; the outcome arrives in LoginCallback.
        FB.Login("email,publish_actions", LoginCallback);
    }

    void LoginCallback(FBResult result)
    {
        if (result.Error != null)
            lastResponse = "Error Response:\n" + result.Error;
        else if (!FB.IsLoggedIn)
        {
            lastResponse = "Login cancelled by Player";
        }
        else
        {
            lastResponse = "Login was successful!";
        }
    }
	
	/// <summary>
	/// Called from Start, so initialisation begins before the first Update can handle a press.
	/// </summary>
	void CallFBInit()
	{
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
