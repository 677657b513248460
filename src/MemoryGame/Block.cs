using UnityEngine;

namespace MemoryGame
{
    /// <summary>
    /// The back of a memory tile.
    /// </summary>
    public class Block : MonoBehaviour
    {
        public SpriteRenderer backface;

        public void SetBackface(Sprite sprite)
        {
            backface.sprite = sprite;
        }
    }
}
