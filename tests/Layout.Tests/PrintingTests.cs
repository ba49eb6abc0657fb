using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using TeltaTro.Layout.Windows;
using TeltaTro.Printing;
using Xunit;

namespace Layout.Tests
{
	/// <summary>Layout and map printing.</summary>
	public class PrintingTests
	{
		[Fact]
		public void LayoutPrintPreview_ShowsThatItHasNoLayoutToPrint()
		{
			// A layout window hands its layout control to the printing; without one (it is made past the
			// licence check) the preview opens and its document refuses to begin.
			LayoutPrinting printing = new LayoutPrinting();
			Assert.Contains("LayoutPrintDocument: OnBeginPrint() _originalLayoutControl is null.",
				Modals.Close(() => printing.PrintPreview(), typeof(PrintPreviewDialog)));
		}

		[Fact]
		public void PrinterSettingsSetWithoutALayoutControlAreKept()
		{
			LayoutPrinting printing = new LayoutPrinting();
			PrinterSettings settings = new PrinterSettings();
			settings.Copies = 3;

			printing.PrinterSettings = settings;

			Assert.Equal(3, printing.PrinterSettings.Copies);
		}

		[Fact]
		public void MapPrinting_StopsAtTheLicenceCheck()
		{
			// The map's print document keeps the current session to print on another thread.
			LicenseException e = Assert.Throws<LicenseException>(() => new MapPrinting());
			Assert.Contains("TeltaTro.Printing.MapPrintDocument..ctor", e.StackTrace);
		}
	}
}
