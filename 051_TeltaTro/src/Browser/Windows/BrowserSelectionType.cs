namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Kind of selection made in a browser grid.
	/// </summary>
	///
	public enum BrowserSelectionType
	{
		None,
		Cell,
		Row,
		Column,
		Table
	}
}
