/*
 * Alternates an Image between enabledColor and disabledColor on each SwapColor call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ricimi
{
    public class ColorSwapper : MonoBehaviour
    {
        public Color enabledColor;
        public Color disabledColor;
        /// <summary>
        /// Starts true, so the first SwapColor applies disabledColor; until then the image keeps
        /// its own color.
        /// </summary>
        private bool m_swapped = true;
        private Image m_image;

        void Awake()
        {
            m_image = GetComponent<Image>();
        }

        public void SwapColor()
        {
            if (m_swapped)
            {
                m_swapped = false;
                m_image.color = disabledColor;
            }
            else
            {
                m_swapped = true;
                m_image.color = enabledColor;
            }
        }
    }
}
