/*
 * Keeps an audio clip for a puzzle object; Awake records the direct children so Destroy can remove
 * each of them and then the object itself.
 */
using UnityEngine;

public class AudioClipHolder : MonoBehaviour {
    public AudioClip audioClip;

    GameObject [] _parts;
	void Awake () {

        int childCount = transform.childCount;
        _parts = new GameObject[childCount];
        for (int i = 0; i < childCount; i++)
        {
            _parts[i] = transform.GetChild(i).gameObject;
        }
	}
    public void Destroy()
    {
        for (int i = 0; i < _parts.Length; i++)
        {
            GameObject.Destroy(_parts[i]);
        }
        GameObject.Destroy(gameObject); 
    }
}
