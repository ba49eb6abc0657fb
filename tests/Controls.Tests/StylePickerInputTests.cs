using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The colour grid and number inputs of the style controls, as a dialog shows them
	/// (under Xvfb).
	/// </summary>
	public class StylePickerInputTests
	{
		// 016: a colour grid built without custom slots takes a new colour once the slots are
		// turned on.
		[Fact]
		public void ColorListBox_TakesANewColourAfterCustomColoursAreTurnedOn()
		{
			using (var form = new Form())
			{
				var colors = new ColorListBox();
				colors.DisplayCustomColors = false;
				form.Controls.Add(colors);
				colors.DisplayImages();

				colors.DisplayCustomColors = true;
				colors.SelectedColor = Color.FromArgb(1, 2, 3);

				Assert.Equal(Color.FromArgb(1, 2, 3), colors.SelectedColor);
				Assert.Equal(Color.FromArgb(1, 2, 3), (Color)colors.Colors[colors.SelectedIndex]);
			}
		}

		// 016: a number box that may be blank tells its listeners when it is cleared, and a blank
		// text box that may be blank passes validation.
		[Fact]
		public void BlankNumberBoxes_AreReportedAndValid()
		{
			using (var form = new Form())
			{
				var combo = new NumericComboBox { AllowBlank = true };
				var text = new NumericTextBox();
				form.Controls.Add(combo);
				form.Controls.Add(text);
				combo.Text = "12";
				int changes = 0;
				combo.TextChanged += (s, e) => changes++;

				combo.Text = "";
				text.Text = "";
				form.ValidateChildren();

				Assert.Equal(1, changes);
				Assert.Equal("", combo.Text);
				Assert.True(text.IsValid);
			}
		}
	}
}
