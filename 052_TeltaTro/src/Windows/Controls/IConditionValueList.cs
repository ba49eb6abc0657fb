namespace TeltaTro.Windows.Controls
{
  /// <summary>
  /// Defines a list of values.
  /// It includes a condition type for combining conditions.
  /// </summary>
	internal interface IConditionValueList
	{
    /// <summary>
    /// Gets the index of a condition
    /// </summary>
    /// <returns>Returns the index of the condition</returns>
    int IndexOf(object value);

    /// <summary>
    /// Returns the count for a condition list
    /// </summary>
	  int Count { get; }

    /// <summary>
    /// The condition type for a condition list 
    /// </summary>
    ConditionType ConditionType { get; }
	}
}
