namespace ABCSongsActivity
{
    /// <summary>
    /// What a click on a song tile does: play the file on disk, or download it first.
    /// </summary>
    public enum CurrentAction
    {
        Play,
        Download
    }
}
