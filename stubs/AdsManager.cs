// Stand-in for the game's ad service: it reaches no ad network. Each call prints one line and
// keeps whether the banner is up and how many interstitials were shown.
using System;

public class AdsManager {
	static readonly AdsManager shared = new AdsManager ();
	public bool bannerShown;
	public int interstitials;

	public static AdsManager SharedObject () {
		return shared;
	}
	public void ShowBanner () {
		bannerShown = true;
		Console.WriteLine ("ads: banner shown");
	}
	public void HideBanner () {
		bannerShown = false;
		Console.WriteLine ("ads: banner hidden");
	}
	public void ShowInterstitialAd () {
		interstitials++;
		Console.WriteLine ("ads: interstitial shown");
	}
}
