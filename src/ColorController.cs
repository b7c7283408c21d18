/*
 * Each frame, sets the truck's material texture from the saved Color preference, so a choice
 * stored elsewhere shows up without a scene reload.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {

    public GameObject truck;

    public Texture RedT;

    public Texture yellowT;

    public Texture greenT;

     public Texture  purpleT;

     public Texture mixT;

    public ColorController()
    {

    }
    
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
        
        // Values 1 to 4 pick red, yellow, purple and mix; any other value, including 0 for an
        // unset key, leaves the current texture unchanged.
        if (PlayerPrefs.GetInt("Color") == 1)
        {
            truck.GetComponent<Renderer>().material.mainTexture = RedT;
        }
         if (PlayerPrefs.GetInt("Color") == 2)
        {
            truck.GetComponent<Renderer>().material.mainTexture = yellowT;
        }
          if (PlayerPrefs.GetInt("Color") == 3)
        {
            truck.GetComponent<Renderer>().material.mainTexture = purpleT;
        }
           if (PlayerPrefs.GetInt("Color") == 4)
        {
            truck.GetComponent<Renderer>().material.mainTexture = mixT;
        }
	}
}
