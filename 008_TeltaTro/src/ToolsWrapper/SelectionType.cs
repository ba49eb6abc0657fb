namespace TeltaTro.ToolsWrapper
{
	/// <summary>
	/// Summary description for mSelectionType.
	/// </summary>
	internal enum SelectionType
	{
		/// <summary>
		/// Zero replaces the selection, which is also the default.
		/// </summary>
		MI_SELECTION_NEW = 0,
		MI_SELECTION_ADD_TO = 1,
		MI_SELECTION_REMOVE_FROM = 2
	}
}
