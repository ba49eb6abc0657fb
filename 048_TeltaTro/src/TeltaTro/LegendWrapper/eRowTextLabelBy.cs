namespace TeltaTro.LegendWrapper
{
    /// <summary>Constants specifying what to base the row text on.
    /// <para>Required Namespace: TeltaTro.LegendWrapper</para></summary>
    internal enum eRowTextLabelBy
    {
        /// <summary>
        /// Expression is 0, so a default value of this enum builds row text from an expression.
        /// </summary>
        RowTextExpression = 0,
        RowTextPattern = 1
    }
}
