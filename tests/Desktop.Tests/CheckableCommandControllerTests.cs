using TeltaTro.Windows;
using TeltaTro.Windows.Commands;
using Xunit;
using MenuItem = TeltaTro.Windows.Framework.MenuItem;

namespace Desktop.Tests
{
	/// <summary>A checkable command's state shown on the item that runs it.</summary>
	public class CheckableCommandControllerTests
	{
		private class Toggle : CheckCommandBase
		{
			public Toggle(bool checkedAtStart) : base(checkedAtStart) { }
		}

		/// <summary>A tool button whose pressed state is its Pressed property.</summary>
		private class ToolButton
		{
			public bool Enabled { get; set; }
			public bool Pressed { get; set; }
		}

		[Fact]
		public void TheNamedPropertyFollowsTheCommand()
		{
			Toggle command = new Toggle(true);
			ToolButton button = new ToolButton();

			CheckableCommandController controller = new CheckableCommandController(command, button, "Pressed");
			Assert.True(button.Pressed);
			command.Execute();
			controller.Refresh();

			Assert.False(button.Pressed);
		}

		[Fact]
		public void WithoutANameTheMenuItemsCheckedFollowsTheCommand()
		{
			Toggle command = new Toggle(true);
			MenuItem item = new MenuItem();

			CheckableCommandController controller = new CheckableCommandController(command, item);
			Assert.True(item.Checked);
			command.Execute();
			controller.Refresh();

			Assert.False(item.Checked);
		}
	}
}
