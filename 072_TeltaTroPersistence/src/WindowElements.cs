namespace TeltaTro.Persistence
{
	/// <summary>
	/// Element names of a window definition in workspace XML, as WindowPersistence and WindowLoader name them:
	/// the application's own element names (AppElements) and the workspace's size and offset tags.
	/// </summary>
	internal sealed class WindowElements
	{
		internal const string WindowDefinition = AppElements.WindowDefinition;
		internal const string WindowFrame = AppElements.WindowFrame;
		internal const string WindowFrameSize = AppElements.WindowFrameSize;
		internal const string MapDefinitionRef = AppElements.MapDefinitionRef;
		internal const string BrowserDefinitionRef = AppElements.BrowserDefinitionRef;
		internal const string LayoutDefinitionRef = AppElements.LayoutDefinitionRef;
		internal const string PrinterConditions = AppElements.PrinterConditions;
		internal const string PrinterName = AppElements.PrinterName;
		internal const string PrinterPageConditions = AppElements.PrinterPageConditions;
		internal const string PrinterPageSize = AppElements.PrinterPageSize;
		internal const string PrinterPageSizeKind = AppElements.PrinterPageSizeKind;
		internal const string PrinterPaperSource = AppElements.PrinterPaperSource;
		internal const string PrinterPageMargins = AppElements.PrinterPageMargins;
		internal const string PrinterPageLeftMargin = AppElements.PrinterPageLeftMargin;
		internal const string PrinterPageRightMargin = AppElements.PrinterPageRightMargin;
		internal const string PrinterPageTopMargin = AppElements.PrinterPageTopMargin;
		internal const string PrinterPageBottomMargin = AppElements.PrinterPageBottomMargin;
		internal const string PrinterPrintingMethods = AppElements.PrinterPrintingMethods;
		internal const string Width = WorkSpaceTags.tagWidth;
		internal const string Height = WorkSpaceTags.tagHeight;
		internal const string Offset = WorkSpaceTags.tagOffset;
		internal const string XOffset = WorkSpaceTags.tagOffsetX;
		internal const string YOffset = WorkSpaceTags.tagOffsetY;

		private WindowElements() {}
	}

	/// <summary>
	/// Attribute names of a window definition (AppAttributes).
	/// </summary>
	internal sealed class WindowAttributes
	{
		internal const string CopiesToPrint = AppAttributes.copiesToPrint;
		internal const string PageOrientation = AppAttributes.pageOrientation;
		internal const string FrameState = AppAttributes.frameState;
		internal const string ScrollBars = AppAttributes.scrollbars;

		private WindowAttributes() {}
	}

	/// <summary>
	/// Attribute values of a window definition (AppValues).
	/// </summary>
	internal sealed class WindowAttributeValues
	{
		internal const string PageOrientationLandscape = AppValues.landscapeOrientation;
		internal const string PageOrientationPortrait = AppValues.portraitOrientation;
		internal const string PrintingMethodDirect = AppValues.directPrintingMethod;
		internal const string FrameStateMaximized = AppValues.frameStateMaximized;
		internal const string FrameStateMinimized = AppValues.frameStateMinimized;
		internal const string FrameStateNormal = AppValues.frameStateNormal;
		internal const string ScrollBarsNever = AppValues.neverShowScrollbars;
		internal const string ScrollBarsAlways = AppValues.alwaysScrollbars;
		internal const string AsNeeded = AppValues.showScrollbarsAsNeeded;

		private WindowAttributeValues() {}
	}

	/// <summary>
	/// Attribute names that workspace elements share.
	/// </summary>
	internal sealed class WorkSpaceAttributes
	{
		internal const string Ref = WorkSpaceTags.attrRef;

		private WorkSpaceAttributes() {}
	}
}
