using UnityEngine;

/// <summary>
/// The sparkle a game plays where the child got something right.
/// </summary>
public class Sparkle : MonoBehaviour, ISparkle
{
    public ParticleSystem effect;

    public void Show(Vector3 position)
    {
        effect.transform.position = position;
        effect.gameObject.SetActive(true);
        effect.Play();
    }
}
