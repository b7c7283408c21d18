/*
 * Reacts to the vehicle's contacts: hurdles and water set the shared fail flag, a LevelComplete
 * trigger sets the complete flag, and two named triggers retune VehicleCamera. Tag checks are
 * separate, so one contact can hit several branches.
 */
using UnityEngine;
using System.Collections;

public class LevelFailScript : MonoBehaviour
{

    GameObject mainCam;
	public GameObject gamepanel;

	public GameObject fire;

	// Use this for initialization
	void Start ()
	{
		mainCam = GameObject.FindGameObjectWithTag ("MainCamera");
		// This replaces any panel assigned in the Inspector with the scene object named GamePanel.
		gamepanel = GameObject.Find ("GamePanel");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "hurdle") {
			Debug.Log ("Level Fail =========");
			fire.gameObject.SetActive (true);
			gamepanel.SetActive (false);
			// The fail flag is set only after the one-second wait in wait.
			StartCoroutine (wait ());
		}
	}

	void OnTriggerEnter (Collider collider) 
	{
		if (collider.gameObject.tag == "water") 
		{
			// Water fails the level at once, with no delay, after turning off both camera follow
			// components.
			mainCam.GetComponent<SmoothFollow> ().enabled = false;
				mainCam.GetComponent<VehicleCamera> ().enabled = false;
			GamePlayValues.isLevelFailed = true;
		}
		if (collider.gameObject.tag == "LevelComplete") {
			Debug.Log ("LevelComplete");
			GamePlayValues.isLevelCompleted = true;
		}
		if (collider.gameObject.tag == "hurdle") {
         
			gamepanel.SetActive (false);
			StartCoroutine (wait ());

		}
		if (collider.gameObject.name == "CameraPos") {
			mainCam.GetComponent<VehicleCamera> ().Angle = 9.53f;
			mainCam.GetComponent<VehicleCamera> ().yRotation = 90;
			mainCam.GetComponent<VehicleCamera> ().height = 1f;
			mainCam.GetComponent<VehicleCamera> ().distance = 10f;
		}

		// Reverses CameraPos's 90 degree turn.
		if (collider.gameObject.name == "CameraPosChange") {

			mainCam.GetComponent<VehicleCamera> ().Angle = 20f;
			mainCam.GetComponent<VehicleCamera> ().yRotation = 0f;
			mainCam.GetComponent<VehicleCamera> ().height = 1f;
			mainCam.GetComponent<VehicleCamera> ().distance = 10f;
		}
      

    }

  
	IEnumerator wait(){

		yield return new WaitForSeconds(1);
		GamePlayValues.isLevelFailed = true;
	}
}
