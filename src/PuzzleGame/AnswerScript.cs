/*
 * Draggable puzzle piece. PuzzleManager's Init call sets its parent and its target on the
 * reference copy, and blocks dragging until the spread tween ends in OnReachingInitialPos. On
 * reaching the target the piece snaps there, drops behind loose pieces, marks itself attached and
 * reports Correct.
 */
using UnityEngine;

namespace PuzzleGame {
    public class AnswerScript : Drag
     {
		
         public bool isAttached;
         private SpriteRenderer _sprite;
         private PuzzleManager _puzzleManager;
         public bool _canDrag = true;

        void Awake()
        {
            _sprite = GetComponent<SpriteRenderer>();
            range = 0.5f;
        }       
        public void Init(PuzzleManager manager ,Transform parentTransform, Transform spawnPoint, Transform targetTransform)
        {
            _canDrag = false;
            sourceParent = parentTransform;
            _sprite.color = Color.white;
            target = targetTransform;
            _sprite.sortingOrder = 2;
            _puzzleManager = manager;
        }

	    protected override void MoveBackToSource ()
		{
			// Each frame covers a share of the remaining gap, Time.deltaTime * speed, so the piece
			// slows near the source and is reparented once within 0.01 units.
			dragable.position = Vector3.Lerp (dragable.position, sourcePosition, Time.deltaTime * speed);
			if (Vector3.Distance (dragable.position, sourcePosition) < 0.01f) {
				dragable.SetParent (sourceParent);
				backToSource = false;
			}
		}

        protected override void TargetReached()
        {
            // Ignored while dragging is off, so a placed or still spreading piece cannot score
            // again.
            if (_canDrag)
            {
                base.TargetReached();
                _puzzleManager.sparkle.Show(dragable.position);
                transform.position = target.position;
                _sprite.sortingOrder = 1;
                transform.SetParent(sourceParent);
                this.isAttached = true;
                this.Reset();
                _canDrag = false;
                _puzzleManager.Correct();
            }
        }

		protected override void Drop ()
		{
			base.Drop ();
			OtherAudioSources.Instance.PlayWrongAnswerSound ();
		}
        protected override bool CanDrag()
        {
            return _canDrag;
        }
        public void OnReachingInitialPos()
        {
            _canDrag = true;
        }
     }
}
