using System.Drawing.Printing;
using TeltaTro.Layout.Windows;
using Xunit;

namespace Layout.Tests
{
	/// <summary>Printer settings of a layout printing that has no layout control yet.</summary>
	public class LayoutPrinterSettingsTests
	{
		[Fact]
		public void PrinterSettingsSetWithoutALayoutControlAreKept()
		{
			LayoutPrinting printing = new LayoutPrinting();
			PrinterSettings settings = new PrinterSettings();
			settings.Copies = 3;

			printing.PrinterSettings = settings;

			Assert.Equal(3, printing.PrinterSettings.Copies);
		}
	}
}
