/*
 * Loads the main scene synchronously as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MediaPlayerIntro : MonoBehaviour
{
    public void Start()
    {
        SceneManager.LoadScene(SceneDelegates.MAIN_SCENE);
    }
}
