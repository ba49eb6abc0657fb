namespace TeltaTro.Windows.Controls
{
  /// <summary>
  /// Identifies the condition for a list of values - And or Or.
  /// This enum is used to extend the lists of values that 
  /// are allowed when the Execute Method is run
  /// </summary>
  public enum ConditionType
  {
    /// <summary>
    /// The condition And will be used on all filters applied to this list of values.
    /// </summary>
    And,
    /// <summary>
    /// The condition Or will be used on all filters applied to this list of values.
    /// </summary>
    Or,
  }
}
