using UnityEngine;

namespace UI
{
    /// <summary>
    /// A panel made by PanelCreator; its close buttons hide it.
    /// </summary>
    public class Panel : MonoBehaviour, IPanel
    {
        public void Show()
        {
            gameObject.SetActive(true);
            OtherAudioSources.Instance.PlayPlopIn();
        }

        public void Hide()
        {
            OtherAudioSources.Instance.PlayCloseButtonClick();
            gameObject.SetActive(false);
        }
    }
}
