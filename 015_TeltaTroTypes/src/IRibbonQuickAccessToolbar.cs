namespace TeltaTro.Types
{
  /// <summary>
  /// Represents the TeltaTro Pro Quick Access Toolbar.
  /// </summary>
  public interface IRibbonQuickAccessToolbar
	{
		/// <summary>
		/// Gets or sets the visible.
		/// </summary>
		/// <value>
		/// The visible.
		/// </value>
		[MapBasicAlias("QATVisible")]
		bool Visible { get; set; }

		/// <summary>
		/// Gets or sets the people flag for users to copy and paste commands to the ribbon.
		/// </summary>
		/// <value>
		/// The enable copying ribbon commands.
		/// </value>
		[MapBasicAlias("QATEnableMoreCommands")]
		bool EnableMoreCommands { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to show the customize ribbon menu item.
		/// </summary>
		/// <value>
		/// <c>true</c> if [show customize ribbon]; otherwise, <c>false</c>.
		/// </value>
		[MapBasicAlias("QATShowCustomizeRibbon")]
		bool ShowCustomizeRibbon { get; set; }

		/// <summary>
		/// Gets or sets the show under ribbon flag.
		/// </summary>
		/// <value>
		/// The show under ribbon.
		/// </value>
		[MapBasicAlias("QATShowBelowRibbon")]
		bool ShowBelowRibbon { get; set; }
	}
}
