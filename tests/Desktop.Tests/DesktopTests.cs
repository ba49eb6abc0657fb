using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using TeltaTro.Engine;
using TeltaTro.GrandePreview;
using TeltaTro.Mapping;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;
using Xunit;
using Bar = TeltaTro.Windows.Framework.Bar;
using MenuItem = TeltaTro.Windows.Framework.MenuItem;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Desktop.Tests
{
	/// <summary>
	/// Grande Preview's start and its command groups, behind the engine's licence check; runs under Xvfb.
	/// The command tests click the items of the menus that the program built.
	/// </summary>
	public class DesktopTests
	{
		/// <summary>A document window of the framework that records what the print commands ask of it.</summary>
		private class Document : DocumentForm
		{
			public string Asked = "";
			public override void Redraw() { Asked += "redraw "; }
			public override bool IsPrintable() { return true; }
			public override void Print() { Asked += "print "; }
			public override void PrintPreview() { Asked += "preview "; }
			public override void PageSetup() { Asked += "setup "; }
		}

		/// <summary>An undoable action of the program: a click whose controller hands the application an undo record.</summary>
		private class UndoableAction : ClickController, IUndoRecord
		{
			public string Log = "";
			public UndoableAction(object source) : base(source) { }
			public override UndoStatus UndoStatus { get { return UndoStatus.Undoable; } }
			public override void Activate() { SetUndoRecord(this); }
			public string UndoTip { get { return "Undo action"; } }
			public string RedoTip { get { return "Redo action"; } }
			public void Undo() { Log += "undo "; }
			public void Redo() { Log += "redo "; }
			public void Dispose() { }
		}

		/// <summary>
		/// The map window that Window > New Map Window makes: its command maps the open tables, and the stand-in
		/// engine opens none, so the statements of its Execute past the table count run here, over no table.
		/// </summary>
		private static MapForm OpenMapWindow(GrandePreviewApplication app)
		{
			Map map = Session.Current.MapFactory.CreateEmptyMap(new Size(300, 300));
			MapForm form = new MapForm(map);
			app.WindowManager.RegisterDocumentForm(form);
			form.MapControl.Map.ResizeMethod = app.PreferencesReader.MapResizeMethod;
			form.Show();
			System.Windows.Forms.Application.DoEvents();
			return form;
		}

		private static Document Open(GrandePreviewApplication app)
		{
			Document document = new Document();
			app.WindowManager.RegisterDocumentForm(document);
			document.Show();
			document.Activate();
			System.Windows.Forms.Application.DoEvents();
			return document;
		}

		[Fact]
		public void TheStartStopsAtTheEnginesLicenceCheckAndMainShowsItsMessage()
		{
			string caption = null, text = null;
			Exception failure = null;
			// Main runs on a thread of its own, where no application was made before.
			Thread thread = new Thread(() =>
			{
				try
				{
					Ui.OnMessageBox((title, message) => { caption = title; text = message; });
					typeof(GrandePreviewApplication).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
				}
				catch (Exception e)
				{
					failure = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();

			Assert.Null(failure);
			Assert.Equal("Grande Preview", caption);
			Assert.Equal("Licensing error: the licence check failed, so the program cannot start.", text);
		}

		[Fact]
		public void TheMainWindowIsBuiltWithItsMenusToolbarsAndStatusBar()
		{
			Ui.Run(app =>
			{
				Form form = (Form)app.ApplicationForm;
				Assert.True(form.IsMdiContainer);
				Assert.Equal("Grande Preview", form.Text);
				// BuildMenuAndToolbar's main menu bar; the Browser, Map and Layout menus show with their windows.
				Bar menuBar = app.MenuManager.MainMenuBar;
				string[] menus = Enumerable.Range(0, menuBar.Count).Select(i => menuBar[i].ID).ToArray();
				Assert.Equal(new[] { "File", "Edit", "View", "Browser", "Map", "Layout", "Window", "Help" }, menus);
				Assert.All(new[] { 0, 1, 2, 6, 7 }, i => Assert.True(menuBar[i].Visible));
				Assert.False(menuBar[3].Visible || menuBar[5].Visible);
				Assert.True(app.MenuManager.GetMenuById(MenuId.File).Count > 5);
				// Its toolbars, and the status bar with the panels of each kind of window.
				BarManager bars = (BarManager)typeof(MenuManager).GetProperty("Manager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app.MenuManager, null);
				Assert.Subset(new HashSet<string>(bars.Bars.Cast<Syncfusion.Windows.Forms.Tools.XPMenus.Bar>().Select(b => b.BarName)),
					new HashSet<string> { "Standard Toolbar", "Navigation Tools", "Selection Tools", "Drawing", "Layout" });
				Assert.True(app.ApplicationForm.StatusBar.Visible);
				TeltaTro.Windows.Application.StatusBar statusBar = (TeltaTro.Windows.Application.StatusBar)app.ApplicationForm.StatusBar;
				Assert.Equal(5, statusBar.GetPanels(typeof(TeltaTro.Windows.Forms.MapForm)).Count);
				Assert.Equal(2, statusBar.GetPanels(typeof(TeltaTro.Layout.Windows.Application.LayoutForm)).Count);
				Assert.Equal(2, statusBar.GetPanels(typeof(TeltaTro.Windows.Forms.BrowserForm)).Count);
			});
		}

		/// <summary>
		/// File > Open as a user does it: goes to the folder, picks the file type and the file, and opens it.
		/// Gives the file types offered and the message the command shows, if any.
		/// </summary>
		private static string FileOpen(GrandePreviewApplication app, string dir, int type, string file, out string[] types)
		{
			string message = null;
			string[] offered = null;
			FileOpenCommand.Instance.OpenFileDlg.Directory = dir;
			Ui.OnDialog(dialog =>
			{
				ComboBox[] combos = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
				ComboBox typeBox = combos.First(c => c.Items.Count == 5);
				offered = typeBox.Items.Cast<object>().Select(i => i.ToString()).ToArray();
				typeBox.SelectedIndex = type;
				combos.First(c => c != typeBox).Text = file;
				Ui.OnMessageBox((title, text) => message = text);
				dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			});
			Ui.Click(Ui.Item(app, MenuId.File, "&Open"));
			types = offered;
			return message;
		}

		[Fact]
		public void FileOpenRunsAScriptWorkspaceThroughTheScriptBridgeBesideTheEngine()
		{
			string dir = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string workspace = Path.Combine(dir, "start.wor");
			File.WriteAllText(workspace, "!Workspace\r\n!Version 650\r\n!Charset WindowsLatin1\r\nDim x As Integer\r\n");
			try
			{
				Ui.Run(app =>
				{
					Assert.Null(FileOpen(app, dir, 4, "start.wor", out string[] types));
					Assert.Equal(new[] { "All map files (*.tab, *.gst, *.mws, *.wor)", "Tables (*.tab)", "Geosets (*.gst)", "Workspaces (*.mws)", "Script workspaces (*.wor)" }, types);
					// The workspace ran, and went into the recent files.
					Assert.Equal(workspace, app.MruService["OpenedFiles"][0]);
				});
			}
			finally
			{
				Directory.Delete(dir, true);
			}
			// The bridge is the one in the engine's folder.
			string engineFolder = Path.GetDirectoryName(typeof(Session).Assembly.Location);
			Assert.Equal(Path.Combine(engineFolder, "TeltaTro.MIx.dll"), AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name == "TeltaTro.MIx").Location);
		}

		[Fact]
		public void FileOpenOfATableReachesTheEnginesCatalog()
		{
			string dir = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "towns.tab"), "!table\r\n!version 300\r\n!charset WindowsLatin1\r\n\r\nDefinition Table\r\n  Type NATIVE Charset \"WindowsLatin1\"\r\n  Fields 1\r\n    Name Char (20) ;\r\n");
			try
			{
				Ui.Run(app =>
				{
					// The catalog asks the engine for the table's metadata, which the stand-in engine does not read.
					Assert.Equal("towns.tab\n\nTeltaTro.Data.TableInfo.CreateFromFile", FileOpen(app, dir, 1, "towns.tab", out _));
					Assert.Equal(0, Session.Current.Catalog.Count);
				});
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void FileSaveWorkspaceWritesTheOpenMapWindow()
		{
			string message = null, alias = null;
			string file = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Ui.Run(app =>
			{
				MenuItem save = Ui.Item(app, MenuId.File, "&Save Workspace As...");
				Assert.False(save.Enabled);
				MapForm document = OpenMapWindow(app);
				alias = document.MapControl.Map.Alias;
				Assert.True(save.Enabled);
				Ui.OnDialog(dialog =>
				{
					// As a user who goes to the home folder first, from the dialog's places bar.
					Control places = dialog.Controls.Cast<Control>().First(c => c.GetType().Name == "PopupButtonPanel");
					Control home = places.Controls.Cast<Control>().First(c => c.Text == "Personal");
					typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { EventArgs.Empty });
					dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
					Ui.OnMessageBox((title, text) => message = text);
					dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
				});
				Ui.Click(save);
				document.Close();
			});

			try
			{
				Assert.Null(message);
				XElement map = XDocument.Load(file + ".mws").Descendants().Single(e => e.Name.LocalName == "MapDefinition");
				Assert.Equal(alias, (string)map.Attribute("alias"));
				Assert.Empty(map.Elements().Single(e => e.Name.LocalName == "LayerList").Elements());
			}
			finally
			{
				File.Delete(file + ".mws");
			}
		}

		[Fact]
		public void FilePrintCommandsAskTheActiveDocumentAndCloseWaitsForTables()
		{
			Ui.Run(app =>
			{
				MenuItem print = Ui.Item(app, MenuId.File, "&Print...");
				MenuItem preview = Ui.Item(app, MenuId.File, "Print Pre&view...");
				MenuItem setup = Ui.Item(app, MenuId.File, "Page Set&up...");
				MenuItem closeTable = Ui.Item(app, MenuId.File, "&Close Table...");
				Document document = Open(app);

				Ui.Click(setup);
				Ui.Click(preview);
				Ui.Click(print);
				Assert.Equal("setup preview print ", document.Asked);
				// Tables come from the engine's catalog; with none open there is nothing to close.
				Assert.False(closeTable.Enabled);
				document.Close();
			});
		}

		[Fact]
		public void EditUndoAndRedoReplayTheApplicationsLastAction()
		{
			Ui.Run(app =>
			{
				MenuItem undo = Ui.Item(app, MenuId.Edit, "&Undo");
				MenuItem redo = Ui.Item(app, MenuId.Edit, "&Redo");
				MenuItem doIt = new MenuItem();
				UndoableAction action = new UndoableAction(doIt);
				app.Register(action);
				Ui.Click(doIt);
				Assert.True(undo.Enabled);
				Assert.False(redo.Enabled);

				Ui.Click(undo);
				Assert.Equal("undo ", action.Log);
				Assert.True(redo.Enabled);
				Ui.Click(redo);
				Assert.Equal("undo redo ", action.Log);
			});
		}

		[Fact]
		public void ViewShowsAndHidesTheStatusBarAndShowsTheLayerControl()
		{
			Ui.Run(app =>
			{
				MenuItem statusBar = Ui.Item(app, MenuId.View, "&Status Bar");
				MenuItem layerControl = Ui.Item(app, MenuId.View, "&Layer Control");
				Assert.True(statusBar.Checked);

				Ui.Click(statusBar);
				Assert.False(app.ApplicationForm.StatusBar.Visible);
				Assert.False(statusBar.Checked);
				Ui.Click(statusBar);
				Assert.True(app.ApplicationForm.StatusBar.Visible);

				Ui.Click(layerControl);
				Assert.True(app.LayerControlForm.DockProperties.Visible);
				Assert.True(app.LayerControlForm.DockProperties.Docked);
			});
		}

		[Fact]
		public void NewMapWindowOpensTheProgramsMapWindowOverAnEmptyMap()
		{
			Ui.Run(app =>
			{
				MenuItem newMap = Ui.Item(app, MenuId.Window, "New &Map Window");
				MenuItem changeView = Ui.Item(app, MenuId.Map, "Change &View");
				MenuItem entireLayer = Ui.Item(app, MenuId.Map, "View &Entire Layer");
				// The stand-in engine opens no table, so the command waits for a mappable one.
				Assert.False(newMap.Enabled);
				MapForm form = OpenMapWindow(app);

				// The window manager holds it as the active document, and the program shows its Map menu.
				Assert.Same(form, app.WindowManager.DocumentForms[app.WindowManager.DocumentForms.Count - 1]);
				Assert.Same(form, app.WindowManager.ActiveDocumentForm);
				Assert.True(app.MenuManager.GetMenuById(MenuId.Map).Visible);
				// The menu bar makes room for it between View and Window.
				ToolStripItemCollection bar = ((Form)app.ApplicationForm).MainMenuStrip.Items;
				Func<string, Rectangle> bounds = text => bar.Cast<ToolStripItem>().First(i => i.Text == text).Bounds;
				Assert.InRange(bounds("&Map").Left, bounds("&View").Right, bounds("&Window").Left - 1);
				Assert.Equal(0, form.MapControl.Map.Layers.Count);
				Assert.True(changeView.Enabled);
				Assert.False(entireLayer.Enabled);
				form.Close();
				System.Windows.Forms.Application.DoEvents();
				Assert.Equal(0, app.WindowManager.DocumentForms.Count);
			});
		}

		[Fact]
		public void WindowArrangesTheDocumentWindowsOnceTheyAreNotTabbed()
		{
			Ui.Run(app =>
			{
				MenuItem tabbed = Ui.Item(app, MenuId.Window, "&Tabbed Windows");
				MenuItem cascade = Ui.Item(app, MenuId.Window, "&Cascade");
				MenuItem tileVertically = Ui.Item(app, MenuId.Window, "Tile &Vertically");
				Document first = Open(app);
				Document second = Open(app);
				Assert.True(app.WindowManager.TabbedMdi);
				Assert.False(cascade.Enabled);

				Ui.Click(tabbed);
				Assert.False(app.WindowManager.TabbedMdi);
				Assert.True(cascade.Enabled);
				Ui.Click(tileVertically);
				System.Windows.Forms.Application.DoEvents();
				Assert.Equal(first.Top, second.Top);
				Assert.NotEqual(first.Left, second.Left);
				Ui.Click(cascade);
				System.Windows.Forms.Application.DoEvents();
				Assert.True(Math.Abs(first.Left - second.Left) > 0 && Math.Abs(first.Top - second.Top) > 0);

				Ui.Click(tabbed);
				first.Close();
				second.Close();
			});
		}

		[Fact]
		public void HelpCommandsHandTheirAddressesToTheShell()
		{
			Ui.Run(app =>
			{
				MenuItem[] items =
				{
					Ui.Item(app, MenuId.Help, "Grande on the &Web..."),
					Ui.Item(app, MenuId.Help, "&E-mail feedback about Grande Preview..."),
					Ui.Item(app, MenuId.Help, "&Take feedback survey..."),
				};
				// Mono hands an address to the desktop's opener; under Xvfb there is none that takes it.
				foreach (MenuItem item in items)
				{
					Assert.True(item.Enabled);
					Exception e = Record.Exception(() => Ui.Click(item));
					Assert.IsType<Win32Exception>(e);
					Assert.Contains(e.StackTrace.Split('\n'), frame => frame.Contains("System.Diagnostics.Process.Start"));
				}
			});
		}
	}
}
