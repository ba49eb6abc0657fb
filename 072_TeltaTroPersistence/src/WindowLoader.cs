using System;
using System.Xml;
using System.Drawing.Printing;
using System.Windows.Forms;

using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Drawing;
using TeltaTro.Printing;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Persistence
{
	internal class WindowLoader : GenericLoader
	{
		/// <summary>
		/// All child lookups use this namespace; elements written under any other namespace are not
		/// found.
		/// </summary>
		private const string MxpNamespace = "http://www.teltatro.com/mxp";

		private double _screenResolution;

		// point to all of the possible document/window types 
		// known to this workspace..they will be created later
		private WorkSpaceLoader _wsLoader = null;

		internal WindowLoader(XmlDocument doc, WorkSpaceLoader workspaceLoader)
			: base(doc)
		{
			_wsLoader = workspaceLoader;
			_screenResolution = DesktopWindow.ScreenResolution;
		}

		/// <summary>
		/// Converts a stored inch value to hundredths, truncating, e.g. 8.267 gives 826.
		/// </summary>
		private void NodeHundredths(XmlNode nodeParent, string strTag, out int hundredths)
		{
			double d;
			NodeDouble(nodeParent, strTag, out d);
			// The cast drops the fraction rather than rounding, so 0.999 inch gives 99.
			hundredths = (int)(d * 100);
		}

		private PaperSize LookupPaperSize(PrinterSettings printerSettings, string paperSizeName)
		{
			// Look for this paper size
			foreach (PaperSize paperSize in printerSettings.PaperSizes)
			{
				// The match is exact and case-sensitive.
				if (paperSize.PaperName.Equals(paperSizeName))
				{
					// found it
					return paperSize;
				}
			}
			return null;
		}

		private PaperSource LookupPaperSource(PrinterSettings printerSettings, string paperSourceName)
		{
			// Look for this paper source
			foreach (PaperSource paperSource in printerSettings.PaperSources)
			{
				if (paperSource.SourceName.Equals(paperSourceName))
				{
					// found it
					return paperSource;
				}
			}
			return null;
		}

		/// <summary>
		/// On return printerSettings may be null when neither the named printer nor the default
		/// printer is valid.
		/// </summary>
		internal void LoadPrinterSettings(XmlNode nodePrinterSettings, ref PrinterSettings printerSettings)
		{
			// Load up printer settings (if we have any)
			// Get the printer name
			String printerName = NodeText(nodePrinterSettings, WindowElements.PrinterName);

			// Setting the name first is what lets IsValid report whether that printer exists on
			// this machine.
			printerSettings.PrinterName = printerName;
			if (!printerSettings.IsValid)					// Make a new PrinterSettings for the default printer
			{
				printerSettings = new PrinterSettings();	// do not blindly store a PrinterSettings to member
				if (!printerSettings.IsValid)
				{
					printerSettings = null;
					return;
				}
			}
			// Page conditions, page size and margins are assumed present; a missing element gives
			// a null node and the reads that follow fail.
			XmlNode nodePrinterPageConditions = nodePrinterSettings[WindowElements.PrinterPageConditions, MxpNamespace];

			// Page Orientation
			printerSettings.DefaultPageSettings.Landscape = (GetAttribute(nodePrinterPageConditions,
				WindowAttributes.PageOrientation, WindowAttributeValues.PageOrientationPortrait) == WindowAttributeValues.PageOrientationLandscape);

			// Copies default to 1 when the attribute is absent.
			printerSettings.Copies = (short)(GetAttribute(nodePrinterPageConditions, WindowAttributes.CopiesToPrint, 1));

			// Pagesize
			XmlNode nodePrinterPageSize = nodePrinterPageConditions[WindowElements.PrinterPageSize, MxpNamespace];

			string paperName = NodeText(nodePrinterPageSize, WindowElements.PrinterPageSizeKind);
			PaperSize paperSize = LookupPaperSize(printerSettings, paperName);
			if (paperSize == null)
			{
				// not found make a new "Custom" paper size
				int height, width;
				NodeHundredths(nodePrinterPageSize, WindowElements.Height, out height);
				NodeHundredths(nodePrinterPageSize, WindowElements.Width, out width);

				// Built from the stored inch size, e.g. 8.5 x 11 inches gives 850 x 1100
				// hundredths.
				paperSize = new PaperSize("Custom", width, height);
			}
			printerSettings.DefaultPageSettings.PaperSize = paperSize;

			// Margins
			XmlNode nodePrinterPageMargins = nodePrinterPageConditions[WindowElements.PrinterPageMargins, MxpNamespace];
			int left, top, right, bottom;
			NodeHundredths(nodePrinterPageMargins, WindowElements.PrinterPageLeftMargin, out left);
			NodeHundredths(nodePrinterPageMargins, WindowElements.PrinterPageTopMargin, out top);
			NodeHundredths(nodePrinterPageMargins, WindowElements.PrinterPageRightMargin, out right);
			NodeHundredths(nodePrinterPageMargins, WindowElements.PrinterPageBottomMargin, out bottom);

			// Margins takes left, right, top, bottom, an order unlike the one they are read in.
			printerSettings.DefaultPageSettings.Margins = new Margins(left, right, top, bottom);

			// get paper source
			string paperSourceName = NodeText(nodePrinterPageConditions, WindowElements.PrinterPaperSource);
			// The paper source is optional; an unknown source name keeps the printer's default.
			if (paperSourceName != null)
			{
				PaperSource paperSource = LookupPaperSource(printerSettings, paperSourceName);
				if (paperSource != null)
				{
					printerSettings.DefaultPageSettings.PaperSource = paperSource;
				}
			}
		}

		private ScrollBarState GetScrollBarAttribute(XmlNode node)
		{
			// Get the scrollbars attribute 
			String attributeRef = GetAttribute(node, WindowAttributes.ScrollBars, WindowAttributeValues.AsNeeded);
			// Anything other than the two known values, including a missing attribute, yields
			// ShowAsNeeded.
			if (attributeRef.Equals(WindowAttributeValues.ScrollBarsAlways))
			{
				return ScrollBarState.ShowAlways;
			}
			else if (attributeRef.Equals(WindowAttributeValues.ScrollBarsNever))
			{
				return ScrollBarState.ShowNever;
			}
			return ScrollBarState.ShowAsNeeded;
		}

		private FormWindowState GetFrameState(XmlNode node)
		{
			// Get the framestate attribute 
			String attributeRef = GetAttribute(node, WindowAttributes.FrameState, WindowAttributeValues.FrameStateNormal);
			// Unknown or missing values fall back to Normal.
			if (attributeRef.Equals(WindowAttributeValues.FrameStateMinimized))
			{
				return FormWindowState.Minimized;
			}
			else if (attributeRef.Equals(WindowAttributeValues.FrameStateMaximized))
			{
				return FormWindowState.Maximized;
			}
			return FormWindowState.Normal;
		}

		private void SetFormDimensions(DocumentForm form, XmlNode nodeFrame)
		{	// get the window frame size and convert to pixels
			XmlNode nodeSize = nodeFrame[WindowElements.WindowFrameSize, MxpNamespace];

			double height;
			NodeDouble(nodeSize, WindowElements.Height, out height);
			double width;
			NodeDouble(nodeSize, WindowElements.Width, out width);

			// Get the offset
			XmlNode nodeOffset = nodeFrame[WindowElements.Offset, MxpNamespace];
			double xOffset;
			NodeDouble(nodeOffset, WindowElements.XOffset, out xOffset);
			double yOffset;
			NodeDouble(nodeOffset, WindowElements.YOffset, out yOffset);

			// have to leave form in restore state when setting size, else it maximizes to the main window rect
			// set offset first first, then size
			// make psn and size in correct resolution

			form.Left = (int)Math.Round(xOffset * _screenResolution);
			form.Top = (int)Math.Round(yOffset * _screenResolution);

			form.Height = (int)Math.Round(height * _screenResolution);
			form.Width = (int)Math.Round(width * _screenResolution);

			// Without Manual start position Windows Forms would ignore Left and Top when the form
			// is shown.
			form.StartPosition = FormStartPosition.Manual;

			// set it as last step
			form.WindowState = GetFrameState(nodeFrame);
		}

		internal DocumentForm Load(XmlNode nodeWindow)
		{
			DocumentForm wnd = null;

			// this might be empty..in which case we simply need to show 
			// the main application window
			XmlNode nodeBrowser = nodeWindow[WindowElements.BrowserDefinitionRef, MxpNamespace];
			XmlNode nodeMap = nodeWindow[WindowElements.MapDefinitionRef, MxpNamespace];
			XmlNode nodeLayout = nodeWindow[WindowElements.LayoutDefinitionRef, MxpNamespace];
			XmlNode nodePrinterConditions = nodeWindow[WindowElements.PrinterConditions, MxpNamespace];

			PrinterSettings PrinterSettings = new PrinterSettings();

			String refID;

			XmlNode nodeFrame = nodeWindow[WindowElements.WindowFrame, MxpNamespace];
			if (nodeBrowser != null)
			{
				// get the reference for the browser ID
				refID = GetAttribute(nodeBrowser, WorkSpaceAttributes.Ref, "");
				// The browser window itself is held in the dictionary, so no new form is created;
				// its printer conditions are ignored.
				BrowserForm wndBrowser = _wsLoader.Dictionary[refID] as BrowserForm;
				wnd = wndBrowser;
				SetFormDimensions(wnd, nodeFrame);
			}
			else if (nodeMap != null)
			{
				refID = GetAttribute(nodeMap, WorkSpaceAttributes.Ref, "");
				TeltaTro.Mapping.Map thismap = _wsLoader.Dictionary[refID] as TeltaTro.Mapping.Map;

				MapForm wndMap = new MapForm(thismap);
				wnd = wndMap;

				// Load up printer settings (if we have any)
				if (nodePrinterConditions != null)
				{
					// LoadPrinterSettings may set PrinterSettings to null, which is then assigned
					// as is.
					LoadPrinterSettings(nodePrinterConditions, ref PrinterSettings);
					wndMap.MapPrinting.PrintDocument.PrinterSettings = PrinterSettings;
				}

				SetFormDimensions(wnd, nodeFrame);
			}
			else if (nodeLayout != null)
			{
				refID = GetAttribute(nodeLayout, WorkSpaceAttributes.Ref, "");
				LayoutControl layoutControl = _wsLoader.Dictionary[refID] as LayoutControl;

				// Zoom and center are captured before the form is built and reapplied last,
				// because creating the form and setting its size can change them.
				DPoint center = layoutControl.LayoutDoc.Center;
				Distance zoom = layoutControl.LayoutDoc.Zoom;

				wnd = new LayoutForm(layoutControl);
				SetFormDimensions(wnd, nodeFrame);

				// Load up printer settings (if we have any)
				if (nodePrinterConditions != null)
				{
					// Load up printer settings (if we have any)
					LoadPrinterSettings(nodePrinterConditions, ref PrinterSettings);
					layoutControl.PrinterSettings = PrinterSettings;
				}
				layoutControl.LayoutDoc.ScrollBarState = GetScrollBarAttribute(nodeWindow);

				layoutControl.LayoutDoc.Zoom = zoom;
				layoutControl.LayoutDoc.Center = center;
			}

			return wnd;
		}
	}
}
