using UnityEngine;

/// <summary>
/// The counterpart of activating an effect and playing it.
/// </summary>
public static class ParticleSystemExtensions
{
    /// <summary>
    /// Stops the effect and deactivates its object.
    /// </summary>
    public static void Deactivate(this ParticleSystem particleSystem)
    {
        particleSystem.Stop();
        particleSystem.gameObject.SetActive(false);
    }
}
