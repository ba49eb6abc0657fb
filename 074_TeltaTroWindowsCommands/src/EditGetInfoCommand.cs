using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// Command object used to implement "Edit > Get Info"
	/// </summary>
	public sealed class EditGetInfoCommand : CommandBase
	{
		/// <summary>
		/// Static EditGetInfoCommand object
		/// </summary>
		public static readonly EditGetInfoCommand Instance = new EditGetInfoCommand() ;

		private EditGetInfoCommand()
		{
			// Always enabled, even when nothing is selected; the dialog is given whatever
			// selection exists.
			SetEnabled(true);
		}

		public override void Execute()
		{
			ObjectInfoDlg dialog = new ObjectInfoDlg(Session.Current.Selections);
			dialog.ShowDialog();
			// Dispose is needed because ShowDialog does not free the form; an exception from
			// ShowDialog would skip it.
			dialog.Dispose();
		}
	}
}
