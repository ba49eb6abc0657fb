using System;
using System.Windows.Forms;

using TeltaTro.Windows.Dialogs ;
using ApplicationWindows=TeltaTro.Windows.Application.Application ;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object used to implement "File > Close Table..."
	/// </summary>
	public sealed class FileCloseTableCommand : CommandBase
	{
		/// <summary>
		/// Static FileCloseTableCommand object
		/// </summary>
		public static readonly FileCloseTableCommand Instance = new FileCloseTableCommand() ;

		/// <summary>
		/// Runs when Instance is first touched, so TableManager must be ready by then or the
		/// handler cannot be attached.
		/// </summary>
		private FileCloseTableCommand()
			: base(false)
		{
			SetUndoStatus(Windows.Framework.UndoStatus.FullyDisabled) ;
			Attach() ;
		}

		/// <summary>
		/// Called to Initialize the "File > Close Table" menu item
		/// </summary>
		public void Attach()
		{
			// Attach adds a new handler each call; calling it twice without Detach makes the
			// enabled state update twice per change.
			TableManager.TableCountChanged += new EventHandler(TableManager_TableCountChanged);
		}


		/// <summary>
		/// Removes the TableManager event handlers
		/// </summary>
		public void Detach()
		{
			TableManager.TableCountChanged -= new EventHandler(TableManager_TableCountChanged);
		}

		/// <summary>
		/// The Execute function is called by the Window Menu framework, when calling the
		/// this managed object it ties to the File menu Close Table item.
		/// </summary>
		public override void Execute()
		{
			// call the select table close command...
			if (TableManager.TableCount > 0)
			{
				// rather arbitrarily for now show the first table in the list
				CloseTableDlg closeTableDlg = new CloseTableDlg();
				// MustSelect and SelectedIndex 0 start the dialog with the first table chosen,
				// since the list is never empty here.
				closeTableDlg.MustSelect = true;
		
				// load table list...
				foreach (UITable table in TableManager.TableList)
				{
					closeTableDlg.Items.Add(table);
				}
				closeTableDlg.SelectedIndex=0;	
				
				// SelectedItems is checked for null because OK alone does not promise a selection.
				if (closeTableDlg.ShowDialog(this.WindowsApplication.ApplicationForm)==DialogResult.OK &&
					closeTableDlg.SelectedItems!=null)
				{
					UITable uiTable;

					foreach (object selObject in closeTableDlg.SelectedItems)
					{
						// Items that are not UITable are skipped rather than cast, so a foreign
						// entry cannot throw.
						uiTable = selObject as UITable;

						if (uiTable!=null)
						{
							TableManager.CloseTable(uiTable);
						}
					}	
				}
			}				
		}

		/// <summary>
		/// event handler for TableManager_TableCountChanged
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TableManager_TableCountChanged(object sender, EventArgs e)
		{
			// Keeps the menu item disabled while no tables are open, matching the guard in
			// Execute.
			SetEnabled(TableManager.TableCount > 0);
		}
	}
}
