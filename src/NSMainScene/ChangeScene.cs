/*
 * Hands sceneName and autoFadeOut to GameSceneChanger when LoadScene is called, for example from a
 * button.
 */
using UnityEngine;

namespace NSMainScene
{
    public class ChangeScene : MonoBehaviour
    {
        public string sceneName;
        public bool autoFadeOut = true;
        public void LoadScene()
        {
            GameSceneChanger.Instance.ChangeScene(sceneName, autoFadeOut);
        }
    }
}
