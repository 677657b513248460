using System.Collections.Generic;
using UnityEngine;

namespace WordPlayGame
{
    /// <summary>
    /// Word play: the name of an object from the asset list is laid out as a row of letter shadows
    /// and a shuffled row of coloured letters; the child drags the letters onto the shadows in
    /// order. Each letter placed is said aloud, and the last one says the whole word and completes
    /// the round.
    /// </summary>
    public class WordPlayManager : Game
    {
        private const float COMPLETE_DELAY = 1.2f;

        public AssetBundleAssetList assetList;
        public ShadowObject shadowPrefab;
        public ColoredObject letterPrefab;
        public Transform shadowParent;
        public Transform lettersParent;
        /// <summary>
        /// Distance between two letters of a row.
        /// </summary>
        public float spacing = 1.5f;
        public Color[] letterColors;

        private AlphabetAudioCollection _alphabet;
        private List<ShadowObject> _shadows = new List<ShadowObject>();
        private List<ColoredObject> _letters = new List<ColoredObject>();
        private ShadowObject _current;
        private AudioClip _wordClip;

        protected override void Awake()
        {
            base.Awake();
            score = RENBEVIO.ABC.Profile.ProfileManager.instance.wordplay;
            _alphabet = GetComponent<AlphabetAudioCollection>();
        }

        /// <summary>
        /// The first shadow whose letter is not placed yet.
        /// </summary>
        public ShadowObject GetCurrentCorrectObject()
        {
            return _current;
        }

        public override void NewGame()
        {
            base.NewGame();
            Clear();

            DataProperty word = assetList.allDataProperties[Random.Range(0, assetList.allDataProperties.Count)];
            _wordClip = asset.GetAsset<AudioClip>(word.audioName);

            string wordName = word.objectName;
            float left = -(wordName.Length - 1) * spacing / 2;
            for (int i = 0; i < wordName.Length; i++)
            {
                ShadowObject shadow = Instantiate(shadowPrefab, shadowParent);
                shadow.Init(wordName[i].ToString(), shadowParent);
                // Named by place (and the letters by letter), so each can be told apart in the hierarchy.
                shadow.name = "Shadow" + (i + 1);
                shadow.transform.localPosition = new Vector3(left + i * spacing, 0, 0);
                shadow.EnableAnimator();
                if (i > 0)
                {
                    _shadows[i - 1].next = shadow;
                }
                _shadows.Add(shadow);
            }
            _current = _shadows[0];

            int[] order = new int[wordName.Length];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = i;
            }
            WordplayConstants.ShuffledArray(order);
            for (int i = 0; i < wordName.Length; i++)
            {
                string letter = wordName[order[i]].ToString();
                ColoredObject coloredObject = Instantiate(letterPrefab, lettersParent);
                coloredObject.Init(this, sparkle, letter, letterColors[i % letterColors.Length], _alphabet.GetAlphabetSound(letter), lettersParent);
                coloredObject.name = letter;
                coloredObject.transform.localPosition = new Vector3(left + i * spacing, 0, 0);
                _letters.Add(coloredObject);
            }
        }

        /// <summary>
        /// The current letter is placed: it is said, and the next shadow becomes the current one.
        /// </summary>
        public override void Correct()
        {
            AudioClip letterClip = _alphabet.GetAlphabetSound(_current.GetText());
            _current = _current.next;
            if (_current != null)
            {
                Talker.Instance.PlayAudio(letterClip);
            }
            else
            {
                Talker.Instance.PlayAudio(new AudioClip[] { letterClip, _wordClip });
                next.SetActive(false);
                Invoke("Complete", COMPLETE_DELAY);
            }
        }

        void Clear()
        {
            for (int i = 0; i < _letters.Count; i++)
            {
                if (_letters[i] != null)
                {
                    Destroy(_letters[i].gameObject);
                }
            }
            for (int i = 0; i < _shadows.Count; i++)
            {
                Destroy(_shadows[i].gameObject);
            }
            _letters.Clear();
            _shadows.Clear();
        }
    }
}
