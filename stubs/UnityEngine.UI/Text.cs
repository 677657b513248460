// Stand-in for Unity's UnityEngine.UI.Text (engine not available here; nothing is drawn).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField]
        private string m_Text = string.Empty;

        // Never null: setting null stores an empty string.
        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
