/*
 * Drives a classroom counting panel. Choosing an item fills a grid with copies of one sprite, and
 * tapping an image numbers it in tap order and speaks that number. Activate loads ten number clips
 * once, SwitchActiveItem resets the images and counters for a new item, TalkAndGetIndex assigns or
 * replays numbers, and Deactivate hides the panel. imageNumbers and imageTalkerIndex are the
 * shared state, and both are reset on every switch.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ClassroomActivity
{
    public class SubActivityNumber : MonoBehaviour, IActivateItem
    {
        public ActivityClassroom classroom;
        public GameObject abcPanel;
        public GameObject buttonContainer;
        public GameObject imageContainer;
        public IAsset assets;

        public GridLayoutGroup grid;

        private IReset[] images;

        /// <summary>
        /// Number given to each image, where 0 means not yet tapped; the fixed size of 10 assumes
        /// at most ten images.
        /// </summary>
        private int[] imageNumbers = new int[10];
        private int imageTalkerIndex;
        private IActivateItem currentlyActive;
        private NumberItem[] items;
        private AudioClip[] numbersAudio;

        void Awake ()
        {
            images= imageContainer.GetComponentsInChildren<IReset> ();
            items = GetComponentsInChildren<NumberItem> ();
            
        }

        /// <summary>
        /// Example: the first tap on image 3 gives it 1, then image 0 gets 2, and a second tap on
        /// image 3 replays clip "1" and returns 1.
        /// </summary>
        public int TalkAndGetIndex(IReset image)
        {
            var i = 0;
            for (; i < images.Length; i++)
            {
                if (images[i] == image)
                {
                    if (imageNumbers[i] > 0)
                    {
                        Talker.Instance.PlayAudio(numbersAudio[imageNumbers[i] - 1]);
                        return imageNumbers[i];
                    }
                    else
                        break;
                }
            }
            imageNumbers [i] = ++imageTalkerIndex;
            Talker.Instance.PlayAudio(numbersAudio[imageNumbers[i] - 1]);
            // The grid stays disabled until the next SwitchActiveItem enables it again.
            grid.enabled = false;
            return imageTalkerIndex;
        }

        public void SwitchActiveItem (IActivateItem activeItem, Sprite image, int imageCount, float size)
		{
			// Choosing the item that is already active does nothing, so existing numbers are kept.
			if (currentlyActive == activeItem)
				return;

            imageContainer.SetActive (true);
            if (currentlyActive != null)
				currentlyActive.Deactivate ();
            grid.enabled = true;
            grid.cellSize = Vector2.one * size;
            imageTalkerIndex = 0;
            int i=0;
            // The first imageCount images show the sprite, and the rest are cleared with null.
            while (i < imageCount)
            {
                imageNumbers[i] = 0;
                images [i++].Reset (image);
            }

            while (i < images.Length)
            {
                imageNumbers[i] = 0;
                images[i++].Reset (null);
            }

            currentlyActive = activeItem;

            classroom.OnInteractWithItem ();
		}

		public void Activate (IAsset assets)
		{			
            // Clips load only on the first activation; later calls with other assets keep the
            // first set.
            if (this.assets == null)
            {
                this.assets = assets;
                numbersAudio = new AudioClip[10];
                for(int i=0;i<numbersAudio.Length;i++)
                {
                    // Clips are looked up by the names "1" to "10", so numbersAudio[n-1] holds the
                    // clip for number n.
                    numbersAudio[i] = assets.GetAsset<AudioClip>((i+1).ToString());
                }
            }
            abcPanel.SetActive (true);
			gameObject.SetActive (true);
            // The image area stays hidden until SwitchActiveItem picks an item.
            imageContainer.SetActive (false);
        }

		public void Deactivate ()
		{
			if (currentlyActive != null) {
				currentlyActive.Deactivate ();
				currentlyActive = null;
			}

			gameObject.SetActive (false);
			abcPanel.SetActive (false);
		}
	}
}
