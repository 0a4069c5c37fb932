/*
 * Names four moods, numbered 0 to 3 in declaration order, so Happy is the default.
 */
namespace AssemblyCSharpfirstpass
{
	public enum EmotionType
	{
		Happy,
		Calm,
		Epic,
		Crazy
	}
}
