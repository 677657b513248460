using UnityEngine;

/// <summary>
/// The background music, started with the app and paused while music is off in UserSettings.
/// </summary>
public class BackGroundMusic : MonoBehaviour
{
    public static BackGroundMusic Instance;

    public AudioSource source;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Started even when music is off, then paused, so resuming always has a track to go on with.
    /// </summary>
    void Start()
    {
        source.Play();
        if (!UserSettings.Instance.GetBGMusicVal())
        {
            source.Pause();
        }
    }

    public void PauseBackGroundMusic()
    {
        source.Pause();
    }

    public void ResumeBackGroundMusic()
    {
        source.UnPause();
    }
}
