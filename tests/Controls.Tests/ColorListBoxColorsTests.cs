using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// 016 ColorListBox: a list given through Colors with custom colours off.
	/// </summary>
	public class ColorListBoxColorsTests
	{
		[Fact]
		public void EveryGivenColourIsShownWhenCustomColoursAreOff()
		{
			using (var form = new Form())
			{
				var colors = new ColorListBox { DisplayCustomColors = false };
				form.Controls.Add(colors);
				ArrayList list = new ArrayList();
				for (int i = 0; i < 20; i++) list.Add(Color.FromArgb(i, 100, 200));
				colors.Colors = list;
				colors.DisplayImages();

				Assert.Equal(32, colors.Images.Images.Count);
				colors.SelectedColor = Color.FromArgb(19, 100, 200);
				Assert.Equal(19, colors.SelectedIndex);
			}
		}
	}
}
