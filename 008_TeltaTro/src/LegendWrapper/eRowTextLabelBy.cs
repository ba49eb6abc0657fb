namespace TeltaTro.LegendWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/LegendWrapper/eRowTextLabelBy.cs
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
#endif
}
