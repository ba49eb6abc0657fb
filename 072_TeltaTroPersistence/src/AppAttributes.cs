namespace TeltaTro.Persistence
{
	/// <summary>
	/// Attribute names used in workspace XML for the application windows. This class is not
	/// instantiable.
	/// </summary>
	internal sealed class AppAttributes
    {
        /// <summary>
        /// Schema version written on the WorkSpace element when windows are saved.
        /// </summary>
        internal const string curSupportedSchemaVersion = "MXP_WorkSpace_1_1";

		/// <summary>
		/// Show Rulers
		/// </summary>
		internal const string showRulers = "showRulers";

		/// <summary>
		/// Show Page Breaks
		/// </summary>
		internal const string showPageBreaks = "showPageBreaks";
	
		/// <summary>
		/// Number of Pages High
		/// </summary>
		internal const string numPagesHigh = "numPagesHigh";

		/// <summary>
		/// Number of Pages Wide
		/// </summary>
		internal const string numPagesWide = "numPagesWide";
		
		/// <summary>
		/// Column identification
		/// </summary>
		internal const string ColumnID = "ColumnID";
		
        /// <summary>
		/// Row identification
		/// </summary>
		internal const string RowID = "RowID";
		
		/// <summary>
		/// Identifies the location of a splitter
		/// </summary>
		internal const string splitLocation = "splitLocation";
		
		/// <summary>
		/// Identifies the position of a splitter
		/// </summary>
		internal const string splitBeforeCell = "splitBeforeCell";
		
		/// <summary>
		/// Turns the display on or off
		/// </summary>
		internal const string visibleNavigationBar = "visibleNavigationBar";
		
		/// <summary>
		/// Turns the display on or off
		/// </summary>
		internal const string synchronizeSelectionState = "synchronizeSelectionState";

		/// <summary>
		/// Turns the display on or off
		/// </summary>
		internal const string visible = "visible";
		
		/// <summary>
		/// Sort order
		/// </summary>
		internal const string sortOrder = "sortOrder";
		
		/// <summary>
		/// Sort ordinal
		/// </summary>
		internal const string sortOrdinal = "sortOrdinal";

		/// <summary>
		/// Copies to be printed
		/// </summary>
		internal const string copiesToPrint = "copiesToPrint";

		/// <summary>
		/// By default, we get the orientation from the layout -- we'll override though, if specified.
		/// </summary>
		internal const string pageOrientation = "pageOrientation";

		/// <summary>
		/// Identifies the state of the frame
		/// </summary>
		internal const string frameState = "frameState";

		/// <summary>
		/// Identifies whether or not scrollbars will be shown
		/// </summary>
		internal const string scrollbars = "scrollbars";

		/// <summary>
		/// The private constructor keeps this class a constant holder only.
		/// </summary>
		private AppAttributes() {}
	}
}
