// Stand-in for Unity's UnityEngine.UI.InputField (engine not available here).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string m_Text = string.Empty;

        // Setting a different text raises onValueChanged with it.
        public string text
        {
            get { return m_Text; }
            set
            {
                string newText = value ?? string.Empty;
                if (m_Text == newText)
                    return;
                m_Text = newText;
                onValueChanged.Invoke(m_Text);
            }
        }

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        // Raised with the text when editing ends.
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
    }
}
