/// <summary>
/// A level's result as saved: its release id and the percentage of correct moves.
/// </summary>
public class LevelScorePair
{
    public int idRelease;
    public int matchedMapping;

    public LevelScorePair(int idRelease, int matchedMapping)
    {
        this.idRelease = idRelease;
        this.matchedMapping = matchedMapping;
    }
}
