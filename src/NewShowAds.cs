using UnityEngine;

public class NewShowAds : MonoBehaviour {

	int adNumber;
	// Use this for initialization
	void Start () {

		adNumber = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Polled every frame, so any script can request an ad by saving a code under "ads"; a
		// missing key reads as 0.
		adNumber = PlayerPrefs.GetInt ("ads");

		switch (adNumber) {

		case 0:
			//Nothing		
			break;

		case 1: 
			//Just Show Banner
			print ("ShowBanner ______________");
			AdsManager.Instance.showBanner ();
			// Reset to 0 so each request shows once, not every frame.
			PlayerPrefs.SetInt ("ads", 0);
			break;

		case 2: 
			//Just Show Heyzap or Unity Video Ads
			print ("HayZapShow ______________");
			AdsManager.Instance.showUnityHeyzap ();
			PlayerPrefs.SetInt ("ads", 0);
			break;

		case 3: 
			//just show Admob Ads
			print ("Admonb ADDDs___________");
			AdsManager.Instance.ShowInterstitail ();
			PlayerPrefs.SetInt ("ads", 0);
			break;
		case 4: 
			//just Unity ads OR Admob ads or both
			print ("Unity ads OR Admonb ADDDs _____________");
			AdsManager.Instance.showUnityAdmob ();
			PlayerPrefs.SetInt ("ads", 0);
			break;

		case 5: 
			//just show Admob Ads
			print ("StarApps___________");
			AdsManager.Instance.ShowInterstitail ();	
			PlayerPrefs.SetInt ("ads", 0);
			break;

		default:
			print ("Nothing to show");
			// Clearing unknown codes stops this message repeating every frame.
			PlayerPrefs.SetInt ("ads", 0);
			break;
		}
	}
}
