/*
 * Runs the in-level HUD. Each frame it watches the static GamePlayValues flags, and the first time
 * a level fails or completes it freezes time, mutes the camera's AudioSource, hides the banner,
 * shows a ready Unity ad and swaps in the fail or complete panel. When a level is completed it
 * also raises unlockedLevels in PlayerPrefs, and OnNextClick uses the saved levelNumber to pick
 * the next scene. The pause, resume, restart, next and menu buttons clear both flags. The press
 * and release handlers set public movement booleans, and OnCameraClick steps the VehicleCamera
 * through five presets.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UINController : MonoBehaviour {

	/// <summary>
	/// Makes the end-of-level handling run only once per scene instance. Nothing here resets it, so
	/// a later change to the flags in the same scene is ignored until the scene reloads.
	/// </summary>
	bool isAd = false;

	public GameObject mainCamera;
	public GameObject ADMOB;
	public GameObject levelCompleteSound;
	public GameObject levelFailSound;
	public GameObject BtnSound;
	public GameObject PausePanel;
	public GameObject CompletePanel;
	public GameObject FailPanel;
	public GameObject GamePanel;
	public  bool isMoveForward;
	public  bool isMoveBackward;
	public bool isMoveRight;
	public bool isMoveLeft;
	/// <summary>
	/// Index of the camera preset to apply next. It starts at 1, so the first press applies the
	/// timesclick == 1 preset.
	/// </summary>
	int  timesclick = 1;
	int unLockedLevels;
	int levelNo;
	/// <summary>
	/// Ensures the unlock write happens at most once per scene load.
	/// </summary>
	bool islevel = true;


	void  Start ()
	{
		// Replaces the inspector value with the object tagged MainCamera. Update mutes this object
		// and OnCameraClick changes its VehicleCamera.
		mainCamera  = GameObject.FindGameObjectWithTag("MainCamera");
		levelNo =  PlayerPrefs.GetInt("levelNumber");
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();
		// Creates the banner when the scene starts. Update and OnPauseClick hide it, and
		// OnResumeClick shows it again.
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().CreateBannerUpperCneter ();
	}


	
	void Update()	
	{
		// The fail branch sets isAd before the complete check runs. So if both flags are true in
		// the same frame, only the fail branch takes effect.
		if(GamePlayValues.isLevelFailed == true && !isAd)			
		{
			isAd =  true;
			mainCamera.GetComponent<AudioSource>().enabled=false;
				ADMOB.GetComponent<AndroidGoogleAdsExample> ().B1Hide ();
				if (Advertisement.IsReady())
				{
					Advertisement.Show();
				}
				Debug.Log("LevelFail");
				// Setting timeScale to 0 stops scaled time behind the panel. OnRestartClick,
				// OnResumeClick and OnNextClick set it back to 1.
				Time.timeScale=0;
				GamePanel.gameObject.SetActive(false);
				PausePanel.gameObject.SetActive(false);
				CompletePanel.gameObject.SetActive(false);
				FailPanel.gameObject.SetActive(true);
				levelFailSound.GetComponent<AudioSource>().enabled=true;

		}
		if(GamePlayValues.isLevelCompleted==true && !isAd)
		{
			isAd=true;
			mainCamera.GetComponent<AudioSource>().enabled=false;

			ADMOB.GetComponent<AndroidGoogleAdsExample> ().B1Hide ();
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
			Time.timeScale=0;
				GamePanel.gameObject.SetActive(false);
				PausePanel.gameObject.SetActive(false);
				FailPanel.gameObject.SetActive(false);
				CompletePanel.gameObject.SetActive(true);
				levelCompleteSound.GetComponent<AudioSource>().enabled=true;

			// Sets unlockedLevels to the finished level plus one, with level 0 treated like level
			// 1. The write happens only when the stored value is at or below that target, so it
			// never goes down. For example, finishing level 3 with unlockedLevels 2 stores 4, but
			// with unlockedLevels 6 it stays 6. Saved levels above 7 change nothing. When the
			// write happens, levelNumber is rewritten with its own value, except that 0 becomes 1.
			if(islevel==true)
			{
				islevel=false;
				levelNo =  PlayerPrefs.GetInt("levelNumber");
				if(PlayerPrefs.GetInt("levelNumber")==0 || PlayerPrefs.GetInt("levelNumber")==1)
				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=2)
					{
						PlayerPrefs.SetInt("levelNumber",1);
						PlayerPrefs.SetInt("unlockedLevels",2);
					}

				}

				else if(PlayerPrefs.GetInt("levelNumber")==2)

				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=3)
					{
						PlayerPrefs.SetInt("levelNumber",2);
						PlayerPrefs.SetInt("unlockedLevels",3);
					}
				}

				else if(PlayerPrefs.GetInt("levelNumber")==3)
				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=4)
					{
						PlayerPrefs.SetInt("levelNumber",3);
						PlayerPrefs.SetInt("unlockedLevels",4);
					}
				}
					
				else if(PlayerPrefs.GetInt("levelNumber")==4)
				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=5)
					{
						PlayerPrefs.SetInt("levelNumber",4);
						PlayerPrefs.SetInt("unlockedLevels",5);
					}
				}
				else if(PlayerPrefs.GetInt("levelNumber")==5)
				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=6)
					{
					PlayerPrefs.SetInt("levelNumber",5);
					PlayerPrefs.SetInt("unlockedLevels",6);
					}

				}
				else if(PlayerPrefs.GetInt("levelNumber")==6)
				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=7)
					{
						PlayerPrefs.SetInt("levelNumber",6);
						PlayerPrefs.SetInt("unlockedLevels",7);
					}
				}
				else if(PlayerPrefs.GetInt("levelNumber")==7)
				{
					if(PlayerPrefs.GetInt("unlockedLevels")<=8)
					{
						PlayerPrefs.SetInt("levelNumber",7);
						PlayerPrefs.SetInt("unlockedLevels",8);
					}
				}

			}

		}
		Debug.Log("levelNumber =========== "+PlayerPrefs.GetInt("levelNumber"));
	}	

	/// <summary>
	/// Both flags are cleared here because they are static and would still be set when the loaded
	/// scene starts.
	/// </summary>
	public void	OnMenuClick()
	{
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted=false;
		BtnSound.GetComponent<AudioSource>().Play();
		Application.LoadLevel("MainMenu");
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().ShowInterstitialAd ();
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();
	}

	/// <summary>
	/// Reloads the current scene by index. The flags and timeScale are reset first because both are
	/// static and outlast the load.
	/// </summary>
	public void	OnRestartClick()
	{
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted=false;
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);
		PausePanel.gameObject.SetActive(false);
		CompletePanel.gameObject.SetActive(false);
		FailPanel.gameObject.SetActive(false);
		BtnSound.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Reverses OnPauseClick by showing the banner again, restoring time and bringing back the game
	/// panel.
	/// </summary>
	public void	OnResumeClick()
	{
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().B1Show ();
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted=false;
		Time.timeScale=1;
				GamePanel.gameObject.SetActive(true);
				PausePanel.gameObject.SetActive(false);
				CompletePanel.gameObject.SetActive(false);
				FailPanel.gameObject.SetActive(false);
				BtnSound.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Picks the next scene from the saved levelNumber. A value of 0 or 1 loads Level2 and stores
	/// 2, and each value up to 6 loads the next level and stores its number. A value of 7 loads
	/// Level8 and leaves levelNumber at 7. Any other value loads nothing, but the panels are still
	/// switched and time still resumes.
	/// </summary>
	public void	OnNextClick()
	{
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted=false;
		BtnSound.GetComponent<AudioSource>().Play();
		GamePanel.SetActive(true);
		CompletePanel.SetActive(false);
		FailPanel.SetActive(false);
		Time.timeScale=1;

		if(PlayerPrefs.GetInt("levelNumber")==0 || PlayerPrefs.GetInt("levelNumber")==1)
		{
			{
				Application.LoadLevel ("Level2");
				PlayerPrefs.SetInt("levelNumber",2);
			}
		}

		else if(PlayerPrefs.GetInt("levelNumber")==2)
		{
			Application.LoadLevel("Level3");
			PlayerPrefs.SetInt("levelNumber",3);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==3)
		{
			Application.LoadLevel("Level4");
			PlayerPrefs.SetInt("levelNumber",4);
			
		}
		else if(PlayerPrefs.GetInt("levelNumber")==4)
		{
			Application.LoadLevel("Level5");
			PlayerPrefs.SetInt("levelNumber",5);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==5)
		{
			Application.LoadLevel("Level6");
			PlayerPrefs.SetInt("levelNumber",6);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==6)
		{
			Application.LoadLevel("Level7");
			PlayerPrefs.SetInt("levelNumber",7);
		}
		else if(PlayerPrefs.GetInt("levelNumber")==7)
		{

			Application.LoadLevel("Level8");
			PlayerPrefs.SetInt("levelNumber",7);
		}

	}


	/// <summary>
	/// Both flags are cleared so that Update does not switch to a result panel while paused. An
	/// interstitial is shown on every pause.
	/// </summary>
	public void OnPauseClick()
	{
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().B1Hide ();
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.isLevelCompleted=false;
		PausePanel.gameObject.SetActive(true);
		GamePanel.gameObject.SetActive(false);
		CompletePanel.gameObject.SetActive(false);
		FailPanel.gameObject.SetActive(false);
		Time.timeScale=0;
		BtnSound.GetComponent<AudioSource>().Play();
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().ShowInterstitialAd ();
		ADMOB.GetComponent<AndroidGoogleAdsExample> ().LoadInterstitialAd ();
	}

	/// <summary>
	/// The press and release handlers come in pairs. Each pair sets its public flag on press and
	/// clears it on release, so the flag is true only while its button is held.
	/// </summary>
	public void OnRaceClickDown()
	{
		isMoveForward = true ;
	}

	public void OnRaceClickUp()
	{
		isMoveForward = false;
	}

	public void OnBreakClickDown()

	{
		isMoveBackward = true;
	}

	public void OnBreakClickUp()
	{
		isMoveBackward = false;
	}

	public void OnRightClickDown()
	{
		isMoveRight = true;
	}
	
	public void OnRightClickUp()
	{
		isMoveRight = false;
	}

	public void OnLeftClickDown()
	{
	    isMoveLeft = true;
	}

	public void OnLeftClickUp()
	{
		isMoveLeft = false ;
	}

	/// <summary>
	/// Applies the preset for the current timesclick and then moves to the next one. After preset 4
	/// it wraps to 0, so starting from 1 the order is 1, 2, 3, 4, 0 and then repeats. Presets 3 and
	/// 4 differ only in yRotation, -90 versus 90.
	/// </summary>
	public void OnCameraClick()
	{
		if (timesclick == 0) {
			mainCamera.GetComponent<VehicleCamera> ().Angle = 20;
			mainCamera.GetComponent<VehicleCamera> ().yRotation = 0;
			mainCamera.GetComponent<VehicleCamera> ().height = 1;
			mainCamera.GetComponent<VehicleCamera> ().distance = 10;
			timesclick++;
		} else if (timesclick == 1) {
			mainCamera.GetComponent<VehicleCamera> ().Angle = 90;
			mainCamera.GetComponent<VehicleCamera> ().yRotation = 0;
			mainCamera.GetComponent<VehicleCamera> ().height = 1;
			mainCamera.GetComponent<VehicleCamera> ().distance = 15.1f;
			timesclick++;
		} else if (timesclick == 2) {
			mainCamera.GetComponent<VehicleCamera> ().Angle = 16.96f;
			mainCamera.GetComponent<VehicleCamera> ().yRotation = 180;
			mainCamera.GetComponent<VehicleCamera> ().height = 2.32f;
			mainCamera.GetComponent<VehicleCamera> ().distance = 11.56f;

			timesclick++;
		} else if (timesclick == 3) {
			mainCamera.GetComponent<VehicleCamera> ().Angle = 9.53f;
			mainCamera.GetComponent<VehicleCamera> ().yRotation = -90;
			mainCamera.GetComponent<VehicleCamera> ().height = 1;
			mainCamera.GetComponent<VehicleCamera> ().distance = 10;
			timesclick++;
		} else if (timesclick == 4) {
			mainCamera.GetComponent<VehicleCamera> ().Angle = 9.53f;
			mainCamera.GetComponent<VehicleCamera> ().yRotation = 90;
			mainCamera.GetComponent<VehicleCamera> ().height = 1;
			mainCamera.GetComponent<VehicleCamera> ().distance = 10;
			timesclick = 0;
		}
		
	}
}
