// Stand-in for the ad service, not the service: the scripts hand an interstitial ad on by sending
// "CallInterstitialShow" to the trigger object. No ad is shown or fetched; the request is logged.
using UnityEngine;

public class InterstitialAds : MonoBehaviour
{
	public void CallInterstitialShow()
	{
		Debug.Log("interstitial ad would show");
	}
}
