using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Tab names are the key for the string indexer and IRibbon.SetActiveTab, so they should be
  /// unique.
  /// </summary>
  public interface IRibbonTabCollection : IList<IRibbonTab>
  {
    /// <summary>
    /// Create a new Ribbon tab.
    /// </summary>
    /// <param name="name">The unique name of the tab</param>
    /// <param name="caption">The caption.</param>
    IRibbonTab Create(string name, string caption = null);

    /// <summary>
    /// Add a Ribbon tab to the Ribbon.
    /// </summary>
    /// <param name="name">The unique tab name</param>
    /// <param name="caption">The caption.</param>
    IRibbonTab Add(string name, string caption = null);

    /// <summary>
    /// Insert a Ribbon tab to the Ribbon.
    /// </summary>
    /// <param name="index">The insertion index</param>
    /// <param name="name">The unique tab name</param>
    /// <param name="caption">The caption.</param>
    IRibbonTab Insert(int index, string name, string caption = null);

    /// <summary>
    /// Indexer to get tab by Name.
    /// </summary>
    /// <param name="name">The Tab name.</param>
    IRibbonTab this[string name] { get; }
  }
}
