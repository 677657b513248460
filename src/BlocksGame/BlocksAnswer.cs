/*
 * Answer piece for the blocks game: Start takes its own transform, scale and parent as drag
 * source, Drop adds the wrong-answer sound, and dragging waits for ResetAnswer.
 */
using UnityEngine;
namespace BlocksGame {
	public class BlocksAnswer : Drag {
		
		protected override void Start ()
		{		
			sourceScale = this.transform.localScale;
			dragable = this.transform;
			sourceParent = dragParent = this.transform.parent;
			
			if (viewingCamera == null) {
				viewingCamera = Camera.main;		
			}
		}
		protected override void Drop ()
		{
			base.Drop ();
			OtherAudioSources.Instance.PlayWrongAnswerSound ();
		}
		/// <summary>
		/// False until ResetAnswer runs, so a freshly loaded piece cannot be dragged.
		/// </summary>
		private bool _canDrag;
		protected override	 bool CanDrag ()
		{
			return _canDrag;
		}
		Vector3 optionPos;
		public void ResetAnswer (Vector3 pos)
		{
			Reset ();
			sourcePosition = optionPos = pos;
			_canDrag = true;
		}
	}
}
