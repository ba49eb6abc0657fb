namespace TeltaTro.ToolsWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ToolsWrapper/mToolManager_Automatic_layout_only.cs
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
#endif
}
