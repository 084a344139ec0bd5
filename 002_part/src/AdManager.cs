using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

	private bool loaded = false;
	private InterstitialAd interstitial;

	private void Awake()
	{
		Debug.Log ("obudzilem sie");
		this.RequestBanner();
		LoadInterstitial();
	}

	private void Update(){
		if (loaded == false) {
			Debug.Log ("updateuje");
			LoadInterstitial ();
		}
	}
	private void LoadInterstitial()
	{
		Debug.Log ("2222222 Wczytuje rekalmeeeeeeeeeeeeeeeeeeeeeee");
		#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		//inicjalizacje
		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd (request);//ladowanie reklamy
		loaded = true;//czy reklama zostala zaladowana

		Debug.Log ("wczytallleeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeem");
	}
	private void RequestInterstitial()
	{
		Debug.Log ("probuje pokazac reklame");
		//sprawdzam czy reklama zostala zaladowana
		if (loaded ) 
		{
			Debug.Log ("Reklama z AdMoba się właśnie włącza...");
			interstitial.Show ();//wyswietl
			loaded = false;//wylacz reklame (ale nie zostala odmontowana z pamięci

		} else 
		{
			Debug.Log ("Nie znaleziono reklam do załadowania...");
		}
	}

	/// <summary>
	/// Banery
	/// </summary>
	private void RequestBanner()
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif



		BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

}
