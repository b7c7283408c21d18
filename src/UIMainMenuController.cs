/*
 * Runs the main menu. Each public method is a button handler that plays the click from btnSound's
 * AudioSource, switches which of the main, help and exit panels is active, and in some cases shows
 * an interstitial through the ADmob object's AndroidGoogleAdsExample before asking it to load
 * another. The sound setting is kept in PlayerPrefs under "SoundValue": OnSound writes it, and
 * Update reads it back every frame to keep the static isSound flag, SoundCross and btnSound in
 * step. Escape or onExit opens the exit panel, where OnExitYes quits and OnExitNo returns to the
 * main panel.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class UIMainMenuController : MonoBehaviour {

	const string MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
	const string MY_INTERSTISIALS_AD_UNIT_ID  = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public GameObject MainPanel;
	public GameObject btnSound;
	public GameObject HelpPanel;
	public GameObject ADmob;
	public GameObject SoundCross;
	public GameObject exitPanel;
	GoogleMobileAdBanner banner1;
	/// <summary>
	/// Static, so it keeps its value across scene loads within one run, though Update overwrites it
	/// from PlayerPrefs whenever SoundValue is 0 or 1.
	/// </summary>
	static  bool isSound = true;

	void Start ()
	{
		// Unity Ads is initialized here, before Update and onExit call Advertisement.IsReady.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		ADmob.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();

		}


	void Update ()
	{

		// Escape, which is also the Android back key, does the same as onExit but without the
		// click sound. The Unity ad is shown only when IsReady says one is available.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			exitPanel.gameObject.SetActive (true);
			MainPanel.gameObject.SetActive (false);
			HelpPanel.gameObject.SetActive (false);
			if (Advertisement.IsReady ()) {
					Advertisement.Show ();
		}
	}

		// A missing SoundValue key reads as 0, so the first run takes the second branch. A value
		// of 1 sets isSound false, hides SoundCross and shows btnSound, while 0 does the reverse.
		// Any other value leaves everything as it is.
		if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			isSound = false;
			SoundCross.gameObject.SetActive (false);
			btnSound.gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("SoundValue") == 0) {
				isSound = true;
			SoundCross.gameObject.SetActive (true);
			btnSound.gameObject.SetActive (false);

		}

	}

	/// <summary>
	/// Flips isSound and stores the new state, writing 1 when it becomes false and 0 when it
	/// becomes true. For example, with isSound true this stores 1 and hides SoundCross, and the
	/// next Update then shows btnSound.
	/// </summary>
	public void OnSound ()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		if (isSound) {
			
			isSound = false;
			PlayerPrefs.SetInt ("SoundValue", 1);
			SoundCross.gameObject.SetActive (false);
			Debug.Log ("ONN");
		} else if (isSound == false) {
			
			isSound = true;
			PlayerPrefs.SetInt ("SoundValue", 0);
			SoundCross.gameObject.SetActive (true);
			Debug.Log ("Off");
		}
	}

	/// <summary>
	/// After showing the interstitial it requests another one, so the next handler that calls
	/// ShowInterstitialAd has a fresh one to use.
	/// </summary>
	public void OnPlay ()
	{
		Application.LoadLevel ("VehicleSelection");
		btnSound.GetComponent<AudioSource> ().Play ();
		ADmob.GetComponent<AndroidGoogleAdsExample> ().ShowInterstitialAd ();
		ADmob.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();
	}

	public void RateUs ()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.monstertruckgamesforkids");

	}

	/// <summary>
	/// Only the help panel stays visible, and OnHelpBack reverses this.
	/// </summary>
	public void OnHelp ()
	{
		
		btnSound.GetComponent<AudioSource> ().Play ();
		HelpPanel.gameObject.SetActive (true);
		MainPanel.SetActive (false);
		exitPanel.gameObject.SetActive (false);
		ADmob.GetComponent<AndroidGoogleAdsExample> ().ShowInterstitialAd ();
		ADmob.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();
	}

	public void OnExitYes ()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		Application.Quit ();
	}

	public void OnExitNo ()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		exitPanel.gameObject.SetActive (false);
		MainPanel.SetActive (true);
	}

	/// <summary>
	/// This button version of the Escape path also plays the click sound.
	/// </summary>
	public  void onExit ()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		exitPanel.gameObject.SetActive (true);
		MainPanel.gameObject.SetActive (false);
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}

	}

	public void OnHelpBack ()
	{
		MainPanel.gameObject.SetActive (true);
		exitPanel.gameObject.SetActive (false);
		HelpPanel.gameObject.SetActive (false);
		ADmob.GetComponent<AndroidGoogleAdsExample> ().ShowInterstitialAd ();
		ADmob.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();
	}

	public void OnMore ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
