using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ClassroomActivity
{
    /// <summary>
    /// One picture to count: tapping it says its number and shows it.
    /// </summary>
    public class CountingImage : MonoBehaviour, IReset, IPointerClickHandler
    {
        public Image image;
        public Text numberText;

        private SubActivityNumber _activity;

        void Awake()
        {
            _activity = GetComponentInParent<SubActivityNumber>();
        }

        /// <summary>
        /// Shows the sprite with no number yet, or hides the picture when the sprite is null.
        /// </summary>
        public void Reset(Sprite sprite)
        {
            numberText.text = string.Empty;
            image.sprite = sprite;
            gameObject.SetActive(sprite != null);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            numberText.text = _activity.TalkAndGetIndex(this).ToString();
        }
    }
}
