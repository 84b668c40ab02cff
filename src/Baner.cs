/*
 * Creates a bottom-anchored standard banner ad when the object starts, requests content for it,
 * and destroys the banner when the object is destroyed.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class Baner : MonoBehaviour {
	const string banner = "ca-app-pub-0000000000000000/0000000000";
	BannerView bannerAD;
	
	void Start () {
        bannerAD = new BannerView(banner, AdSize.Banner, AdPosition.Bottom);
        AdRequest requestBaner = new AdRequest.Builder().Build();
        bannerAD.LoadAd(requestBaner);
	}
	
	void Update () {
	
	}

	void OnDestroy () {
		bannerAD.Destroy();
	}
}
