// Stand-in for the AdMob plugin's banner, an ad service that is not rebuilt here: it keeps whether
// the banner shows and prints each change.
using System;

public static class AdMobPlugin
{
	/// <summary>Null until the first call.</summary>
	public static bool? bannerShown;

	public static void ShowBannerView() { Show(true); }
	public static void HideBannerView() { Show(false); }

	static void Show(bool shown)
	{
		if (bannerShown == shown) return;
		bannerShown = shown;
		Console.WriteLine(shown ? "ad banner shown" : "ad banner hidden");
	}
}
