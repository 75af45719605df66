// Stand-in for the ad services: nothing is shown, one line names what would be.
using System;
using UnityEngine;

/// <summary>
/// Cross promotion of other games.
/// </summary>
public class CrossPromotion : MonoBehaviour {
	public void showCPInterstatial() => Console.WriteLine("ad: cross promotion interstitial");
	public void showCPIcon() => Console.WriteLine("ad: cross promotion icon");
}

/// <summary>
/// Video and interstitial ads.
/// </summary>
public class AdsInappManager : MonoBehaviour {
	public void showVideoAd() => Console.WriteLine("ad: video");
	public void showInterstitialAd() => Console.WriteLine("ad: interstitial");
}
