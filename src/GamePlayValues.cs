using UnityEngine;

/// <summary>
/// Static flags shared by all scripts; they keep their values across scene loads until something
/// resets them.
/// </summary>
public class GamePlayValues : MonoBehaviour {

    //create a static variable for storing input type.
    public static bool isButtonsConrtol = true;
    public static bool isSteeringConrtol = true;

	public static  bool isAccelerometerConrtol;

    public static bool isMusicOn = true;

    public static bool isGamePaused;

    //create a variable to check whether game over or not.
    public static bool isLevelFailed;
    public static bool isLevelCompleted;
}
