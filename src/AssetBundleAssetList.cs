using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Include all the type sub class in this class.
/// </summary>
public class AssetBundleAssetList: MonoBehaviour
{
    public List<DataProperty> allDataProperties;
    public List<ColoringDataProperty> allColoringProperty;

}

/// <summary>
/// Common property for storing Sprite, Audio 
/// </summary>
[System.Serializable]
public class DataProperty
{
    /// <summary>
    /// These are names, not assets. For example, spriteName is resolved later through GetAsset.
    /// </summary>
    public string objectName;
    public string audioName;
    public string spriteName;
}

/// <summary>
/// Another common property - coloring panel might not need audio property
/// </summary>
[System.Serializable]
public class ColoringDataProperty
{
    public string spriteName;
}
