using UnityEngine;

/// <summary>
/// Used once in the begning
/// </summary>
public class FirstScript : MonoBehaviour 
{

	void Awake () 
    {
        // This only reads the key. It stays "first time" until something writes FIRST_TIME_KEY.
        AppConstants.IS_FIRST_TIME = !PlayerPrefs.HasKey(AppConstants.FIRST_TIME_KEY);
        // Keeps the screen from dimming while children play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
