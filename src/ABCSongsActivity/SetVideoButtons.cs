/*
 * Collects the video buttons under this object into a static array that every instance and
 * PlaylistHandler share. On start it refreshes the playable list and shows the first button's
 * helper hint. MoveTo reparents the whole set into another panel and rescales it for that panel's
 * button type.
 */
using UnityEngine;
using UnityEngine.UI;
namespace ABCSongsActivity
{
    public class SetVideoButtons : MonoBehaviour
    {
        public bool shouldCreate;

        public VideoButton buttonPrefab;

        public RectTransform panel;

        public static VideoButton[] buttons;

        public ScrollRect scrollRect;

        public ButtonType type;

        public Helper2D helper;
        public float yPos;

        void Awake()
        {
            // The check counts inactive children, but the array holds only active ones. When there
            // are no buttons at all, the array is left as it was.
            if (GetComponentsInChildren<VideoButton>(true).Length > 0)
            {
                buttons = (GetComponentsInChildren<VideoButton>());
            }
        }

        void Start()
        {
            Initiate();
        }

        public void Initiate()
        {
            if (type == ButtonType.Big)
            {
                PlaylistHandler.Instance.RefreshList();
            }
            // Needs at least one button in the shared array.
            helper = buttons[0].GetComponent<Helper2D>();
            if (helper != null && SceneDelegates.Instance != null)
            {
                helper.ShowHelper(SceneDelegates.Instance.GetCurrentSceneName(), false);
            }
        }

        public void MoveTo(SetVideoButtons setButtons)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                RectTransform btnRect = buttons[i].GetComponent<RectTransform>();
                btnRect.SetParent(setButtons.panel.transform);
                buttons[i].AdjustVideoButton(setButtons.type);
            }
        }

        public void Highlight()
        {

        }

        public void UnHighlightAll()
        {
            foreach (var vb in buttons)
            {
                vb.GetComponent<Image>().color = Color.white;
            }
        }
    }
}
