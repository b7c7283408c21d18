/*
 * Counts down flags: when the player enters this trigger, it plays the shared flag sound, shows
 * the lowered count, hides itself and reveals the next target.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlagScript : MonoBehaviour 
{
    GameObject flagSound;
	public TargetScript ts;
	public GameObject NextTarget; 
	public Text scrTxt;
	public int totalFalgs;
	// Use this for initialization
	void Start () 
	{
        flagSound = GameObject.Find("FlagSound");
        scrTxt.text = totalFalgs.ToString ();

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider collider)
     {
         if (collider.gameObject.tag == "Player") 
         {
            flagSound.GetComponent<AudioSource>().Play();
            totalFalgs--;
			scrTxt.text = totalFalgs.ToString ();
             gameObject.SetActive(false);
			// Advancing ts.i makes TargetScript aim at the next entry in its target array.
			ts.i++;
			NextTarget.gameObject.SetActive(true);
         }


     }
}
