/*
 * Serializable record holding a name, path, audio clip and sprite.
 */
using UnityEngine;

[System.Serializable]
public class Asset
{
    public string Name;

    public string path;

    public AudioClip Sound;

    public Sprite sprite;
}
