/*
 * Names achievement kinds: None is value 0, so it is the default, followed by five streak tiers.
 */
namespace AssemblyCSharpfirstpass
{
	public enum AchievementType
	{
		None,
		Streak100,
		Streak150,
		Streak200,
		Streak250,
		Streak300
	}
}
