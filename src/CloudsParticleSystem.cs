/*
 * A singleton that holds a child particle system: StartEffect activates and plays it, and Start
 * subscribes EndEffect to SceneDelegates' AnyScene event.
 */
using UnityEngine;

public class CloudsParticleSystem : MonoBehaviour
{
    private ParticleSystem particleSystem;
    private static CloudsParticleSystem _instance;

    public static CloudsParticleSystem Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        // The first instance claims the singleton and caches the particle system, even if it is
        // inactive; a later copy destroys only this component.
        if (_instance == null)
        {
            _instance = this;
            particleSystem = GetComponentInChildren<ParticleSystem>(true);
        }
        else
        {
            Destroy(this);
        }
    }

    private void Start()
    {
        SceneDelegates.Instance.AnyScene += EndEffect;
    }
    public void StartEffect()
    {
        particleSystem.gameObject.SetActive(true);
        particleSystem.Play();
    }

    public void EndEffect()
    {
    }
}
