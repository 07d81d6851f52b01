/*
 * Creates a Google Mobile Ads banner and interstitial once, keeps them in static fields, and
 * offers static calls to show or hide them. The first instance's Awake builds a top smart banner
 * and loads the first interstitial. Later instances find bannerView already set and return early.
 * Start hides the banner, and the show and hide calls do nothing in the editor. When an
 * interstitial closes, its handler destroys it and loads a fresh one, so another ad can be ready
 * for the next ShowInterStitial.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {
	static BannerView bannerView;
	static AdRequest request;
	static string BANNERID = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
	static string INTERSTITIALID = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
	public static InterstitialAd interstitial;

	
	
	public static string myURL = "market://search?q=pub:Example+Studio";

	private static int numAdsShow = 0;

	public static int GetNumAdsShow(){
		return numAdsShow;
	}
	
	public static bool firstPlay;

	static bool created = false;

	public static void ShowMoreGame(){
		Application.OpenURL (myURL);
	}

	void Awake() {
		if (bannerView != null){
			return;
		}

		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);

		interstitial = new InterstitialAd (INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
	

	
	void Start () {
		HideBanner ();
	}

	void NextScreen(){
		Application.LoadLevel ("Home");


	}
	
	void Update () {
	}

	public static void ShowBanner(){
		if(Application.isEditor)return;
		bannerView.Show ();
	}

	public static void HideBanner(){
		if(Application.isEditor)return;
		bannerView.Hide ();
	}

	public static void ShowInterStitial(){
		if(Application.isEditor)return;
		// An interstitial is shown only when numAdsShow is under 4 and the ad has finished
		// loading, and each one shown is counted. Otherwise the call does nothing and is not retried.
		if (numAdsShow < 4&&interstitial.IsLoaded()) {
			numAdsShow++;
			interstitial.Show ();
		}
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		//在结束的那一面重新装一个新的
		interstitial.Destroy();
		// The handler must be attached again because the old subscription belonged to the
		// destroyed ad object.
		interstitial = new InterstitialAd(INTERSTITIALID);
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(new AdRequest.Builder().Build());
		Debug.Log ("close called");
	}
	void OnDestroy(){
		if (Application.isEditor)return;
	}

}
