/*
 * Singleton for sound, music, auto-play and difficulty settings. The first instance to Awake loads
 * the three flags from PlayerPrefs and resets difficulty to Easy. Each setter writes its flag to
 * PlayerPrefs as 1 or 0, and the music setter also pauses or resumes background music. Difficulty
 * is never stored, so it is Easy after every launch.
 */
using UnityEngine;

public class UserSettings : MonoBehaviour
{

    public  DifficultyType difficultyType;

    public static UserSettings Instance;

    private const string SOUND_KEY = "settings_sound";
    private const string MUSIC_KEY = "settings_music";
    private const string AUTO_PLAY_KEY = "settings_auto_play";

    public bool isBGMuiscOn = true;
    public bool isAutoPlayOn = true;
    public bool isSoundsOn = true;

    public void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            difficultyType = DifficultyType.Easy;
            // A missing key defaults to 1, so a fresh install starts with everything on; any
            // stored value other than 1 reads as off.
            isSoundsOn = (PlayerPrefs.GetInt(SOUND_KEY, 1) == 1) ? true : false;
            isBGMuiscOn = (PlayerPrefs.GetInt(MUSIC_KEY, 1) == 1) ? true : false;
            isAutoPlayOn = (PlayerPrefs.GetInt(AUTO_PLAY_KEY, 1) == 1) ? true : false;
        }
        else
        {
            // Destroys only this component, leaving the duplicate's GameObject in place.
            Destroy(this);
        }
    }

    public void SetBGMusicVal(bool isTrue)
    {
        isBGMuiscOn = isTrue;
        if(isBGMuiscOn)
        {
            BackGroundMusic.Instance.ResumeBackGroundMusic();
        }
        else
        {
            BackGroundMusic.Instance.PauseBackGroundMusic();
        }
        PlayerPrefs.SetInt(MUSIC_KEY, isBGMuiscOn ? 1 : 0);
    }

    public bool GetBGMusicVal()
    {
        return isBGMuiscOn;
    }

    public void SetAutoPlayVal(bool isTrue)
    {
       isAutoPlayOn= isTrue;
        PlayerPrefs.SetInt(AUTO_PLAY_KEY, isTrue ? 1 : 0);
    }

    public bool GetAutoPlayVal()
    {
        return isAutoPlayOn;
    }

    public DifficultyType GetDifficultyType()
    {
        return difficultyType;
    }
    public void SetDifficultyType(int difficulty)
    {
        // The cast accepts any int, so callers must pass a value defined in DifficultyType.
        difficultyType = (DifficultyType)difficulty;
    }

    public void SetSoundsVal(bool isTrue)
    {
       isSoundsOn = isTrue;
        PlayerPrefs.SetInt(SOUND_KEY, isTrue ? 1 : 0);
    }

    public bool GetSoundsVal()
    {
        return isSoundsOn;
    }
}
