namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Defines IDs for menus.
	/// </summary>
	public class MenuId
	{
		/// <summary>
		/// Identifies the File menu.
		/// </summary>
		public static string File = "File";
		/// <summary>
		/// Identifies the Edit menu.
		/// </summary>
		public static string Edit = "Edit";
		/// <summary>
		/// Identifies the View menu.
		/// </summary>
		public static string View = "View";
		/// <summary>
		/// Identifies the Window menu.
		/// </summary>
		public static string Window = "Window";
		/// <summary>
		/// Identifies the Help menu.
		/// </summary>
		public static string Help = "Help";
		/// <summary>
		/// Identifies the Browser menu.
		/// </summary>
		public static string Browse = "Browser";
		/// <summary>
		/// Identifies the Layout menu.
		/// </summary>
		public static string Layout = "Layout";
		/// <summary>
		/// Identifies the Map menu.
		/// </summary>
		public static string Map = "Map";
	}
}
