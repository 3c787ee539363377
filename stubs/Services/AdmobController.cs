// Stand-in for the ad service (banner and interstitials), compiled with the game: no ad is fetched or
// shown. It keeps only the state the menu asks about and reports each call in the log.
using UnityEngine;

public class AdmobController : MonoBehaviour {
	private bool interstitialLoaded=false;
	public bool bannerShown=false;

	void Awake() {
		// Le même objet sert à chaque retour au menu
		DontDestroyOnLoad(gameObject);
	}
	public void initInterstitial() {
		Debug.Log("Admob: initInterstitial");
	}
	public void loadInterstitial() {
		interstitialLoaded=true;
		Debug.Log("Admob: loadInterstitial");
	}
	public bool isInterstitielLoaded() {
		return interstitialLoaded;
	}
	public void showInterstitial() {
		interstitialLoaded=false;
		Debug.Log("Admob: showInterstitial");
	}
	public void showAd() {
		bannerShown=true;
		Debug.Log("Admob: showAd");
	}
	public void hideAd() {
		bannerShown=false;
		Debug.Log("Admob: hideAd");
	}
	public bool isAdMini() {
		return false;
	}
	public void pauseAd() {
		Debug.Log("Admob: pauseAd");
	}
	public void resumeAd() {
		Debug.Log("Admob: resumeAd");
	}
}
