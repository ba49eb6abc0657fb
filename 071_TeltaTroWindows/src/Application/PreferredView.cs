using System;

namespace TeltaTro.Windows.Application
{
	#region Enum PreferredView

	/// <summary>
	/// Enum definition of view which is associated with a preferred::data table::open file
	/// </summary>
	public enum PreferredView 
	{
		/// <summary>
		/// If the open file data table has a view associated with it open it - if not open a grid control if 
		/// the file does not have a graphical intent and open a map control if the file has a a graphical intent.
		/// </summary>
		Automatic, 
		/// <summary>
		/// Open the grid control.
		/// </summary>
		Browser,  
		/// <summary>
		/// Open a map control in the current document window. An exception will be thown if the current active document
		/// window is not a map document.
		/// </summary>
		CurrentMapper,  
		/// <summary>
		/// Open a map control in a new MDI window.
		/// </summary>
		NewMapper,
		/// <summary>
		/// Do not open tables into a view.
		/// </summary>
		NoView
	}
	#endregion Enum PreferredView
}
