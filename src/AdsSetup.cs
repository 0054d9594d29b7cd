using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using GoogleMobileAds;

/// <summary>
/// Persists across scenes so the one banner and interstitial outlive every scene load.
/// </summary>
public class AdsSetup : MonoBehaviour {

	

	bool once = false;
	private string levelName = "Start";
	private bool showedAd;
	private InterstitialAd interstitialResults;
	BannerView bannerView;
	AdRequest request;

	// Use this for initialization
	void Start () {
		showedAd = false;
		//google ads banner for the whole game
		DontDestroyOnLoad(gameObject);
		interstitialResults = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		request = new AdRequest.Builder().Build();
		interstitialResults.LoadAd(request);

		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

		if(!showedAd && interstitialResults.IsLoaded() && levelName == "Results"){
			showedAd = true;
			interstitialResults.Show();
		}

	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Runs after each scene load. The interstitial is shown only on Results and only if already
	/// loaded; on any other scene it is destroyed and a new one is created and loaded. The banner
	/// is hidden by destroying it on Splash and shown elsewhere.
	/// </summary>
	void OnLevelWasLoaded(){
		levelName = Application.loadedLevelName;

		if(levelName != "Results"){
			interstitialResults.Destroy();
			interstitialResults = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
			interstitialResults.LoadAd(request);
		}else{
			if(interstitialResults.IsLoaded()){
				interstitialResults.Show();
			}
		}


		if(levelName == "Splash"){
			bannerView.Destroy();
		}else{
			bannerView.Show();
		}

		showedAd = false; //show once again on the results --> load again

	}
}
