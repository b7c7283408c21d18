using UnityEngine;

public class TargetScript : MonoBehaviour 
{
	public Transform[] target;
	public int i;
	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	Debug.Log ("I == " + i);
	
		// i must stay below target.Length; FlagScript adds one per flag collected.
		transform.LookAt (target [i]);

	}




}
