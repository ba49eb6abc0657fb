using System.Windows.Forms;
using TeltaTro.Layout.Windows;
using Xunit;

namespace Layout.Tests
{
	/// <summary>The drop shadow offsets the add-drop-shadows command asks for.</summary>
	public class DropShadowTests
	{
		private static void ClickOk(Form dlg)
		{
			((Button)dlg.Controls.Find("buttonAccept", true)[0]).PerformClick();
		}

		[Fact]
		public void DropShadowsDlg_AcceptsOffsetsWithinFiveUnits()
		{
			using (DropShadowsDlg dlg = new DropShadowsDlg())
			{
				dlg.HorizontalOffset = 0.25;
				dlg.VerticalOffset = -5;
				dlg.Show();

				Assert.Empty(Modals.Close(() => ClickOk(dlg)));
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
				Assert.Equal(0.25, dlg.HorizontalOffset);
				Assert.Equal(-5, dlg.VerticalOffset);
			}
		}

		[Fact]
		public void DropShadowsDlg_RefusesAnOffsetOutOfRangeAndNamesTheField()
		{
			using (DropShadowsDlg dlg = new DropShadowsDlg())
			{
				dlg.HorizontalOffset = 0.25;
				dlg.VerticalOffset = 5.5;
				dlg.Show();

				Assert.Equal(new[] { "Vertical must be between -5 and 5." }, Modals.Close(() => ClickOk(dlg)));
				Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
			}
		}
	}
}
