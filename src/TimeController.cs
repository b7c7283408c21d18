/*
 * Runs a level countdown: a repeating invoke takes one second off each second, and Update borrows
 * from minutes and fails the level once both reach zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour
{
	public GameObject LvlFailSound;
    public Text timerText;
	public float secondsRemaining;

    public float minuites;

    public bool isLvlfld = false;

    public bool isInokeRepeating = true;
	// Use this for initialization
	void Start () 
	{
		InvokeRepeating ("secondsTimeRemaining", 1.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
        isInokeRepeating = false;
        // Exact float comparison works only while both values stay whole numbers; for 1 min 0 s,
        // the first frame shows 0 : 59.
        if (secondsRemaining == 0 && minuites != 0)
        {
            minuites--;
            secondsRemaining = 59;
        }
        if (minuites == 0 && secondsRemaining == 0 && isLvlfld == false)
        {
			Debug.Log("time end");
			GamePlayValues.isLevelFailed = true;
			LvlFailSound.gameObject.SetActive(true);
            timerText.gameObject.SetActive(false);
            isLvlfld = true;
        }

        timerText.text = minuites + " : " + secondsRemaining;
	}

    void secondsTimeRemaining()
    {
        secondsRemaining--;
    }
}
