/*
 * Turns a document window into XML for the workspace file, and also writes printer settings for
 * layout templates. SaveWindow writes the frame, whose restored size and position are converted
 * from pixels to inches with the screen resolution and whose window state is an attribute, then a
 * reference to the browser, layout or map behind the form, taken from the services dictionary.
 * Layout and map windows also get their printer conditions, and layout windows a scroll bar
 * attribute. Lengths go out in inches, the form WindowLoader reads back by multiplying with the
 * same resolution, or by 100 for printer hundredths.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TeltaTro.Layout;
using TeltaTro.Layout.Windows;
using TeltaTro.Layout.Windows.Application;
using TeltaTro.Mapping;
using TeltaTro.Browser.Windows;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Drawing;
using TeltaTro.Styles;
using TeltaTro.Printing;

using TeltaTro.Windows.Application;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Forms;

//FXCOP: Depends on layout assemblies for functionality
namespace TeltaTro.Persistence
{
	/// <summary>
	/// Serialize a document window
	/// </summary>
    internal class WindowPersistence : GenericPersistence
	{
		/// <summary>
		/// Screen resolution read once at construction; frame bounds in pixels are divided by it to
		/// give inches.
		/// </summary>
		private double _screenResolution;

		/// <summary>
		/// Supplies the document, which is also passed to the base, and the dictionary that maps
		/// browsers, layouts and maps to the ids written as references.
		/// </summary>
		private IMxpInternalPersistenceServices _services = null;

		/// <summary>
		/// Construct a WindowPersistence
		/// </summary>
		/// <param name="services"></param>
		public WindowPersistence(IMxpInternalPersistenceServices services)
			: base(services.Document)
		{
			_services = services;
			_screenResolution = DesktopWindow.ScreenResolution;
		}

		/// <summary>
		/// Printer units are hundredths of an inch: 850 gives 8.5 and 1169 gives 11.69, rounded to
		/// two decimals.
		/// </summary>
		private double FromHundredths(int value)
		{
			return Math.Round(((double)value / 100), 2);
		}

		/// <summary>
		/// Writes a value as inches with a uom attribute made of teltatro:length and the inch
		/// keyword; a margin of 25 is written as 0.25.
		/// </summary>
		private XmlElement SaveHundredthsInch(string tag, int valueHundredths)
		{
			XmlElement element = NewElement(tag, XmlConvert.ToString(FromHundredths(valueHundredths)));
			element.SetAttribute("uom", String.Format("{0}:{1} {2}",
				"teltatro", "length", CoordSys.PaperUnitKeyword(PaperUnit.Inch)));
			return element;
		}

		/// <summary>
		/// Returns null for invalid settings, which SaveWindow checks before appending. Otherwise
		/// writes the printer name and page conditions (orientation, copies, page size, margins,
		/// paper source), followed by a direct printing method element.
		/// </summary>
		internal XmlElement SavePrinterSettings(
			string elementTag,
			PrinterSettings printerSettings,
			DrawingAttributes drawingAttributes)
		{
			if (!printerSettings.IsValid)
			{
				return null;
			}
			
			XmlElement nodePrinterSettings = CreateElement(elementTag);

			string printerName = printerSettings.PrinterName;
			nodePrinterSettings.AppendChild(NewElement(WindowElements.PrinterName, printerName));

			XmlElement nodePrinterPageConditions = CreateElement(WindowElements.PrinterPageConditions);
			nodePrinterPageConditions.SetAttribute(WindowAttributes.PageOrientation, printerSettings.DefaultPageSettings.Landscape ? WindowAttributeValues.PageOrientationLandscape : WindowAttributeValues.PageOrientationPortrait);
			// Copies are written as text; the loader reads them back as a short, defaulting to 1
			// when absent.
			nodePrinterPageConditions.SetAttribute(WindowAttributes.CopiesToPrint, XmlConvert.ToString(printerSettings.Copies));

			// Set the page size
			XmlElement nodePrinterPageSize = CreateElement(WindowElements.PrinterPageSize);
			// The paper name lets the loader match one of the printer's sizes; the inch dimensions
			// below are what it falls back to, as a Custom size, when no name matches.
			nodePrinterPageSize.AppendChild(NewElement(WindowElements.PrinterPageSizeKind, printerSettings.DefaultPageSettings.PaperSize.PaperName));

			// convert to inches
			TeltaTro.Engine.PaperSize customPaperSizeInch = new TeltaTro.Engine.PaperSize(FromHundredths(printerSettings.DefaultPageSettings.PaperSize.Height),
				FromHundredths(printerSettings.DefaultPageSettings.PaperSize.Width), PaperUnit.Inch);

			// Set the page size for "Custom" 
			nodePrinterPageSize.AppendChild(SavePaperSize(WindowElements.Height, customPaperSizeInch, true));
			nodePrinterPageSize.AppendChild(SavePaperSize(WindowElements.Width, customPaperSizeInch, false));

			nodePrinterPageConditions.AppendChild(nodePrinterPageSize);

			XmlElement nodePrinterPageMargins = CreateElement(WindowElements.PrinterPageMargins);
			// Margins are in hundredths of an inch and written left, top, right, bottom; the
			// loader rebuilds Margins(left, right, top, bottom) from them.
			nodePrinterPageMargins.AppendChild(SaveHundredthsInch(WindowElements.PrinterPageLeftMargin, printerSettings.DefaultPageSettings.Margins.Left));
			nodePrinterPageMargins.AppendChild(SaveHundredthsInch(WindowElements.PrinterPageTopMargin, printerSettings.DefaultPageSettings.Margins.Top));
			nodePrinterPageMargins.AppendChild(SaveHundredthsInch(WindowElements.PrinterPageRightMargin, printerSettings.DefaultPageSettings.Margins.Right));
			nodePrinterPageMargins.AppendChild(SaveHundredthsInch(WindowElements.PrinterPageBottomMargin, printerSettings.DefaultPageSettings.Margins.Bottom));
			nodePrinterPageConditions.AppendChild(nodePrinterPageMargins);

			// The loader applies this source only when the printer offers one with the same name.
			XmlElement nodePrinterPaperSource = NewElement(WindowElements.PrinterPaperSource, printerSettings.DefaultPageSettings.PaperSource.SourceName);
			nodePrinterPageConditions.AppendChild(nodePrinterPaperSource);

			nodePrinterSettings.AppendChild(nodePrinterPageConditions);

			XmlElement nodePrinterPrintingMethods = NewElement(WindowElements.PrinterPrintingMethods, WindowAttributeValues.PrintingMethodDirect);
			nodePrinterSettings.AppendChild(nodePrinterPrintingMethods);

			return nodePrinterSettings;
		}

		/// <summary>
		/// Uses RestoredBounds rather than the current bounds, so a maximized or minimized window
		/// keeps its normal size and place; the state itself is a separate attribute that the
		/// loader applies last.
		/// </summary>
		private XmlElement SaveWindowFrame(DocumentForm form)
		{
			XmlElement nodeFrame = CreateElement(WindowElements.WindowFrame);

			// save only the restored bounds
			System.Drawing.Rectangle restoreBoundsRec = form.RestoredBounds;
			// the Bounds property is relative to the resolution of the screen
			// convert back to inches

			XmlElement nodeWindowFrameSize = CreateElement(WindowElements.WindowFrameSize);
			// Pixels to inches: at a resolution of 96, a 960 by 720 window is written as 10 by 7.5
			// inches, and the loader multiplies back and rounds to whole pixels.
			TeltaTro.Engine.PaperSize size = new TeltaTro.Engine.PaperSize((double)restoreBoundsRec.Height / _screenResolution,
				(double)restoreBoundsRec.Width / _screenResolution, PaperUnit.Inch);

			nodeWindowFrameSize.AppendChild(SavePaperSize(WindowElements.Height, size, true));
			nodeWindowFrameSize.AppendChild(SavePaperSize(WindowElements.Width, size, false));

			nodeFrame.AppendChild(nodeWindowFrameSize);

			// Left and top become the offset in inches, sharing one unit attribute.
			nodeFrame.AppendChild(SaveOffset((double)restoreBoundsRec.Left / _screenResolution,
				(double)restoreBoundsRec.Top / _screenResolution,
				CoordSys.PaperUnitKeyword(PaperUnit.Inch)));

			return nodeFrame;
		}

		private XmlElement SaveOffset(double xOffset, double yOffset, string lengthUnits)
		{
			XmlElement nodeOffset = CreateElement(WindowElements.Offset);

			// units specified on each element are optional..just specify once for the whole set
			nodeOffset.SetAttribute("uom", String.Format("{0}:{1} {2}",
				"teltatro", "length", lengthUnits));

			nodeOffset.AppendChild(NewElement(WindowElements.XOffset, XmlConvert.ToString(xOffset)));
            nodeOffset.AppendChild(NewElement(WindowElements.YOffset, XmlConvert.ToString(yOffset)));

			return nodeOffset;
		}

		/// <summary>
		/// A state outside the three cases writes no attribute, which the loader reads as AsNeeded.
		/// </summary>
		private void SetScrollBarAttribute(XmlElement element, ScrollBarState scrollBarState)
		{
			switch (scrollBarState)
			{
				case ScrollBarState.ShowAsNeeded:
					element.SetAttribute(WindowAttributes.ScrollBars, WindowAttributeValues.AsNeeded);
					break;
				case ScrollBarState.ShowAlways:
					element.SetAttribute(WindowAttributes.ScrollBars, WindowAttributeValues.ScrollBarsAlways);
					break;
				case ScrollBarState.ShowNever:
					element.SetAttribute(WindowAttributes.ScrollBars, WindowAttributeValues.ScrollBarsNever);
					break;
			}
		}

		/// <summary>
		/// Any other state writes no attribute, which the loader reads as Normal.
		/// </summary>
		private void SetFrameState(XmlElement element, FormWindowState state)
		{
			switch (state)
			{
				case FormWindowState.Normal:
					element.SetAttribute(WindowAttributes.FrameState, WindowAttributeValues.FrameStateNormal);
					break;
				case FormWindowState.Minimized:
					element.SetAttribute(WindowAttributes.FrameState, WindowAttributeValues.FrameStateMinimized);
					break;
				case FormWindowState.Maximized:
					{
						element.SetAttribute(WindowAttributes.FrameState, WindowAttributeValues.FrameStateMaximized);
					}
					break;
			}
		}
		/// <summary>
		/// The dictionary lookups expect the browser, layout or map behind the form to have an id
		/// already; children follow in the order frame, content reference, printer conditions.
		/// </summary>
		internal XmlElement SaveWindow(DocumentForm form)
		{
			XmlElement nodeWindow = CreateElement(WindowElements.WindowDefinition);

			XmlElement nodeFrame = SaveWindowFrame(form);
			SetFrameState(nodeFrame, form.WindowState);

			nodeWindow.AppendChild(nodeFrame);

			// Browser windows store only the reference, without printer conditions or scroll bars.
			if (form is BrowserForm)
			{
				// Save the contents to the correct domDoc
				XmlElement nodeBrowser = CreateElement(WindowElements.BrowserDefinitionRef);
				IBrowserDocumentView browser = form as IBrowserDocumentView;
				nodeBrowser.SetAttribute(WorkSpaceAttributes.Ref, _services.Dictionary[browser]);
				nodeWindow.AppendChild(nodeBrowser);
			}
			else if (form is LayoutForm)
			{
				XmlElement nodeLayout = CreateElement(WindowElements.LayoutDefinitionRef);
				LayoutForm layoutForm = form as LayoutForm;
				Layout.Layout layoutDoc = layoutForm.LayoutControl.LayoutDoc;

				// The scroll bar attribute goes on the window element, not on the layout
				// reference, since that is where the loader reads it.
				SetScrollBarAttribute(nodeWindow, layoutDoc.ScrollBarState);
				// serialize the printer conditions
				nodeLayout.SetAttribute(WorkSpaceAttributes.Ref, _services.Dictionary[layoutDoc]);
				nodeWindow.AppendChild(nodeLayout);

				XmlElement printerSettingsElement =
					SavePrinterSettings(WindowElements.PrinterConditions,
					layoutForm.LayoutControl.PrinterSettings, layoutDoc.DrawingAttributes);

				// When the settings are invalid no printer conditions are written, and on load the
				// control keeps the settings it already has.
				if (printerSettingsElement != null)
				{
					nodeWindow.AppendChild(printerSettingsElement);
				}
			}

			else if (form is MapForm)
			{
				XmlElement nodeMap = CreateElement(WindowElements.MapDefinitionRef);

				MapForm mapForm = form as MapForm;
				Mapping.Map map = mapForm.MapControl.Map;

				nodeMap.SetAttribute(WorkSpaceAttributes.Ref, _services.Dictionary[map]);
				nodeWindow.AppendChild(nodeMap);

				// serialize the printer conditions
				XmlElement printerSettingsElement =
					SavePrinterSettings(WindowElements.PrinterConditions,
						mapForm.MapPrinting.PrintDocument.PrinterSettings, map.DrawingAttributes);

				if (printerSettingsElement != null)
				{
					nodeWindow.AppendChild(printerSettingsElement);
				}
			}
			return nodeWindow;
		}
	}
}
