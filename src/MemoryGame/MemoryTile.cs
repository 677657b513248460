/*
 * Animates one memory tile with coroutines, each public entry first stopping any running one so
 * only the latest sequence finishes. A click plays RotateAnim and, once the clip ends, disables
 * the collider and reports to GameMemory.OpenTile. Reset plays the reverse clip and re-enables
 * clicks, and Destroy plays EndAnim with a sparkle before asking the game to remove the tile.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening ;

namespace MemoryGame {

    public class MemoryTile : MonoBehaviour , IMemoryTile
    {
        public GameMemory game;
        public SpriteRenderer spriteRenderer;

        Animation anim ; 
        Collider col ;

        void Awake()
        {
            anim = GetComponent<Animation>();
            col = GetComponent<BoxCollider>();            
        }

        void OnMouseDown()
        {
            Reveal();           
        }

        public void Reveal()
        {
            StopAllCoroutines();
            StartCoroutine(AnimateThenReveal());           
        }

        public void Reset()
        {
            StopAllCoroutines();
            StartCoroutine(AnimateThenReset());
        }

        public void Destroy()
        {
            StopAllCoroutines();
            StartCoroutine(AnimateThenDestroy());
        }

        
        IEnumerator AnimateThenDestroy() {

            anim.Play("EndAnim");
            game.sparkle.Show(transform.position);
            yield return new WaitForSeconds(anim.GetClip("EndAnim").length);
            game.RemoveTile(this);

        }
        IEnumerator AnimateThenReset() {
            anim.Play("ReverseRotateAnim");
            yield return new WaitForSeconds(anim.GetClip("ReverseRotateAnim").length);
            col.enabled = true;
        }

        IEnumerator AnimateThenReveal() {
            anim.Play("RotateAnim");
            OtherAudioSources.Instance.PlayButtonClick();
            yield return new WaitForSeconds(anim.GetClip("RotateAnim").length);
            // The open tile stays unclickable until Reset turns the collider back on.
            col.enabled = false;
            game.OpenTile(this);
        }
    }
}
