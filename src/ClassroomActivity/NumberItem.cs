using UnityEngine;
using UnityEngine.EventSystems;

namespace ClassroomActivity
{
    /// <summary>
    /// One number button: tapping it highlights it and shows count pictures of its sprite.
    /// </summary>
    public class NumberItem : MonoBehaviour, IActivateItem, IPointerClickHandler
    {
        public int count;
        public Sprite picture;
        /// <summary>
        /// Cell size of each picture, smaller for larger counts so they fit.
        /// </summary>
        public float size = 150f;
        public GameObject highlight;

        private SubActivityNumber _activity;

        void Awake()
        {
            _activity = GetComponentInParent<SubActivityNumber>();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OtherAudioSources.Instance.PlayButtonClick();
            highlight.SetActive(true);
            _activity.SwitchActiveItem(this, picture, count, size);
        }

        public void Deactivate()
        {
            highlight.SetActive(false);
        }
    }
}
