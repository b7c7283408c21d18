/*
 * Drives the level selection menu. Start ensures unlockedLevels is at least 1 and shows an
 * interstitial ad. Update hides padlocks according to that value and follows the sound setting.
 * Each button handler loads its level only when its padlock is hidden, so a padlock's active state
 * is the handlers' only gate and unlocking depends on Update having run.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour {

    public GameObject btnSound;
	public GameObject ADMOB;

	public GameObject loading;

	int unLockedLevels;
	
    //create a variable to store the created level number.
    int levelNo;
	public  GameObject lock2;
	public  GameObject lock3;
	public  GameObject lock4;
	public  GameObject lock5;
	public  GameObject lock6;
	public  GameObject lock7;

	void Start () {

		// Resets the global time scale to 1, since it persists across scene loads.
		Time.timeScale = 1;
		unLockedLevels = PlayerPrefs.GetInt ("unlockedLevels");
		// GetInt returns 0 for a missing key, so a first run stores 1; the field itself keeps 0,
		// but Update reads the preference directly.
		if (unLockedLevels == 0) {
			PlayerPrefs.SetInt ("unlockedLevels", 1);		
		}
		// Load, show, load: the same order each handler uses, leaving a load as the last call.
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		
		// Hides the loading overlay; handlers turn it back on when they start a level load.
		loading.gameObject.SetActive(false);

		
		btnSound.GetComponent<AudioSource>().Play ();

    }


    /// <summary>
    /// Runs every frame, so a change to either preference shows without a scene reload; padlocks
    /// are only ever hidden here, never shown again.
    /// </summary>
    void Update()
    {
		
		// A value of N hides locks 2 to N, and 7 or more (8 once level 7 is finished) hides them all.
		// A value of 1 keeps every lock.
		if (PlayerPrefs.GetInt("unlockedLevels") == 1) 
		{
		}
		else if(PlayerPrefs.GetInt("unlockedLevels") == 2)
		{
			lock2.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("unlockedLevels") == 3)
		{
			lock2.gameObject.SetActive(false);
			lock3.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("unlockedLevels") == 4)
		{
			lock2.gameObject.SetActive(false);
			lock3.gameObject.SetActive(false);
			lock4.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("unlockedLevels") == 5)
		{
			lock2.gameObject.SetActive(false);
			lock3.gameObject.SetActive(false);
			lock4.gameObject.SetActive(false);
			lock5.gameObject.SetActive(false);
		}else if(PlayerPrefs.GetInt("unlockedLevels") == 6)
		{
			lock2.gameObject.SetActive(false);
			lock3.gameObject.SetActive(false);
			lock4.gameObject.SetActive(false);
			lock5.gameObject.SetActive(false);
			lock6.gameObject.SetActive(false);
		}else if(PlayerPrefs.GetInt("unlockedLevels") >= 7)
		{
			lock2.gameObject.SetActive(false);
			lock3.gameObject.SetActive(false);
			lock4.gameObject.SetActive(false);
			lock5.gameObject.SetActive(false);
			lock6.gameObject.SetActive(false);
			lock7.gameObject.SetActive(false);
		}
		
		
		// Sound 0 deactivates the button sound object, so later Play calls on it give no audio;
		// other values leave it as it is.
		if (PlayerPrefs.GetInt ("SoundValue") == 0){
			btnSound.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			btnSound.gameObject.SetActive (true);
		}
        
    }




    public void OnBackClick()
    {
        btnSound.GetComponent<AudioSource>().Play();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
		
        Application.LoadLevel("VehicleSelection");
        // because we are going back to "VehicleSelection" scene.
        
    }




    /// <summary>
    /// Level 1 has no padlock check, so it always opens.
    /// </summary>
    public void OnOne()
    {
        btnSound.GetComponent<AudioSource>().Play();
		
        // Code after LoadLevel still runs in this call, so the level number is still saved and the
        // ad and overlay calls still happen.
        Application.LoadLevel("Level1");
        //store the value of level number into "levelNumber" Key.
        PlayerPrefs.SetInt("levelNumber", 1);
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();

		loading.gameObject.SetActive(true);
        
    }

    public void two()
    {
        btnSound.GetComponent<AudioSource>().Play();
        // Level 2 loads only when Update has hidden lock2 (unlockedLevels of 2 or more); the ad is
        // shown either way.
        if (!lock2.activeSelf)
        {
            Application.LoadLevel("Level2");
			
            PlayerPrefs.SetInt("levelNumber", 2);
			loading.gameObject.SetActive(true);
        }
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }

    /// <summary>
    /// three, four and five follow the same pattern as two, each with its own padlock.
    /// </summary>
    public void three()
    {
        btnSound.GetComponent<AudioSource>().Play();
        if (!lock3.activeSelf)
        {
           
			Application.LoadLevel("Level3");
			
            PlayerPrefs.SetInt("levelNumber", 3);
				loading.gameObject.SetActive(true);

        }
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }

    public void four()
    {
        btnSound.GetComponent<AudioSource>().Play();
        if (!lock4.activeSelf)
        {
          
				Application.LoadLevel("Level4");
            
				
            PlayerPrefs.SetInt("levelNumber", 4);
			loading.gameObject.SetActive(true);
        }
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }

    public void five()
    {
        btnSound.GetComponent<AudioSource>().Play();
        if (!lock5.activeSelf)
        {
           
				Application.LoadLevel("Level5");
            
				
            PlayerPrefs.SetInt("levelNumber", 5);
			loading.gameObject.SetActive(true);
        }
		ADMOB.GetComponent<AndroidGoogleAdsExample>().ShowInterstitialAd();
		ADMOB.GetComponent<AndroidGoogleAdsExample>().LoadInterstitialAd();
    }

    /// <summary>
    /// Unlike two to five, six and seven show no ad, whether or not the level opens.
    /// </summary>
    public void six()
    {
        btnSound.GetComponent<AudioSource>().Play();
        if (!lock6.activeSelf)
        {
          
				Application.LoadLevel("Level6");
            
            PlayerPrefs.SetInt("levelNumber", 6);
			loading.gameObject.SetActive(true);
        }

    }

	
	/// <summary>
	/// Gated by lock7, which Update hides for any unlockedLevels of 7 or more.
	/// </summary>
	public void seven()
	{
		btnSound.GetComponent<AudioSource>().Play();
		if (!lock7.activeSelf)
		{
			
			Application.LoadLevel("Level7");
			
			PlayerPrefs.SetInt("levelNumber", 7);
			loading.gameObject.SetActive(true);
		}
		
	}
	
}
