// Stand-in for the AdMob plug-in: the ad network is not rebuilt, so no ad is ever shown; each call
// prints that.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	public static AdMob Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ReloadNormalBanner()
	{
		Debug.Log("ad stand-in: no banner shown");
	}

	public void ShowInterstitialBanner()
	{
		Debug.Log("ad stand-in: no interstitial shown");
	}
}
