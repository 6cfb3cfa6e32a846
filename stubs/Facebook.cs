// Stand-in for the Facebook SDK, a sign-in and posting service that is not rebuilt here: login
// always succeeds, and a post is printed and answered with its number.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FBResult
{
	public string Error;
	public string Text;
	public Texture2D Texture;
}

public static class FB
{
	public static bool IsLoggedIn;
	static int posts;

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		Console.WriteLine("Facebook SDK starts");
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		Console.WriteLine("Facebook login with " + scope);
		callback(new FBResult());
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, Action<FBResult> callback)
	{
		posts++;
		Console.WriteLine("Facebook post " + posts + ": " + linkName + " " + link);
		callback(new FBResult { Text = posts.ToString() });
	}
}
