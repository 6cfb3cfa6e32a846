// Stand-in for the Chartboost plugin, an ad service that is not rebuilt here: it prints what is
// asked of it, and no ad is ever on screen to take the back key.
using System;

namespace Chartboost
{
	public static class CBBinding
	{
		public static void init() { Console.WriteLine("Chartboost starts"); }
		public static void showInterstitial(string location) { Console.WriteLine("Chartboost interstitial asked for at " + location); }
		public static bool onBackPressed() { return false; }
	}
}
