/*
 * Opens the options dialog for the active view's layout document modally. The dialog result is
 * ignored, so whatever the dialog changes is handled inside it.
 */
using System.Windows.Forms;
using TeltaTro.Layout;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.Framework;
namespace TeltaTro.Layout.Windows.Application
{
	/// <summary>
	/// Command to show the options dialog of a Layout.
	/// </summary>
	public class LayoutOptionsCommand : LayoutCommandBase
	{
		public static readonly LayoutOptionsCommand Instance = new LayoutOptionsCommand();

		private LayoutOptionsCommand() : base(false, UndoStatus.DoThrough) {}


		/// <summary>
		/// Abstract Implementation.
		/// </summary>
		public override void Execute()
		{
			ILayoutDocumentView layoutView = WindowManager.ActiveDocumentView as ILayoutDocumentView;
			if (layoutView != null)
			{
				LayoutOptionsDlg dlg = new LayoutOptionsDlg(layoutView.LayoutControl.LayoutDoc);
				dlg.ShowDialog();
				// Disposed explicitly because a form shown with ShowDialog is not disposed when it
				// closes.
				dlg.Dispose();
			}
		}
	}
}
