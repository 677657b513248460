using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between scenes and keeps what Back does in the current scene. While a scene loads the
/// loading screen shows; with autoFadeOut it goes once the scene is up, otherwise the scene calls
/// Loaded when it is ready.
/// </summary>
public class GameSceneChanger : MonoBehaviour
{
    public static GameSceneChanger Instance;

    public GameObject loadingScreen;

    private Action _back;
    private bool _autoFadeOut;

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

    void Start()
    {
        SceneDelegates.Instance.AnyScene += SceneLoaded;
    }

    /// <summary>
    /// Helpers hide and the Back action is cleared, so each scene sets its own.
    /// </summary>
    public void ChangeScene(string sceneName, bool autoFadeOut)
    {
        _autoFadeOut = autoFadeOut;
        _back = null;
        HelperManager.Instance.HideWhenSceneLoads();
        if (loadingScreen != null)
        {
            loadingScreen.SetActive(true);
        }
        SceneManager.LoadScene(sceneName);
    }

    public void Home()
    {
        ChangeScene(SceneDelegates.MAIN_SCENE, true);
    }

    void SceneLoaded()
    {
        if (_autoFadeOut)
        {
            Loaded();
        }
    }

    /// <summary>
    /// The scene is ready: the loading screen goes.
    /// </summary>
    public void Loaded()
    {
        if (loadingScreen != null)
        {
            loadingScreen.SetActive(false);
        }
    }

    public void SetHome()
    {
        _back = Home;
    }

    public void SetBack(Action back)
    {
        _back = back;
    }

    public void SetNone()
    {
        _back = null;
    }

    /// <summary>
    /// Runs the current scene's Back action; with none set, nothing happens.
    /// </summary>
    public void Navigate()
    {
        if (_back != null)
        {
            _back();
        }
    }
}
