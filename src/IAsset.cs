using System;

/// <summary>
/// An asset source: loaded fires once the assets can be read with GetAsset.
/// </summary>
public interface IAsset
{
    event Action loaded;
    T GetAsset<T>(string name) where T : UnityEngine.Object;
}
