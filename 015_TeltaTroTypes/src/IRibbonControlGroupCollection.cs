using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Group names are the key for the string indexer, so they should be unique within a tab.
  /// </summary>
  public interface IRibbonControlGroupCollection : IList<IRibbonControlGroup>
  {
    /// <summary>
    /// Create a new control group.
    /// </summary>
    /// <param name="name">The unique name of the group</param>
    /// <param name="caption">The caption.</param>
    IRibbonControlGroup Create(string name, string caption = null);

    /// <summary>
    /// Add a Ribbon Control group to the Ribbon.
    /// </summary>
    /// <param name="name">The unique tab group name</param>
    /// <param name="caption">The caption.</param>
    IRibbonControlGroup Add(string name, string caption = null);

    /// <summary>
    /// Insert a Ribbon Control group to the Ribbon.
    /// </summary>
    /// <param name="index">The insertion index</param>
    /// <param name="name">The unique tab group name</param>
    /// <param name="caption">The caption.</param>
    IRibbonControlGroup Insert(int index, string name, string caption = null);

    /// <summary>
    /// Indexer to get tab by name.
    /// </summary>
    /// <param name="name">The Tab name.</param>
    IRibbonControlGroup this[string name] { get; }
  }
}
