/*
 * Passes OnComplete calls made on this object to the shared ButtonAnimatorHandler instance.
 */
using UnityEngine;

public class ButtonAnimatorCallback : MonoBehaviour
{
    public void OnComplete()
    {
        ButtonAnimatorHandler.Instance.OnComplete();
    }
}
