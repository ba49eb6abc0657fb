using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Filters is a list of strings, while IRibbonGalleryGroup.FilterIndex refers to filters by int
  /// index. Removing or reordering filters can shift which groups those indexes select.
  /// </summary>
  public interface IRibbonGalleryControl : ITeltaTroControl, IRibbonItem, IImageControl
	{
		/// <summary>
		/// Gets or sets a value indicating whether the gallery is shown inline when expanded.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is inline; otherwise, <c>false</c>.
		/// </value>
		bool Inline { get; set; }

		/// <summary>
		/// Gets or sets the expand width.
		/// </summary>
		/// <value>
		/// The width of the expander.
		/// </value>
		double ExpandWidth { get; set; }

    /// <summary>
    /// Gets or sets the expand height.
    /// </summary>
    /// <value>
    /// The height of the expander.
    /// </value>
    double ExpandHeight { get; set; }

    /// <summary>
    /// Gets or sets the width of the item.
    /// </summary>
    /// <value>
    /// The width of the item.
    /// </value>
    int ItemWidth { get; set; }

		/// <summary>
		/// Gets or sets the height of the item.
		/// </summary>
		/// <value>
		/// The height of the item.
		/// </value>
		int ItemHeight { get; set; }

    /// <summary>
    /// Gets or sets if the gallery group is manipulatable.
    /// </summary>
    bool IsManipulationEnabled { get; set; }

    /// <summary>
    /// Gets or sets if the gallery MenuIconBar is enabled or not.
    /// </summary>
    bool IsMenuIconBarEnabled { get; set; }

    /// <summary>
    /// Adds a filter to the gallery control.
    /// </summary>
    /// <param name="filter">The filter.</param>
    void AddFilter(string filter);

    /// <summary>
    /// Gets or sets the filters.
    /// </summary>
    /// <value>
    /// The filters.
    /// </value>
    IList<string> Filters { get; set; }

    /// <summary>
    /// Removes a filter from the gallery control.
    /// </summary>
    /// <param name="filter">The filter.</param>
    void RemoveFilter(string filter);

		/// <summary>
		/// Gets the groups.
		/// </summary>
		/// <value>
		/// The groups.
		/// </value>
		ITeltaTroGalleryGroupCollection Groups { get; }

    /// <summary>
    /// Gets the menu items.
    /// </summary>
    /// <value>
    /// The menu items.
    /// </value>
    ITeltaTroControlCollection MenuItems { get; }

    /// <summary>
    /// Gets or sets the border brush.
    /// </summary>
    /// <value>The border brush.</value>
    string BorderBrush { set; }
	}
}
