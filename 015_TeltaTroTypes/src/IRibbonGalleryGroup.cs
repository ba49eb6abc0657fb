using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// FilterIndex holds positions in the owning gallery's Filters list and not filter strings.
  /// </summary>
  public interface IRibbonGalleryGroup : ITeltaTroControl, IRibbonItem, IControlGroup
	{
    /// <summary>
    /// Gets or sets the filter index.
    /// </summary>
    /// <value>
    /// The index of the filter.
    /// </value>
    IList<int> FilterIndex { get; set; }
	}
}
