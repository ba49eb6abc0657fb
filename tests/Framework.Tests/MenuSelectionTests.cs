using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using Xunit;
using MenuItem = TeltaTro.Windows.Framework.MenuItem;

namespace Framework.Tests
{
	/// <summary>Menu checks after a click and items inserted into a bar.</summary>
	public class MenuSelectionTests : System.IDisposable
	{
		private readonly TeltaTro.Windows.Framework.Application _app = new TeltaTro.Windows.Framework.Application();

		public void Dispose()
		{
			((Form)_app.ApplicationForm).Dispose();
			_app.Dispose();
		}

		private class ButtonController : ClickController
		{
			public ButtonController(object source) : base(source, "Click") { }
			public override void Activate() { }
		}

		private MenuItem AddItem(string text)
		{
			MenuItem item = new MenuItem();
			item.Text = text;
			_app.MenuManager.AddItem(item);
			return item;
		}

		[Fact]
		public void ClickOnASourceThatIsNoMenuItemLeavesTheMenuChecksAlone()
		{
			MenuItem select = AddItem("&Select");
			MenuItem zoom = AddItem("&Zoom");
			select.GroupNumber = zoom.GroupNumber = 3;
			select.Checked = true;
			ButtonController controller = new ButtonController(new Button());
			_app.Register(controller);

			controller.OnInitiate();

			Assert.True(select.Checked);
			Assert.False(zoom.Checked);
		}

		[Fact]
		public void ItemInsertedAfterASeparatorLandsAfterIt()
		{
			MenuItem a = AddItem("A"), separator = AddItem("-"), b = AddItem("B"), c = AddItem("C");
			Bar bar = new Bar();
			bar.AddRange(a, separator, b);
			_app.MenuManager.AddBar(bar);
			((Form)_app.ApplicationForm).Show();

			bar.InsertItem(2, c);

			string shown = "";
			foreach (Control control in ((Form)_app.ApplicationForm).Controls)
				if (control is ToolStrip && !(control is MenuStrip))
					foreach (ToolStripItem view in ((ToolStrip)control).Items)
						shown += view is ToolStripSeparator ? "-" : view.Text;
			Assert.Equal("A-CB", shown);
		}
	}
}
