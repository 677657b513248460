using UnityEngine;

namespace ActivityColoring
{
    /// <summary>
    /// One colouring picture of a category, with the texture being coloured.
    /// </summary>
    public class Sketch
    {
        public string category;
        public string name;
        public Texture2D texture;

        public Sketch(string category, string name, Texture2D texture)
        {
            this.category = category;
            this.name = name;
            this.texture = texture;
        }
    }
}
