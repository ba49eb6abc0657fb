namespace TeltaTro.Persistence
{
	/// <summary>
	///	XML elements used in SOS for TeltaTro Professional (9.0 and later) XML that are related to the
	///	TeltaTro Professional application.
	/// </summary>
	internal sealed class AppElements
	{
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string TeltatroProfessionalWindows = "TeltatroProfessionalWindows";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string MapDefinitionRef = "MapDefinitionRef";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserDefinitionRef = "BrowserDefinitionRef";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutDefinitionRef = "LayoutDefinitionRef";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutDefinitionSet = "LayoutDefinitionSet";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutDefinition = "LayoutDefinition";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutDisplayConditions = "LayoutDisplayConditions";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutSize = "LayoutSize";


		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutPageSize = "LayoutPageSize";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutZoomAndCenter = "LayoutZoomAndCenter";

        /// <summary>
        /// SOS for TeltaTro Professional (9.0 and later) XML element container.
        /// </summary>
        internal const string LayoutZoom = "LayoutZoom";

        /// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutFeatureList = "LayoutFeatureList";

        /// <summary>
        /// SOS for TeltaTro Professional (9.0 and later) XML element container.
        /// </summary>
        internal const string LayoutFeature = "LayoutFeature";

        /// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutFeatureDropShadow = "LayoutFeatureDropShadow";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutFrame = "LayoutFrame";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string LayoutFrameSize = "LayoutFrameSize";


		/// <summary>
		/// Element indicating a Layout Feature.
		/// </summary>
		internal const string Feature = "Feature";

		/// <summary>
		/// Element indicating a Layout Feature geometry
		/// </summary>
		internal const string Geometry = "Geom";

		/// <summary>
		/// Generic Value element
		/// </summary>
		internal const string Val = "Val";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserDefinitionSet = "BrowserDefinitionSet";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserDefinition = "BrowserDefinition";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserDisplayConditions = "BrowserDisplayConditions";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserGlobalRowHeight = "BrowserGlobalRowHeight";
	
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserGlobalColumnWidth = "BrowserGlobalColumnWidth";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserPanelCell = "BrowserPanelCell";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserCustomRowRangeSet = "BrowserCustomRowRangeSet";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserCustomRowRange = "BrowserCustomRowRange";
	
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserRowRange = "BrowserRowRange";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserActiveCell = "BrowserActiveCell";
	
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserHorizontalSplit = "BrowserHorizontalSplit";
	
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserVerticalSplit = "BrowserVerticalSplit";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserBehaviorConditions = "BrowserBehaviorConditions";
	
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserColumnList = "BrowserColumnList";
	
		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string BrowserColumn = "BrowserColumn";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string WindowDefinitionSet = "WindowDefinitionSet";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string WindowDefinition = "WindowDefinition";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string WindowFrame = "WindowFrame";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string WindowFrameSize = "WindowFrameSize";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterConditions = "PrinterConditions";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterName = "PrinterName";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageConditions = "PrinterPageConditions";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageSize = "PrinterPageSize";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageMargins = "PrinterPageMargins";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageLeftMargin = "PrinterPageLeftMargin";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageRightMargin = "PrinterPageRightMargin";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageTopMargin = "PrinterPageTopMargin";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageBottomMargin = "PrinterPageBottomMargin";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPageSizeKind = "PrinterPageSizeKind";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPaperSource = "PrinterPaperSource";

		/// <summary>
		/// SOS for TeltaTro Professional (9.0 and later) XML element container.
		/// </summary>
		internal const string PrinterPrintingMethods = "PrinterPrintingMethods";


		/// <summary>
		/// The private constructor keeps this class a constant holder only.
		/// </summary>
		private AppElements() {}
	}
}
