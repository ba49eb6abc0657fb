/*
 * Singleton command that opens browser windows for tables that the table manager marks as
 * browsable. It starts disabled and recomputes its enabled state each time the table count
 * changes, turning on once any browsable table exists. Execute gathers the browsable tables and
 * opens a single one directly. When there are several, it shows a multi-select list dialog that
 * must return OK. Each chosen table gets a BrowserForm built through BrowserDataFactory, which is
 * registered with the window manager and shown.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Framework;

using TeltaTro.Browser.Windows.Application;
using TeltaTro.Windows.Forms;

using TeltaTro.L10N;
using ResourceManager = TeltaTro.Browser.Windows.Application.ResourceManager;

namespace TeltaTro.Windows.Commands {
	/// <summary>
	/// This command is used to open tables in new TeltaTro Browser windows.
	/// </summary>
	public class NewBrowserWindowCommand : CommandBase, IDisposable {
		/// <summary>
		/// A singleton instance.
		/// </summary>
		public readonly static NewBrowserWindowCommand Instance = new NewBrowserWindowCommand();

		private NewBrowserWindowCommand() {
			// The enabled state is recomputed only on a table count change, so it stays off until
			// the first such event.
			SetEnabled(false);
			TableManager.TableCountChanged += new EventHandler(TableManager_TableCountChanged);
		}

		#region Command implementation

		/// <summary>
		/// Execute the command.
		/// </summary>
		public override void Execute() {
			// Get list of browsable Table objects from TableManager
			ArrayList tables = new ArrayList();

			foreach (UITable uiTable in TableManager.TableList) {
				if (uiTable.Browsable) {
					tables.Add(uiTable.Table);
				}
			}

			// Open new BrowserForm(s) for selected table(s)
			if (tables.Count > 0) {
				TeltaTro.Data.Table[] selectedTables = null;
				if (tables.Count > 1) {
					// The dialog is disposed by the using block once the chosen tables are copied
					// out.
					using (ListDlg dlg = new ListDlg()) {
						dlg.MustSelect = true;
						dlg.SelectionMode = SelectionMode.MultiExtended;
						dlg.ListLabel = ResourceManager.Resources.GetString("NewBrowserWindowCommand.TableList");
						dlg.Text = ResourceManager.Resources.GetString("NewBrowserWindowCommand.Title");
						dlg.Items.AddRange(tables);
						// Preselects the first browsable table.
						dlg.SelectedIndex = 0;

						if (DialogResult.OK != dlg.ShowDialog(WindowsApplication.ApplicationForm)) {
							// Cancelling aborts the whole command by exception, so no window opens
							// and the undo status is not set.
							throw new OperationCancelException();
						}

						selectedTables = new TeltaTro.Data.Table[dlg.SelectedItems.Count];
						for (int count = 0; count < selectedTables.Length; count++) {
							selectedTables[count] = dlg.SelectedItems[count] as TeltaTro.Data.Table;
						}
					}
				}
				else {
					// With exactly one browsable table, no dialog is shown.
					selectedTables = new TeltaTro.Data.Table[] { tables[0] as TeltaTro.Data.Table };
				}

				foreach (TeltaTro.Data.Table table in selectedTables) {
					BrowserForm browserForm = new BrowserForm(Browser.BrowserDataFactory.Create(table));
					WindowManager.RegisterDocumentForm(browserForm);
					browserForm.Show();
				}
			}
			// Also reached when no table is browsable, in which case nothing is opened.
			SetUndoStatus(UndoStatus.NotUndoable);
		}

		#endregion

		private bool Enable {
			get {
				// A null table list counts as having no browsable tables.
				if (TableManager.TableList != null) {
					foreach (UITable uiTable in TableManager.TableList) {
						if (uiTable.Browsable) {
							return true;
						}
					}
				}
				return false;
			}
		}

		private void TableManager_TableCountChanged(object sender, EventArgs e) {
			SetEnabled(Enable);
		}

		#region IDispose
		public void Dispose() {
			TableManager.TableCountChanged -= new EventHandler(TableManager_TableCountChanged);
		}
		#endregion
	}
}
