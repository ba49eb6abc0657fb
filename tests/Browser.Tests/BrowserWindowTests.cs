using System;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Browser;
using TeltaTro.Browser.Windows;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Forms;
using Xunit;

// One thread for every test: the framework's application is a per-thread singleton, and the command
// singletons follow the window manager of the application they first met.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Browser.Tests
{
	/// <summary>
	/// The browser window and its commands, as 049 binds them to its menus. The window shows in-memory rows
	/// behind the program's cache, without selection synchronisation (which follows the session's selection).
	/// </summary>
	public class BrowserWindowTests : IDisposable
	{
		private static readonly DesktopApp App;
		private readonly MemoryData _source = new MemoryData(50, "State", "Capital", "Region");
		private readonly CachedBrowserData _data;
		private readonly BrowserForm _form;

		static BrowserWindowTests()
		{
			App = new DesktopApp();
			((Form)App.ApplicationForm).Show();
			MakeCommands();
		}

		// 049 makes this command for its menu before any window opens. A method of its own: Mono may run the
		// command's type initializer when the method that names it is compiled, before the application exists.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void MakeCommands()
		{
			BrowserToggleSelectionSynchronizationCommand.Instance.ToString();
		}

		public BrowserWindowTests()
		{
			_data = new CachedBrowserData(_source);
			_form = new BrowserForm(new BrowserControl(_data), false);
			App.WindowManager.RegisterDocumentForm(_form);
			_form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			_form.Close();
			Application.DoEvents();
		}

		private BrowserControl Browser { get { return _form.BrowserControl; } }

		[Fact]
		public void SortDescending_SortsTheSelectedColumnOnly_AndUndoResetsIt()
		{
			_data.Columns[0].SortDirection = SortDirection.Ascending;
			Browser.Selection.Select(BrowserRange.Column(2), true);
			BrowserSortSelectedColumnsDescendingCommand command = BrowserSortSelectedColumnsDescendingCommand.Instance;
			Assert.True(command.Enabled);

			command.Execute();
			Assert.Equal(SortDirection.None, _data.Columns[0].SortDirection);
			Assert.Equal(SortDirection.Descending, _data.Columns[1].SortDirection);

			command.UndoRecord.Undo();
			Assert.Equal(SortDirection.Ascending, _data.Columns[0].SortDirection);
			Assert.Equal(SortDirection.None, _data.Columns[1].SortDirection);
		}

		[Fact]
		public void HideThenUnhide_TheSelectedColumn()
		{
			Browser.Selection.Select(BrowserRange.Column(2), true);
			BrowserHideSelectionCommand.Instance.Execute();
			Assert.True(Browser.Columns[2].Hidden);
			Assert.False(BrowserHideSelectionCommand.Instance.Enabled);

			Browser.Selection.Clear();
			Browser.Selection.Select(BrowserRange.Columns(1, 3), true);
			Assert.True(BrowserUnhideSelectionCommand.Instance.Enabled);
			BrowserUnhideSelectionCommand.Instance.Execute();
			Assert.False(Browser.Columns[2].Hidden);
		}

		[Fact]
		public void HidingARange_LeavesColumnsAlreadyHiddenOutOfItsUndo()
		{
			Browser.Columns.SetHidden(BrowserRange.Column(2), new[] { true });
			Browser.Selection.Select(BrowserRange.Columns(1, 3), true);
			BrowserHideSelectionCommand.Instance.Execute();
			Assert.True(Browser.Columns[1].Hidden && Browser.Columns[2].Hidden && Browser.Columns[3].Hidden);

			BrowserHideSelectionCommand.Instance.UndoRecord.Undo();
			Assert.False(Browser.Columns[1].Hidden);
			Assert.True(Browser.Columns[2].Hidden);
			Assert.False(Browser.Columns[3].Hidden);
		}

		[Fact]
		public void NewConditionFilter_FiltersTheSelectedColumnThroughAParameter()
		{
			Browser.Selection.Select(BrowserRange.Column(1), true);
			Assert.True(BrowserConditionFiltersNewCommand.Instance.Enabled);
			BrowserConditionFiltersNewCommand.Instance.Execute();
			Application.DoEvents();

			// The new condition is "State is equal to" the value of the first row.
			BrowserDataFilterColumnEquals filter = Assert.IsType<BrowserDataFilterColumnEquals>(_data.Filter);
			Assert.Equal("State", filter.ColumnAlias);
			Assert.Equal("State 0", filter.Value);
			Assert.Equal("\"State\" = " + filter.Parameter, filter.ToString());
			Assert.Equal("Condition Filters - T Browser", BrowserConditionFiltersFloatingForm.Instance(App.WindowManager).Text);
		}

		[Fact]
		public void SelectionSynchronisation_StopsAtTheLicenceCheck()
		{
			BrowserToggleSelectionSynchronizationCommand command = BrowserToggleSelectionSynchronizationCommand.Instance;
			Assert.True(command.Enabled);
			Assert.False(command.Checked);

			// The coordinator follows the session's default selection: Session.Current refuses.
			LicenseException e = Assert.Throws<LicenseException>(() => command.Execute());
			Assert.Contains("BrowserSelectionCoordinator", e.StackTrace);
			Assert.False(_form.SynchronizeSelection);
		}
	}
}
