namespace TeltaTro.LegendWrapper
{
	/// <summary>
	/// Summary description for eRowTextLabelBy.
	/// </summary>
	internal enum eRowTextLabelBy
	{
		/// <summary>
		/// Zero labels rows by an expression and one by a pattern.
		/// </summary>
		RowTextPattern = 1,
		RowTextExpression = 0
	}
}
