using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A game's assets, read by name from the Resources folder named in folder. The component starts
/// loading in Start, after the game has subscribed to loaded in its Awake; loaded is raised once
/// LoadAssets has finished.
/// </summary>
public class GameAssets : MonoBehaviour, IAsset
{
    public string folder;

    public event Action loaded;

    protected virtual void Start()
    {
        Load();
    }

    public virtual void Load()
    {
        StartCoroutine(LoadAssets());
    }

    /// <summary>
    /// Resources are read on demand by GetAsset, so loading only waits for the scene's first frame
    /// to pass before telling the game.
    /// </summary>
    protected virtual IEnumerator LoadAssets()
    {
        yield return null;
        PublishEvent();
    }

    protected void PublishEvent()
    {
        if (loaded != null)
        {
            loaded();
        }
    }

    /// <summary>
    /// The asset of that name and type under folder, or null when there is none.
    /// </summary>
    public T GetAsset<T>(string name) where T : UnityEngine.Object
    {
        string path = string.IsNullOrEmpty(folder) ? name : folder + "/" + name;
        return Resources.Load<T>(path);
    }
}
