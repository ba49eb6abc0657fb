namespace TeltaTro.Types
{
  /// <summary>
  /// The backstage is at once a control group, a ribbon item and a control.
  /// </summary>
  public interface IRibbonBackStage : IControlGroup, IRibbonItem, IControl
	{
    /// <summary>
    /// Add a new content to the back stage tab at specific index
    /// </summary>
    /// <param name="controlName">Control name</param>
    /// <param name="controlCaption">Control caption</param>
    /// <param name="tab">the tab to add content</param>
    /// <param name="index">the insert index of the tab item</param>
    /// <returns>the returned control</returns>
    ITeltaTroControl AddTabContent(string controlName, string controlCaption, BackStageTabs tab, int index);

		/// <summary>
		/// Gets a backstage tab.
		/// </summary>
		/// <returns>The back stage tab.</returns>
		/// <param name="tab">Tab.</param>
		IBackStageTabItem GetBackStageTab(BackStageTabs tab);

		/// <summary>
		/// Gets the back stage option tab.
		/// </summary>
		/// <returns>The back stage option tab.</returns>
		IBackStageOptionTab GetBackStageOptionTab();

		/// <summary>
		/// Gets or sets the index of the selected tab item.
		/// </summary>
		int SelectedIndex { get; set; }

    /// <summary>
    /// Gets or sets the selected backstage tab item.
    /// </summary>
    object SelectedItem { get; set; }

    /// <summary>
    /// Selects the item by name.
    /// </summary>
    string SelectItemByName { set; }
  }
}
