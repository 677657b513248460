using UnityEngine;

namespace ColoringActivity
{
    /// <summary>
    /// A surface that is coloured in; isDirty tells whether it changed since the last Reset.
    /// </summary>
    public interface IDrawable
    {
        bool isDirty { get; }
        Texture2D texture { get; }
        void Reset(Texture2D texture);
        void SetColor(Color color);
    }
}
