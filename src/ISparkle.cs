using UnityEngine;

/// <summary>
/// Plays a sparkle effect at a world position.
/// </summary>
public interface ISparkle
{
    void Show(Vector3 position);
}
