/*
 * Saves the open document forms to a workspace file chosen by the user and adds that file to the
 * opened-files MRU list. Count changes of tables or document forms toggle its enabled state.
 * Execute forces an .mws extension, saves with the executable's name and product version, and
 * reports any exception's message and stack trace.
 */
using System;
using System.Windows.Forms;

using TeltaTro.L10N;

using ApplicationWindows=TeltaTro.Windows.Application.Application ;
using System.IO;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object used to implement "File > Save WorkSpace As..."
	/// </summary>
	public sealed class FileSaveWorkSpaceAsCommand : CommandBase
	{
		/// <summary>
		/// Static FileSaveWorkSpaceAsCommand object
		/// </summary>
		public static readonly FileSaveWorkSpaceAsCommand Instance = new FileSaveWorkSpaceAsCommand() ;
		

		private FileSaveWorkSpaceAsCommand()
			: base(false)
		{
			SetUndoStatus(Windows.Framework.UndoStatus.FullyDisabled) ;

			Attach() ;
		}

		/// <summary>
		/// attach 
		/// </summary>
		public void Attach()
		{	
			TableManager.TableCountChanged += new EventHandler(TableOrDocumentFormCountChanged);
			WindowManager.DocumentForms.CountChanged += new EventHandler(TableOrDocumentFormCountChanged);	
		}

		/// <summary>
		/// Removes the TableManager and document form event handlers
		/// </summary>
		public void Detach()
		{
			TableManager.TableCountChanged -= new EventHandler(TableOrDocumentFormCountChanged);
			WindowManager.DocumentForms.CountChanged -= new EventHandler(TableOrDocumentFormCountChanged);
		}
		
		private void TableOrDocumentFormCountChanged(object sender, EventArgs e)
		{
			// Either an open table or any document form is enough; with both counts zero the
			// command is disabled.
			this.SetEnabled(TableManager.TableCount > 0 || WindowManager.DocumentForms.Count > 0);		
		}

		public override void Execute()
		{
			TeltaTro.Windows.Framework.IApplicationForm baseForm = this.WindowsApplication.ApplicationForm ;

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = CommandUtilities.Resources.GetString("FileSaveWorkSpaceAsCommand.OpenFileDialogFilter");
			dialog.FilterIndex = 0;
			dialog.CheckFileExists = false;
			dialog.DefaultExt = "MWS" ;
			dialog.RestoreDirectory = true ;

			if (dialog.ShowDialog(baseForm) == DialogResult.OK)
			{
				if (dialog.FileName != null)
				{
					Cursor.Current = Cursors.WaitCursor ;
					
					try 
					{
						// The comparison is case-insensitive, so "plan.MWS" stays as is while
						// "plan" becomes "plan.mws".
						if (!dialog.FileName.ToLower().EndsWith(".mws"))
						{
							dialog.FileName = dialog.FileName +  ".mws";
						}

						TeltaTro.Persistence.ApplicationWorkSpacePersistence persistence = new TeltaTro.Persistence.ApplicationWorkSpacePersistence();

						// The application name is the executable's file name without extension,
						// saved with the product version alongside the forms.
						string applicationName = System.IO.Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
						string applicationVersion = System.Windows.Forms.Application.ProductVersion ;				
						persistence.Save(dialog.FileName, applicationName, applicationVersion, WindowManager.DocumentForms);
						
						TeltaTro.Windows.Application.MruList mru = CommandUtilities.MruService["OpenedFiles"];
						
						// The file goes to the same "OpenedFiles" list the MRU command reads; a
						// missing list is skipped.
						if (mru != null) 
							mru.Add(dialog.FileName);
					}
					catch(Exception ex)
					{
						TeltaTro.Windows.MessageBox.Show(ex.Message + ex.StackTrace);
					}
				}

				// Reached only when the dialog returned OK; the cursor is reset whether or not
				// saving threw.
				Cursor.Current = Cursors.Default ;
			}
		}
		
		
	}
}
