namespace RENBEVIO.ABC.Profile
{
    /// <summary>
    /// A game's score record: updated after each round and saved.
    /// </summary>
    public interface IScore
    {
        void ScoreUpdate(int correct, int incorrect);
        bool Save();
    }
}
