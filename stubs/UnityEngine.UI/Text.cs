// Stand-in for Unity's UnityEngine.UI.Text (engine not available here; nothing is drawn).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private string m_Text = string.Empty;

        // Never null: setting null stores an empty string.
        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
