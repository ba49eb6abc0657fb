using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Group names act as keys for the string indexer, so Create, Add and Insert expect names that
  /// are unique.
  /// </summary>
  public interface IRibbonContextualTabGroupCollection : IList<IRibbonContextualTabGroup>
  {
    /// <summary>
    /// Create a new contectual tab group.
    /// </summary>
    /// <param name="name">The unique name of the group</param>
    /// <param name="caption">The caption.</param>
    IRibbonContextualTabGroup Create(string name, string caption = null);

    /// <summary>
    /// Add a Ribbon contextual tab group to the Ribbon.
    /// </summary>
    /// <param name="name">The unique tab group name</param>
    /// <param name="caption">The caption.</param>
    IRibbonContextualTabGroup Add(string name, string caption = null);

    /// <summary>
    /// Insert a Ribbon contextual tab group to the Ribbon.
    /// </summary>
    /// <param name="index">The insertion index</param>
    /// <param name="name">The unique tab group name</param>
    /// <param name="caption">The caption.</param>
    IRibbonContextualTabGroup Insert(int index, string name, string caption = null);

    /// <summary>
    /// Indexer to get tab by Name.
    /// </summary>
    /// <param name="name">The Tab name.</param>
    IRibbonContextualTabGroup this[string name] { get; }
  }
}
