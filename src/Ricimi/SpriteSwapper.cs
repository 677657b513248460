using UnityEngine;
using UnityEngine.UI;

namespace Ricimi
{
    /// <summary>
    /// Swaps an image between two sprites, as ColorSwapper swaps colours. It starts on
    /// enabledSprite, so the first swap shows disabledSprite.
    /// </summary>
    public class SpriteSwapper : MonoBehaviour
    {
        public Sprite enabledSprite;
        public Sprite disabledSprite;
        private bool m_swapped = true;
        private Image m_image;

        void Awake()
        {
            m_image = GetComponent<Image>();
        }

        public void SwapSprite()
        {
            if (m_swapped)
            {
                m_swapped = false;
                m_image.sprite = disabledSprite;
            }
            else
            {
                m_swapped = true;
                m_image.sprite = enabledSprite;
            }
        }
    }
}
