using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TextBox = System.Windows.Forms.TextBox;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// The label source's position page (part 006) over a label source with default label properties
	/// (under Xvfb).
	/// </summary>
	public class LabelSourcePositionControlTests
	{
		[Fact]
		public void OffsetTypedInTheYBox_IsStoredWhenTheBoxIsLeft()
		{
			LabelSource source = (LabelSource)FormatterServices.GetUninitializedObject(typeof(LabelSource));
			typeof(LabelSource).GetField("_defaultLabelProperties", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(source, new LabelProperties());
			Form host = new Form();
			LabelSourcePositionControl page = new LabelSourcePositionControl();
			host.Controls.Add(page);
			ControlsTests.WithShown(host, () =>
			{
				page.Setup(source);
				TextBox x = ControlsTests.FindAll<TextBox>(page).Single(b => b.Name == "textBoxOffsetX");
				TextBox y = ControlsTests.FindAll<TextBox>(page).Single(b => b.Name == "textBoxOffsetY");
				host.ActiveControl = y;
				y.Text = "7";
				host.ActiveControl = x;
				Application.DoEvents();

				Assert.Equal(7, source.DefaultLabelProperties.Layout.Offset);
				Assert.Equal("7", y.Text);
			});
		}
	}
}
