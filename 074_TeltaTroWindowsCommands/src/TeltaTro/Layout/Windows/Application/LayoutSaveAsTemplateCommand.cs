using System.IO;
using System.Windows.Forms;

using TeltaTro.L10N;
using TeltaTro.Persistence;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Saves the current layout as a template.
	/// </summary>
	public class LayoutSaveAsTemplateCommand : LayoutCommandBase
	{
		/// <summary>
		/// Sole instance of the command.
		/// </summary>
		public static readonly LayoutSaveAsTemplateCommand Instance = new LayoutSaveAsTemplateCommand();

		/// <summary>
		/// private constructor for singleton pattern
		/// </summary>
		private LayoutSaveAsTemplateCommand() : base(false, UndoStatus.None)
		{
			// Starts disabled; it is enabled only through state changes handled outside this file.
			SetEnabled(false);
		}

		/// <summary>
		/// Saves the current layout as a template.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView docView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			// Does nothing unless the active document is a layout.
			if (docView == null)
			{
				return;
			}

			string defTemplateFilepath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\LayoutTemplates";

			SaveLayoutTemplateDlg sltDlg = new SaveLayoutTemplateDlg();
			sltDlg.PrimaryTemplateDirectory = defTemplateFilepath;
			DialogResult dr = sltDlg.ShowDialog((WindowsApplication.ApplicationForm));
			if (dr == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;

				// create the persistence
				LayoutTemplatePersistence ltp = new LayoutTemplatePersistence(docView.LayoutControl);

				// set Creator and AppVersion
				//
				string lCreator = Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath);
				string lAppVer = System.Windows.Forms.Application.ProductVersion;

				ltp.Save(sltDlg.SaveAsTemplateFileName, lCreator, lAppVer);

				//Add the saved file to the OpenedFiles MRU list:
				MruList openedFilesMru = CommandUtilities.MruService["OpenedFiles"];
				// The MRU service may have no "OpenedFiles" list, in which case the saved template
				// is not recorded.
				if (openedFilesMru != null)
				{
					openedFilesMru.Add(sltDlg.SaveAsTemplateFileName);
				}

				// The cursor is reset only after a successful save; if Save throws, the wait
				// cursor and the dialog are left as they are.
				Cursor.Current = Cursors.Default;
			}

			sltDlg.Dispose();
		}
	}
}
