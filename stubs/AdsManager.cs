// Stand-in for the ad network's plug-in: it shows no ads, it prints what it would show or hide.
using System;

public class AdsManager
{
	static AdsManager shared = new AdsManager();

	public static AdsManager SharedObject() { return shared; }

	public void ShowInterstitialAd() { Console.WriteLine("ad: interstitial shown"); }

	public void ShowBanner() { Console.WriteLine("ad: banner shown"); }

	public void HideBanner() { Console.WriteLine("ad: banner hidden"); }
}
