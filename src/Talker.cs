using System.Collections;
using UnityEngine;

/// <summary>
/// The voice of the app: spoken clips on one AudioSource, one at a time, while sounds are on in
/// UserSettings. Each Play call stops what was being said.
/// </summary>
public class Talker : MonoBehaviour
{
    public static Talker Instance;

    public AudioSource source;

    public AudioClip[] correctAnswerClips;
    public AudioClip[] wrongAnswerClips;
    public AudioClip[] winClips;
    public AudioClip[] mainSceneOpenedClips;
    public AudioClip[] noInternetClips;
    public AudioClip[] purchasePanelClips;
    public AudioClip[] videoDownloadClips;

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

    public void PlayAudio(AudioClip clip)
    {
        Stop();
        if (UserSettings.Instance.GetSoundsVal())
        {
            source.clip = clip;
            source.Play();
        }
    }

    /// <summary>
    /// Says the clips one after another, for example "find" and then the object's name.
    /// </summary>
    public void PlayAudio(AudioClip[] clips)
    {
        Stop();
        StartCoroutine(PlaySequence(clips));
    }

    IEnumerator PlaySequence(AudioClip[] clips)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (UserSettings.Instance.GetSoundsVal())
            {
                source.clip = clips[i];
                source.Play();
            }
            yield return new WaitForSeconds(clips[i].length);
        }
    }

    public void Stop()
    {
        StopAllCoroutines();
        source.Stop();
    }

    /// <summary>
    /// One of the clips at random.
    /// </summary>
    void PlayAny(AudioClip[] clips)
    {
        PlayAudio(clips[Random.Range(0, clips.Length)]);
    }

    public void PlayOnCorrectAnswer()
    {
        PlayAny(correctAnswerClips);
    }

    public void PlayOnWrongAnswer()
    {
        PlayAny(wrongAnswerClips);
    }

    public void PlayWin()
    {
        PlayAny(winClips);
    }

    /// <summary>
    /// Says a win phrase and returns its clip, whose name is the phrase.
    /// </summary>
    public AudioClip PlayAndGetWinPopAudioClip()
    {
        AudioClip clip = winClips[Random.Range(0, winClips.Length)];
        PlayAudio(clip);
        return clip;
    }

    public void PlayOnMainSceneOpened()
    {
        PlayAny(mainSceneOpenedClips);
    }

    public void PlayOnNoInternetConnection()
    {
        PlayAny(noInternetClips);
    }

    public void PlayOnPurchasePanelOpened()
    {
        PlayAny(purchasePanelClips);
    }

    public void PlayOnVideoDownload()
    {
        PlayAny(videoDownloadClips);
    }
}
