namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// The values of NumberFormatInfo.NumberNegativePattern that the validators place a negative sign by:
	/// (n), -n, - n, n-, n -.
	/// </summary>
	internal enum MathNegPattern
	{
		Parantheses = 0,
		PreceedSignAppended = 1,
		WhiteSpaceAfter = 2,
		SignAppended = 3,
		WhiteSpaceBefore = 4
	}
}
