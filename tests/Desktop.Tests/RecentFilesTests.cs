using System.Linq;
using System.Reflection;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using TeltaTro.GrandePreview;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
using Xunit;

namespace Desktop.Tests
{
	/// <summary>
	/// File > Recent Files: the menu controller shortens each path with shlwapi's PathCompactPathEx, which
	/// Mono finds in the stand-in built from stubs/Shlwapi.
	/// </summary>
	public class RecentFilesTests
	{
		[Fact]
		public void TheRecentFilesMenuListsTheLatestFilesFirstWithLongPathsCompacted()
		{
			string[] shown = null;
			Ui.Run(app =>
			{
				TeltaTro.Windows.Framework.MenuItem menuItem = Ui.Item(app, MenuId.File, "Recent &Files");
				MruList files = app.MruService["OpenedFiles"];
				files.Add(@"C:\Data\Projects\2024\Regional survey of the northern coast\Layers\coastline.tab");
				files.Add(@"C:\Data\towns.tab");
				ParentBarItem subMenu = (ParentBarItem)typeof(TeltaTro.Windows.Framework.MenuItem)
					.GetProperty("InternalItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menuItem, null);
				shown = subMenu.Items.Cast<BarItem>().Take(2).Select(i => i.Text).ToArray();
			});

			// At most 60 characters: the folders give way to "...", the file name stays.
			Assert.Equal(new[] { @" &1 C:\Data\towns.tab", @" &2 C:\Data\Projects\2024\Regional survey of th...\coastline.tab" }, shown);
		}
	}
}
