/*
 * Each frame, mutes or resumes game audio from the saved SoundValue: 1 unpauses the listener and 0
 * pauses it.
 */
using UnityEngine;

public class AudioListnerController : MonoBehaviour 
{

	public AudioListnerController()
	{

	}
	                     
	void Start () 
	    {
		
		}

	// Update is called once per frame
	void Update () 
	{
		if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			AudioListener.pause = false;
		}
		if (PlayerPrefs.GetInt ("SoundValue") == 0) {
			AudioListener.pause = true;
		}
	
		}
}
