using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Windows.Framework;
using Xunit;
using Menu = TeltaTro.Windows.Framework.Menu;
using MenuItem = TeltaTro.Windows.Framework.MenuItem;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Framework.Tests
{
	/// <summary>The window framework's jobs on the control library replacement; runs under Xvfb.</summary>
	public class FrameworkTests : IDisposable
	{
		private readonly TestApp _app = new TestApp();

		public void Dispose()
		{
			Form form = (Form)_app.ApplicationForm;
			// Open drop-downs are windows of their own; they are closed before their form goes.
			if (form.MainMenuStrip != null)
				foreach (ToolStripItem view in form.MainMenuStrip.Items)
					if (view is ToolStripMenuItem)
						((ToolStripMenuItem)view).HideDropDown();
			form.Dispose();
			_app.Dispose();
		}

		private class TestApp : TeltaTro.Windows.Framework.Application
		{
			public UndoStack Stack { get { return UndoStack; } }
		}

		/// <summary>A controller that counts its activations and hands a fixed undo status.</summary>
		private class CountingController : ClickController
		{
			public int Count;
			private readonly UndoStatus _status;
			private readonly Func<IUndoRecord> _record;
			public CountingController(object source, UndoStatus status = UndoStatus.Benign, Func<IUndoRecord> record = null)
				: base(source) { _status = status; _record = record; }
			public override UndoStatus UndoStatus { get { return _status; } }
			public override void Activate()
			{
				Count++;
				if (_record != null)
					SetUndoRecord(_record());
			}
		}

		private class Record : IClosableUndoRecord
		{
			public readonly string Name;
			public readonly List<string> Log;
			public bool Disposed;
			public Record(string name, List<string> log) { Name = name; Log = log; }
			public string UndoTip { get { return "Undo " + Name; } }
			public string RedoTip { get { return "Redo " + Name; } }
			public void Undo() { Log.Add("undo " + Name); }
			public void Redo() { Log.Add("redo " + Name); }
			public void Dispose() { Disposed = true; }
			public event EventHandler Closing;
			public void Close() { Closing(this, EventArgs.Empty); }
		}

		private Form ShownForm()
		{
			Form form = (Form)_app.ApplicationForm;
			form.Show();
			System.Windows.Forms.Application.DoEvents();
			return form;
		}

		private static ToolStripMenuItem OpenMenu(Form form, string text)
		{
			foreach (ToolStripItem view in form.MainMenuStrip.Items)
				if (view.Text == text)
				{
					ToolStripMenuItem menu = (ToolStripMenuItem)view;
					menu.ShowDropDown();
					return menu;
				}
			return null;
		}

		private static ToolStripItem Entry(ToolStripMenuItem menu, string text)
		{
			foreach (ToolStripItem view in menu.DropDownItems)
				if (view.Text == text)
					return view;
			return null;
		}

		private MenuItem AddItem(string text)
		{
			MenuItem item = new MenuItem();
			item.Text = text;
			_app.MenuManager.AddItem(item);
			return item;
		}

		private Menu AddMenuBar(string text, params MenuItem[] items)
		{
			Bar bar = new Bar();
			bar.IsMainMenuBar = true;
			Menu menu = new Menu();
			menu.Text = text;
			_app.MenuManager.AddMenu(menu);
			bar.AddItem(menu);
			menu.AddRange(items);
			_app.MenuManager.AddBar(bar);
			return menu;
		}

		[Fact]
		public void MenuEntryClickRunsItsControllerAndChecksOnlyItsGroup()
		{
			MenuItem select = AddItem("&Select");
			MenuItem zoom = AddItem("&Zoom");
			select.GroupNumber = zoom.GroupNumber = 3;
			select.Checked = true;
			AddMenuBar("&Tools", select, zoom);
			CountingController controller = new CountingController(zoom);
			_app.Register(controller);

			ToolStripMenuItem tools = OpenMenu(ShownForm(), "&Tools");
			Entry(tools, "&Zoom").PerformClick();

			Assert.Equal(1, controller.Count);
			Assert.True(zoom.Checked);
			Assert.False(select.Checked);
		}

		[Fact]
		public void ClickOnASourceThatIsNoMenuItemLeavesTheMenuChecksAlone()
		{
			MenuItem select = AddItem("&Select");
			MenuItem zoom = AddItem("&Zoom");
			select.GroupNumber = zoom.GroupNumber = 3;
			select.Checked = true;
			CountingController controller = new CountingController(new Button());
			_app.Register(controller);

			controller.OnInitiate();

			Assert.True(select.Checked);
			Assert.False(zoom.Checked);
		}

		[Fact]
		public void ToolBarButtonRunsTheMenuCommandAndFollowsItsEnabledState()
		{
			MenuItem open = AddItem("&Open");
			open.Shortcut = Shortcut.CtrlO;
			AddMenuBar("&File", open);
			Bar standard = new Bar();
			standard.AddItem(open);
			_app.MenuManager.AddBar(standard);
			CountingController controller = new CountingController(open);
			_app.Register(controller);
			Form form = ShownForm();

			ToolStrip toolBar = null;
			foreach (Control c in form.Controls)
				if (c is ToolStrip && !(c is MenuStrip))
					toolBar = (ToolStrip)c;
			toolBar.Items[0].PerformClick();
			open.Enabled = false;
			toolBar.Items[0].PerformClick();

			Assert.Equal(1, controller.Count);
			Assert.False(toolBar.Items[0].Enabled);
		}

		[Fact]
		public void ItemInsertedAfterASeparatorLandsAfterIt()
		{
			MenuItem a = AddItem("A"), separator = AddItem("-"), b = AddItem("B"), c = AddItem("C");
			Bar bar = new Bar();
			bar.AddRange(a, separator, b);
			_app.MenuManager.AddBar(bar);
			Form form = ShownForm();

			bar.InsertItem(2, c);

			string shown = "";
			foreach (Control control in form.Controls)
				if (control is ToolStrip && !(control is MenuStrip))
					foreach (ToolStripItem view in ((ToolStrip)control).Items)
						shown += view is ToolStripSeparator ? "-" : view.Text;
			Assert.Equal("A-CB", shown);
		}

		[Fact]
		public void UndoableActionsStackAndANewOneDropsTheRedoSteps()
		{
			List<string> log = new List<string>();
			List<Record> records = new List<Record>();
			MenuItem edit = AddItem("&Move");
			CountingController controller = new CountingController(edit, UndoStatus.Undoable,
				() => { Record r = new Record("r" + records.Count, log); records.Add(r); return r; });
			_app.Register(controller);

			edit.InternalClick();
			edit.InternalClick();
			_app.Undo();
			Assert.True(_app.RedoEnabled);
			Assert.Same(records[1], _app.NextRedoRecord);
			edit.InternalClick();

			Assert.Equal(new[] { "undo r1" }, log);
			Assert.True(records[1].Disposed);
			Assert.False(_app.RedoEnabled);
			Assert.Same(records[2], _app.NextUndoRecord);
			_app.Undo();
			_app.Undo();
			_app.Redo();
			Assert.Equal(new[] { "undo r1", "undo r2", "undo r0", "redo r0" }, log);
		}

		[Fact]
		public void NotUndoableActionClearsTheStackAndClosedRecordsLeaveIt()
		{
			List<string> log = new List<string>();
			Record a = new Record("a", log), b = new Record("b", log), c = new Record("c", log);
			_app.Stack.AddUndoRecord(a);
			_app.Stack.AddUndoRecord(b);
			_app.Stack.AddUndoRecord(c);
			_app.Undo();
			a.Close();
			Assert.Same(b, _app.NextUndoRecord);
			Assert.Same(c, _app.NextRedoRecord);

			MenuItem delete = AddItem("&Delete");
			_app.Register(new CountingController(delete, UndoStatus.NotUndoable));
			delete.InternalClick();

			Assert.False(_app.UndoEnabled);
			Assert.False(_app.RedoEnabled);
			Assert.True(b.Disposed && c.Disposed);
		}

		[Fact]
		public void UndoDropDownListsTheStepsMostRecentFirst()
		{
			List<string> log = new List<string>();
			UndoItem undo = new UndoItem(_app.Stack);
			UndoItem redo = new UndoItem(_app.Stack);
			redo.ShowUndo = false;
			_app.Stack.AddUndoRecord(new Record("a", log));
			_app.Stack.AddUndoRecord(new Record("b", log));
			_app.Stack.AddUndoRecord(new Record("c", log));
			_app.Undo();

			undo.OnBeforePopup();
			redo.OnBeforePopup();

			Assert.Equal(new object[] { "Undo b", "Undo a" }, undo.UndoList.ListBox.Items.Cast());
			Assert.Equal(new object[] { "Redo c" }, redo.UndoList.ListBox.Items.Cast());
			Assert.Equal("Undo b", undo.Tooltip);
			Assert.Equal("Redo c", redo.Tooltip);
		}

		[Fact]
		public void HidingAnItemParksTheSeparatorThatWouldEndTheMenu()
		{
			MenuItem a = AddItem("&A");
			MenuItem separator = AddItem("-");
			MenuItem b = AddItem("&B");
			Menu menu = AddMenuBar("&Edit", a, separator, b);

			b.Visible = false;
			Assert.Equal(2, menu.Count);
			ToolStripMenuItem view = OpenMenu(ShownForm(), "&Edit");
			Assert.DoesNotContain(view.DropDownItems.Cast(), v => v is ToolStripSeparator);

			b.Visible = true;
			Assert.Equal(3, menu.Count);
			Assert.Same(separator, menu[1]);
		}

		[Fact]
		public void ActiveDocumentShowsItsOwnMenuOnly()
		{
			Menu mapMenu = AddMenuBar("&Map");
			mapMenu.ID = "Map";
			Menu browserMenu = new Menu();
			browserMenu.Text = "&Browse";
			browserMenu.ID = "Browser";
			_app.MenuManager.AddMenu(browserMenu);
			_app.MenuManager.MainMenuBar.AddItem(browserMenu);
			Form form = ShownForm();
			Doc map = new Doc("Map") { InitialMenuId = "Map" };
			Doc browser = new Doc("Browser") { InitialMenuId = "Browser" };
			_app.WindowManager.RegisterDocumentForm(map);
			_app.WindowManager.RegisterDocumentForm(browser);
			map.Show();
			browser.Show();
			map.Activate();
			System.Windows.Forms.Application.DoEvents();

			Assert.Same(map, _app.WindowManager.ActiveDocumentForm);
			Assert.True(mapMenu.Visible);
			Assert.False(browserMenu.Visible);
			Assert.Contains(form.MainMenuStrip.Items.Cast(), v => v.Text == "&Map" && v.Available);
			Assert.Contains(form.MainMenuStrip.Items.Cast(), v => v.Text == "&Browse" && !v.Available);
		}

		[Fact]
		public void FloatingFormDocksWithTheSettingsGivenBeforeAndHides()
		{
			Form form = ShownForm();
			FloatingForm layers = new FloatingForm();
			_app.WindowManager.RegisterFloatingForm(layers);
			IDockProperties dock = layers.DockProperties;
			dock.Text = "Layer Control";
			int visibleChanges = 0;
			dock.VisibleChanged += delegate { visibleChanges++; };

			dock.Dock(DockingStyle.Left, 150);
			Assert.True(dock.Docked);
			Assert.False(dock.Floating);
			Assert.True(dock.Visible);
			Assert.Equal("Layer Control", dock.Text);
			Assert.Same(form, layers.Parent.Parent.FindForm());

			dock.Visible = false;
			Assert.Equal(1, visibleChanges);
			dock.Float(new Rectangle(100, 100, 200, 300));
			Assert.True(dock.Floating);
			Assert.True(layers.FindForm() != form);
		}

		[Fact]
		public void ClosingAFloatingFormHidesIt()
		{
			ShownForm();
			FloatingForm layers = new FloatingForm();
			_app.WindowManager.RegisterFloatingForm(layers);
			layers.Show();

			layers.Close();

			Assert.False(layers.IsDisposed);
			Assert.False(layers.Visible);
		}

		private class Doc : DocumentForm
		{
			public Doc(string text) { Text = text; }
			public override void Redraw() { }
			public override bool IsPrintable() { return false; }
			public override void Print() { }
			public override void PrintPreview() { }
			public override void PageSetup() { }
		}
	}

	internal static class Extensions
	{
		public static IEnumerable<T> Cast<T>(this System.Collections.IEnumerable items)
		{
			foreach (T item in items)
				yield return item;
		}

		public static object[] Cast(this ListBox.ObjectCollection items)
		{
			object[] result = new object[items.Count];
			items.CopyTo(result, 0);
			return result;
		}

		public static IEnumerable<ToolStripItem> Cast(this ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
				yield return item;
		}

		/// <summary>Clicks the item as the menu or bar entry showing it does.</summary>
		public static void InternalClick(this MenuItem item)
		{
			Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItem =
				(Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)typeof(MenuItem)
					.GetProperty("InternalItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.GetValue(item, null);
			barItem.PerformClick();
		}
	}
}
