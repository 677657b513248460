/*
 * Routes each Escape key press to GameSceneChanger.Instance.Navigate.
 */
using UnityEngine;
public class EscapeListener : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameSceneChanger.Instance.Navigate();
        }
    }
}
