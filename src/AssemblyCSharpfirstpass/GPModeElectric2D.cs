/*
 * Names three modes; Normal is value 0, so it is the default.
 */
namespace AssemblyCSharpfirstpass
{
	public enum GPModeElectric2D
	{
		Normal,
		Burst,
		TrailTime
	}
}
