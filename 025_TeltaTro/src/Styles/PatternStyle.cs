/*
 * Declares fill patterns as consecutive integers, None zero through DiagCross eight.
 */
namespace TeltaTro.Styles
{
	/// <summary>
	/// Fill patterns.
	/// </summary>
	public enum PatternStyle
	{
		None = 0,
		Hollow = 1,
		Solid = 2,
		Horizontal = 3,
		Vertical = 4,
		FDiag = 5,
		BDiag = 6,
		Cross = 7,
		DiagCross = 8
	}
}
