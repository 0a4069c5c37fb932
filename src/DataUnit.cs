using AssemblyCSharpfirstpass;

/// <summary>
/// What the save file holds: the highest level reached, the best percentage of each of the 20
/// levels (index idRelease - 1) and the highest achievement so far.
/// </summary>
public class DataUnit
{
    public int levelReachedIdRelease;
    public float[] maxLevelsScores;
    public AchievementType aTypeSoFar;
}
