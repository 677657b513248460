/// <summary>
/// A celebration effect that runs between StartCelebration and EndCelebration.
/// </summary>
public interface ICelebrate
{
    void StartCelebration();
    void EndCelebration();
}
