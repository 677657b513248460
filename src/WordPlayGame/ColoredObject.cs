/*
 * Draggable colored letter for the word play game. Init, called with the manager, fills in letter,
 * color, clip and parent, tilts it and sets its sorting. Grab aims the drag at the manager's
 * current ShadowObject and lifts the letter above the others. A matching drop scores, recolors and
 * fixes the letter onto the shadow, while a wrong one falls back through Drop with the
 * wrong-answer sound.
 */
using UnityEngine;
using DG.Tweening;
using RENBEVIO.ABC.Profile;

namespace WordPlayGame { 
    public class ColoredObject : Drag
    {
        [SerializeField]
        private AudioClip _objectAudioClip;
        SpriteRenderer _spriteR;
        string _currentText;        
        TextMesh _childTextMesh;
        WordPlayManager _wordPlayManager;

        private ISparkle _sparkleEffect;
        Renderer _textRenderer;

        /// <summary>
        /// The text always sits one sorting step above its sprite while loose or moving; once
        /// solved the sprite drops to -2 behind the text at 1.
        /// </summary>
        const int SORT_MOVING = 4 ;
        const int SORT_UNSOLVED = 2 ;
        const int SORT_SOLVED_SPRITE = -2 ;
        const int SORT_SOLVED_TEXT = 1 ;

        public void Init(WordPlayManager wordplay, ISparkle sparkleEffect,string textAlphabet, Color textColor , AudioClip clip , Transform parentTranform) 
        {
            _spriteR = GetComponent<SpriteRenderer>();
            _childTextMesh = GetComponentInChildren<TextMesh>();
            _textRenderer = _childTextMesh.GetComponent<Renderer>(); 
            this.range = 0.5f;
            _sparkleEffect = sparkleEffect;
            _wordPlayManager = wordplay;
            _childTextMesh.text = textAlphabet;
            _objectAudioClip = clip;
            _spriteR.color = textColor;
            this.SetText(textAlphabet);
            dragParent = parentTranform;
            transform.parent = parentTranform;
            RandomTilt();
            
            _spriteR.sortingOrder = SORT_UNSOLVED;
            _textRenderer.sortingOrder = SORT_UNSOLVED + 1; 
        }
        void SetText (string text)
        {
            _currentText = text;
        }
        public AudioClip GetAudioClip()
        {
            return this._objectAudioClip;
        }

        protected override void Drop ()
        {
	     base.Drop ();
	     _spriteR.sortingOrder = SORT_UNSOLVED;
	     _textRenderer.sortingOrder = SORT_UNSOLVED + 1;

	     OtherAudioSources.Instance.PlayWrongAnswerSound (); 
        }
        protected override void Grab()
        {
            base.Grab();
            // The target is read on every grab, so it follows the manager's current shadow.
            target = _wordPlayManager.GetCurrentCorrectObject().transform;
	    _spriteR.sortingOrder = SORT_MOVING  ;
	    _textRenderer.sortingOrder = SORT_MOVING + 1 ;
        }

        protected override void TargetReached()
        {
            base.TargetReached();
            // Reaching the target counts only when the letter matches the current shadow's text;
            // otherwise it goes back, with the wrong-answer sound of every miss.
            if (_wordPlayManager.GetCurrentCorrectObject().GetText() == _currentText)
            {            
               
                        // Correct is reported before the letter is reparented and its component
                        // removed.
                        _wordPlayManager.Correct ();
			_spriteR.sortingOrder = SORT_SOLVED_SPRITE ;	
			_textRenderer.sortingOrder = SORT_SOLVED_TEXT ;

                        this.ChangeChildObjectColor();
                        ReachedTarget(this.target);
                        this.Reset();
                   
            }
            else
            {
                Drop();
            }
        }
        private void ReachedTarget(Transform target)
        {
            _sparkleEffect.Show(transform.position);
            // Parenting under the shadow and zeroing local position and rotation makes the letter
            // sit exactly on it.
            transform.parent = target.transform;
            target.GetComponent<ShadowObject>().Solved();
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            // Removes only this component, so the letter stays on the shadow and can no longer be
            // dragged; Unity defers the removal to the end of the frame, so the Reset call after
            // ReachedTarget still runs.
            Destroy(this);
        }
        private void RandomTilt ()
        {
            // Writes one of three values straight into the rotation's z component, keeping x, y
            // and w.
            float[] tilts = new float[] { -0.1f, 0.1f, 0 };
            Quaternion q = transform.localRotation;
            transform.localRotation = new Quaternion (q.x, q.y,
                tilts[Random.Range(0, tilts.Length)], q.w);
        }
        private void ChangeChildObjectColor()
        {
            _childTextMesh.color = _spriteR.color;
            _spriteR.color = Color.white;
        }
    }
}
