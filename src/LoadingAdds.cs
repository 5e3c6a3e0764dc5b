/*
 * Shows a top banner and an interstitial from Google Mobile Ads, both created and loaded in Start,
 * and exposes the last started copy through the static instance.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class LoadingAdds : MonoBehaviour {
	public static LoadingAdds instance;
	
	public BannerView banner;
	public InterstitialAd interstitial;
	
	void Start () {
		print(gameObject.name);
		instance = this;
		
		this.banner = new BannerView ("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.SmartBanner, AdPosition.Top);
		this.banner.LoadAd (new AdRequest.Builder ().Build ());
		this.interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		AdRequest request = new AdRequest.Builder ().Build ();
		this.interstitial.LoadAd (request);
	}

	void Update()
	{
		banner.Show ();
		// The interstitial is shown on every frame in which it reports loaded.
		if (this.interstitial.IsLoaded ()) 
		{
			interstitial.Show ();
		}
	}

	// The ads are native views that outlive the scene, so each copy releases its own.
	void OnDestroy()
	{
		banner.Destroy ();
		interstitial.Destroy ();
	}
}
