// Stand-in for the Google mobile ads plug-in (the AndroidGoogleAdsExample component and the
// GoogleMobileAdBanner type): no ad is fetched and no network is used. It records each ad asked for in
// Engine.happened, so that the host can show it.
using UnityEngine;

public class AndroidGoogleAdsExample : MonoBehaviour {

	public void LoadInterstitialAd () {
		Engine.happened.Add ("interstitial loaded");
	}

	public void ShowInterstitialAd () {
		Engine.happened.Add ("interstitial shown");
	}

	public void CreateBannerUpperCneter () {
		Engine.happened.Add ("banner created");
	}

	public void B1Hide () {
		Engine.happened.Add ("banner hidden");
	}

	public void B1Show () {
		Engine.happened.Add ("banner shown");
	}
}

public class GoogleMobileAdBanner { }
