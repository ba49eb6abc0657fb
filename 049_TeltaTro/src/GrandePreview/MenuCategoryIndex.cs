namespace TeltaTro.GrandePreview
{
	/// <summary>
	/// Index of a menu item's category in the menu manager's Categories, in the order BuildMenuAndToolbar
	/// adds them.
	/// </summary>
	public enum MenuCategoryIndex
	{
		File = 0,
		Edit = 1,
		View = 2,
		Window = 3,
		Help = 4,
		Map = 5,
		Layout = 6,
		Browser = 7,
		Tools = 8
	}

	/// <summary>
	/// Index of a toolbar icon in the menu manager's image list, in the order BuildMenuAndToolbar adds the
	/// first icons (TBOpen, TBNew, TBSaveWorkspace, TBUndo, TBRedo, TBPrint, TBPreview, the browser window's
	/// bitmap, TBNewMap, TBNewLayout, TBCloseAll).
	/// </summary>
	public enum ToolbarIconType
	{
		Open = 0,
		Save = 2,
		Undo = 3,
		Redo = 4,
		Print = 5,
		PrintPreview = 6,
		BrowserWindows = 7,
		Browse = BrowserWindows,
		NewMap = 8,
		NewLayout = 9,
		Close = 10
	}
}
