// Stand-in for Unity's UnityEngine.UI.Dropdown (engine not available here).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            public OptionData(string text)
            {
                this.text = text;
            }

            public string text { get; set; }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }

        private Text m_CaptionText;
        private List<OptionData> m_Options = new List<OptionData>();
        private int m_Value;

        // The Text showing the chosen option.
        public Text captionText
        {
            get { return m_CaptionText; }
            set { m_CaptionText = value; RefreshShownValue(); }
        }

        public List<OptionData> options
        {
            get { return m_Options; }
            set { m_Options = value; RefreshShownValue(); }
        }

        // Index of the chosen option. A different index (clamped to the options) updates the
        // caption and raises onValueChanged; with no options nothing changes.
        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0)
                    return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                RefreshShownValue();
                onValueChanged.Invoke(m_Value);
            }
        }

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        // Shows the chosen option's text in the caption.
        private void RefreshShownValue()
        {
            if (m_CaptionText == null)
                return;
            if (m_Options.Count > 0)
                m_CaptionText.text = m_Options[Mathf.Clamp(m_Value, 0, m_Options.Count - 1)].text;
            else
                m_CaptionText.text = string.Empty;
        }
    }
}
