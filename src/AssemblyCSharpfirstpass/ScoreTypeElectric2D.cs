/*
 * Names five score kinds; None is last at value 4, so the default is OneTurn.
 */
namespace AssemblyCSharpfirstpass
{
	public enum ScoreTypeElectric2D
	{
		OneTurn,
		DoubleTurn,
		Burst,
		TrialWidth,
		None
	}
}
