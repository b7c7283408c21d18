/*
 * Drives the vehicle selection screen. Start restores timeScale to 1, which the level HUD leaves
 * at 0 on its menu path, and stores Color 1 as the default. OnNextColor cycles the truck's texture
 * and saves the matching number under "Color". OnNext and OnBack load the level selection or main
 * menu scene.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour {

	public GameObject btnSound;

	int colorNumber;
	int timesClick = 1;
	public GameObject truck;
	public Texture RedT ;
	public Texture yellowT ;
	public Texture greenT ;
	public Texture purpleT ;
	public Texture mixT; 

	void Start () 
	{
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Color",1); 

	}

	void Update () {

	
	}

	public void OnNext()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("LevelSelection");
	
	}

	public void OnBack()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Because timesClick starts at 1, presses show yellowT (2), purpleT (3), mixT (4), then RedT
	/// (1), and then the cycle repeats.
	/// </summary>
	public void OnNextColor()
	{
		btnSound.GetComponent<AudioSource> ().Play ();
		
		if (timesClick == 0) {
			truck.GetComponent<Renderer> ().material.mainTexture = RedT;
			PlayerPrefs.SetInt ("Color", 1); 
			timesClick++;
		} else if (timesClick == 1) {
			truck.GetComponent<Renderer> ().material.mainTexture = yellowT;
			PlayerPrefs.SetInt ("Color", 2); 
			timesClick++;
		}
		else  if (timesClick == 2) {
			truck.GetComponent<Renderer> ().material.mainTexture = purpleT;
				PlayerPrefs.SetInt ("Color", 3); 
				timesClick++;
	}
	else if (timesClick == 3) {
			truck.GetComponent<Renderer> ().material.mainTexture = mixT;
			PlayerPrefs.SetInt ("Color", 4); 
			timesClick=0;

		}
}
}
