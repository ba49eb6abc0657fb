using System.Reflection;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Browser.Tests
{
	public class ConditionFiltersControlTests
	{
		[Fact]
		public void PasteIntoTheValueOfANewConditionIsValidated()
		{
			using (Form form = new Form())
			{
				ConditionFiltersControl control = new ConditionFiltersControl();
				form.Controls.Add(control);
				form.Show();
				// The box is cleared while empty, then the new condition's empty default value is set into it.
				control.Initialize(new IntegerValidator(), "Select", ConditionType.And, new[] { "is equal to" }, "is equal to", null);
				control.AddCondition();
				Application.DoEvents();

				System.Windows.Forms.TextBox box = (System.Windows.Forms.TextBox)control.Controls["groupBoxConditionValue"].Controls["textBoxConditionValue"];
				box.Paste("1a2");
				Assert.Equal("12", box.Text);
				string condition, value;
				control.GetConditionValue(0, out condition, out value);
				Assert.Equal("12", value);
			}
		}

		[Fact]
		public void PasteAfterRetypingTheSameLogicalValueIsValidated()
		{
			using (Form form = new Form())
			{
				ConditionFiltersControl control = new ConditionFiltersControl();
				form.Controls.Add(control);
				form.Show();
				control.Initialize(new LogicalValidator(), "Select", ConditionType.And, new[] { "is" }, "is", new[] { new[] { "is", "" } });
				Application.DoEvents();

				System.Windows.Forms.TextBox box = (System.Windows.Forms.TextBox)control.Controls["groupBoxConditionValue"].Controls["textBoxConditionValue"];
				MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
				keyPress.Invoke(box, new object[] { new KeyPressEventArgs('1') });
				string typed = box.Text;
				// Typing the same value again leaves the text as it is.
				keyPress.Invoke(box, new object[] { new KeyPressEventArgs('1') });
				box.SelectAll();
				box.Paste("x");
				Assert.Equal(typed, box.Text);
			}
		}
	}
}
