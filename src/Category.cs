/*
 * Serializable named group of assets with its own display sprite.
 */
using UnityEngine;

[System.Serializable]
public class Category
{
    public string Name;

    public Sprite Sprite;

    public Asset[] assets;
}
