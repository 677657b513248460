/*
 * Serializable pair of lighter and darker colors for Inspector editing.
 */
using UnityEngine;

[System.Serializable]
public class ColorStyle
{
    [SerializeField]
    public Color lighter;

    [SerializeField]
    public Color darker;

}
