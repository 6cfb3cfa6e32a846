// Stand-in for the Google Analytics plugin, which cannot reach its service here: the scene's object
// is the instance, and a logged screen is printed.
using System;
using System.Linq;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance { get { return Engine.Active<GoogleAnalytics>().FirstOrDefault(); } }
	public void LogScreen(string title) { Console.WriteLine("analytics logs screen " + title); }
}
