using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TeltaTro.GrandePreview;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
using Xunit;
using MenuItem = TeltaTro.Windows.Framework.MenuItem;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Desktop.Tests
{
	/// <summary>
	/// Grande Preview's start and its command groups, behind the engine's licence check; runs under Xvfb.
	/// BuildMenuAndToolbar does not get past the engine (see MainWindow...), so the command tests make each
	/// menu item with the program's own MakeNewMenuItem, which registers the command's controller, and click it.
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
			string caption = null;
			Exception failure = null;
			// Main runs on a thread of its own, where no application was made before.
			Thread thread = new Thread(() =>
			{
				try
				{
					Ui.OnMessageBox((title, text) => caption = title);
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
		}

		[Fact]
		public void TheMainWindowIsBuiltUntilItsMenusNeedTheEngine()
		{
			Ui.Run(app =>
			{
				Form form = (Form)app.ApplicationForm;
				Assert.True(form.IsMdiContainer);
				Assert.Equal("Grande Preview", form.Text);
				Assert.True(app.ApplicationForm.StatusBar.Visible);
				TeltaTro.Windows.Application.StatusBar statusBar = (TeltaTro.Windows.Application.StatusBar)app.ApplicationForm.StatusBar;
				Assert.Equal(5, statusBar.GetPanels(typeof(TeltaTro.Windows.Forms.MapForm)).Count);
				Assert.Equal(2, statusBar.GetPanels(typeof(TeltaTro.Layout.Windows.Application.LayoutForm)).Count);
				Assert.Equal(2, statusBar.GetPanels(typeof(TeltaTro.Windows.Forms.BrowserForm)).Count);
				// The Layout menu's selection-sensitive commands read the session's selection as they are initialised.
				TypeInitializationException stop = Assert.IsType<TypeInitializationException>(BehindLicenceCheck.Stop);
				Assert.IsType<LicenseException>(stop.InnerException);
				Assert.StartsWith("TeltaTro.Layout.Windows.Application.Layout", stop.TypeName);
			});
		}

		[Fact]
		public void FileOpenOfAScriptWorkspaceLoadsTheScriptBridgeBesideTheEngine()
		{
			string dir = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "start.wor"), "Dim x As Integer\n");
			string[] types = null;
			string message = null;
			try
			{
				Ui.Run(app =>
				{
					MenuItem open = Ui.Item(app, MenuCategoryIndex.File, "File.Open", "&Open...", FileOpenCommand.Instance);
					// As a user who has gone to the folder.
					FileOpenCommand.Instance.OpenFileDlg.Directory = dir;
					Ui.OnDialog(dialog =>
					{
						ComboBox[] combos = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
						ComboBox typeBox = combos.First(c => c.Items.Count == 5);
						types = typeBox.Items.Cast<object>().Select(i => i.ToString()).ToArray();
						typeBox.SelectedIndex = 4;
						combos.First(c => c != typeBox).Text = "start.wor";
						// The command reports the failed run in a message box.
						Ui.OnMessageBox((title, text) => message = text);
						dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
					});
					Ui.Click(open);
				});
			}
			finally
			{
				Directory.Delete(dir, true);
			}

			Assert.Equal(new[] { "All map files (*.tab, *.gst, *.mws, *.wor)", "Tables (*.tab)", "Geosets (*.gst)", "Workspaces (*.mws)", "Script workspaces (*.wor)" }, types);
			// The bridge is found in the engine's folder; running it stops at the engine's licence check.
			string engineFolder = Path.GetDirectoryName(typeof(TeltaTro.Engine.Session).Assembly.Location);
			Assert.Contains(Path.Combine(engineFolder, "TeltaTro.MIx.dll"), message);
			Assert.StartsWith(Path.Combine(dir, "start.wor"), message);
			Assert.DoesNotContain("Cannot find", message);
		}

		[Fact]
		public void FileSaveWorkspaceStopsAtTheEnginesSessionAndSaysSo()
		{
			string message = null;
			string file = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid().ToString("N"));
			Ui.Run(app =>
			{
				MenuItem save = Ui.Item(app, MenuCategoryIndex.File, "File.SaveWorkspace", "&Save Workspace As...", FileSaveWorkSpaceAsCommand.Instance);
				Assert.False(save.Enabled);
				Document document = Open(app);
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

			// The workspace writer asks the engine's session for its services as it is made.
			Assert.Contains("System.ComponentModel.LicenseException", message);
			Assert.Contains("TeltaTro.Persistence.ApplicationWorkSpacePersistence..ctor", message);
			Assert.False(File.Exists(file + ".mws"));
		}

		[Fact]
		public void FilePrintCommandsAskTheActiveDocumentAndCloseWaitsForTables()
		{
			Ui.Run(app =>
			{
				MenuItem print = Ui.Item(app, MenuCategoryIndex.File, "File.Print", "&Print...", PrintCommand.Instance);
				MenuItem preview = Ui.Item(app, MenuCategoryIndex.File, "File.PrintPreview", "Print Pre&view", PrintPreviewCommand.Instance);
				MenuItem setup = Ui.Item(app, MenuCategoryIndex.File, "File.PageSetup", "Page Set&up...", PageSetupCommand.Instance);
				MenuItem closeTable = Ui.Item(app, MenuCategoryIndex.File, "File.CloseTable", "&Close Table...", FileCloseTableCommand.Instance);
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
				// As BuildMenuAndToolbar makes Edit > Undo and Redo.
				UndoStack stack = (UndoStack)typeof(TeltaTro.Windows.Framework.Application).GetProperty("UndoStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(app, null);
				UndoItem undo = new UndoItem(stack);
				app.MenuManager.AddItem(undo);
				app.Register(new UndoCommandController(UndoCommand.Instance, undo));
				UndoItem redo = new UndoItem(stack);
				redo.ShowUndo = false;
				app.MenuManager.AddItem(redo);
				app.Register(new UndoCommandController(RedoCommand.Instance, redo));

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
				MenuItem statusBar = Ui.Item(app, MenuCategoryIndex.View, "View.StatusBar", "&Status Bar", ViewStatusBarCommand.Instance);
				MenuItem layerControl = Ui.Item(app, MenuCategoryIndex.View, "View.LayerControl", "&Layer Control", ViewLayerControlCommand.Instance);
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
		public void MapViewCommandsWaitForAMapWindowWhichNeedsTheEngine()
		{
			Ui.Run(app =>
			{
				MenuItem[] items =
				{
					Ui.Item(app, MenuCategoryIndex.Map, "Map.ChangeView", "Change &View...", MapChangeViewCommand.Instance),
					Ui.Item(app, MenuCategoryIndex.Map, "Map.PreviousView", "&Previous View", PreviousViewCommand.Instance),
					Ui.Item(app, MenuCategoryIndex.Map, "Map.NextView", "&Next View", NextViewCommand.Instance),
					Ui.Item(app, MenuCategoryIndex.Map, "Map.ViewEntireLayer", "View &Entire Layer...", MapViewEntireLayerCommand.Instance),
				};
				Document document = Open(app);
				Assert.All(items, item => Assert.False(item.Enabled));
				document.Close();
				// A map window's map control asks the session's map factory for its map.
				Assert.Throws<LicenseException>(() => new TeltaTro.Windows.Forms.MapForm(new TeltaTro.Windows.UITable[0]));
			});
		}

		[Fact]
		public void WindowArrangesTheDocumentWindowsOnceTheyAreNotTabbed()
		{
			Ui.Run(app =>
			{
				MenuItem tabbed = Ui.Item(app, MenuCategoryIndex.Window, "Window.Tabbed", "&Tabbed", TabbedMdiCommand.Instance);
				MenuItem cascade = Ui.Item(app, MenuCategoryIndex.Window, "Window.Cascade", "&Cascade", WindowCascadeCommand.Instance);
				MenuItem tileVertically = Ui.Item(app, MenuCategoryIndex.Window, "Window.TileV", "Tile &Vertically", WindowTileVCommand.Instance);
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
					Ui.Item(app, MenuCategoryIndex.Help, "Help.GrandeWebsite", "Grande &Web Site", HelpGrandeWebSiteCommand.Instance),
					Ui.Item(app, MenuCategoryIndex.Help, "Help.EmailFeedback", "&E-mail Feedback", HelpEmailFeedbackCommand.Instance),
					Ui.Item(app, MenuCategoryIndex.Help, "Help.FeedbackSurvey", "Feedback &Survey", HelpFeedbackSurveyCommand.Instance),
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
