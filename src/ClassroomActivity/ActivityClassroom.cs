using UnityEngine;

namespace ClassroomActivity
{
    /// <summary>
    /// The classroom: opens the number sub-activity with the classroom's assets and closes it
    /// again; Back closes an open sub-activity before it leaves the scene.
    /// </summary>
    public class ActivityClassroom : MonoBehaviour
    {
        public SubActivityNumber numbers;

        private IAsset _assets;

        void Awake()
        {
            _assets = GetComponent<IAsset>();
        }

        void Start()
        {
            GameSceneChanger.Instance.SetHome();
            GameSceneChanger.Instance.Loaded();
        }

        public void OpenNumbers()
        {
            OtherAudioSources.Instance.PlaySwooshClick();
            numbers.Activate(_assets);
            GameSceneChanger.Instance.SetBack(CloseNumbers);
        }

        public void CloseNumbers()
        {
            numbers.Deactivate();
            GameSceneChanger.Instance.SetHome();
        }

        /// <summary>
        /// Told by a sub-activity each time the child picks an item in it.
        /// </summary>
        public void OnInteractWithItem()
        {
            AnalyticsScript.Instance.SendEvent("Activity", "Interact", "Classroom");
        }
    }
}
