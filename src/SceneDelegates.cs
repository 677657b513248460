using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Tells the app which scene has loaded. AnyScene is raised on every load, then MainScene for the
/// main scene or GameScene for any other. The events come one frame after the load, once the new
/// scene's objects have run Start. Subscribers that were destroyed with their scene are dropped.
/// </summary>
public class SceneDelegates : MonoBehaviour
{
    public const string MAIN_SCENE = "MainScene";

    public static SceneDelegates Instance;

    public event Action AnyScene;
    public event Action MainScene;
    public event Action GameScene;

    private string _currentSceneName = string.Empty;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneLoaded += SceneLoaded;
        }
        else
        {
            Destroy(this);
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            SceneManager.sceneLoaded -= SceneLoaded;
        }
    }

    public string GetCurrentSceneName()
    {
        return _currentSceneName;
    }

    void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        _currentSceneName = scene.name;
        StartCoroutine(RaiseAfterStart(scene.name));
    }

    IEnumerator RaiseAfterStart(string sceneName)
    {
        yield return null;
        AnyScene = DropDestroyed(AnyScene);
        if (AnyScene != null)
        {
            AnyScene();
        }
        if (sceneName == MAIN_SCENE)
        {
            MainScene = DropDestroyed(MainScene);
            if (MainScene != null)
            {
                MainScene();
            }
        }
        else
        {
            GameScene = DropDestroyed(GameScene);
            if (GameScene != null)
            {
                GameScene();
            }
        }
    }

    /// <summary>
    /// The event without the handlers of components destroyed with their scene.
    /// </summary>
    static Action DropDestroyed(Action sceneEvent)
    {
        if (sceneEvent == null)
        {
            return null;
        }
        Action live = null;
        foreach (Action handler in sceneEvent.GetInvocationList())
        {
            UnityEngine.Object owner = handler.Target as UnityEngine.Object;
            if (handler.Target is UnityEngine.Object && owner == null)
            {
                continue;
            }
            live += handler;
        }
        return live;
    }
}
