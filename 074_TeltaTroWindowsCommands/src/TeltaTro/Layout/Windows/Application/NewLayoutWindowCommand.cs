using System.IO;
using System.Windows.Forms;

using TeltaTro.Layout;
using TeltaTro.L10N;
using TeltaTro.Persistence;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Creates a new layout form.
	/// </summary>
	public sealed class NewLayoutWindowCommand : CommandBase
	{
		/// <summary>
		/// Shared Instance
		/// </summary>
		public static readonly NewLayoutWindowCommand Instance = new NewLayoutWindowCommand();

		/// <summary>
		/// private constructor for singleton pattern
		/// </summary>
		private NewLayoutWindowCommand() : base(true, UndoStatus.None)
		{
		}

		/// <summary>
		/// Exectues logic for Add New Window menu item.
		/// </summary>
		public override void Execute()
		{
			// Templates are looked up in a LayoutTemplates folder next to the executable.
			string defTemplateFilepath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\LayoutTemplates";

			CreateNewLayoutDlg ctDlg = new CreateNewLayoutDlg();
			ctDlg.PrimaryTemplateDirectory = defTemplateFilepath;

			DialogResult dr = ctDlg.ShowDialog((WindowsApplication.ApplicationForm));
			if (dr == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;

				LayoutForm lform;
				// check to see if it is a blank template
				if (ctDlg.NoSelectedTemplate)
				{
					// With no template chosen, the blank layout is fitted to the page and the
					// window is sized to show it.
					lform = new LayoutForm();
					lform.LayoutControl.LayoutDoc.ViewEntire();
					lform.ResizeToShowPage();
				}
				else
				{
					// create a layout template loader
					LayoutTemplateLoader ltLoader = new LayoutTemplateLoader(ctDlg.SelectedTemplateFileName);

					// load the layout
					lform = ltLoader.LoadLayout();
				}

				// register this layout with the WindowManager
				WindowManager.RegisterDocumentForm(lform);

				// check edit mode option
				lform.LayoutControl.PlaceholderEditingMode = ctDlg.ShowInTemplateEditingMode;

				// now show it
				lform.Show();
			}

			// Disposed on every path, including Cancel; if loading or showing throws, it is not
			// disposed.
			ctDlg.Dispose();
		}
	}
}
