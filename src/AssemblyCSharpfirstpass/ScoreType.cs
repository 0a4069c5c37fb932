/*
 * Names four score outcomes; Add1Point is value 0 and the default, and Empty is value 3.
 */
namespace AssemblyCSharpfirstpass
{
	public enum ScoreType
	{
		Add1Point,
		Add2Points,
		Minus1Point,
		Empty
	}
}
