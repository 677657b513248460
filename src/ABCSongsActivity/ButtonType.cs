namespace ABCSongsActivity
{
    /// <summary>
    /// The size of the list a song tile sits in: the big playlist or the small list beside the
    /// player.
    /// </summary>
    public enum ButtonType
    {
        Big,
        Small
    }
}
