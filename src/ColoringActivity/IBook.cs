using UnityEngine;

namespace ColoringActivity
{
    /// <summary>
    /// A colouring book: its name, the page shown, and the textures of its pages.
    /// </summary>
    public interface IBook
    {
        string book { get; }
        string currentPage { get; }
        Texture2D TurnPages(int pages);
        Texture2D Show();
        Texture2D ResetCurrent();
    }
}
