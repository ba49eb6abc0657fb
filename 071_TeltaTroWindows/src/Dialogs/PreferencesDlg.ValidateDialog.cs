using System.ComponentModel;

namespace TeltaTro.Windows.Dialogs
{
	public partial class PreferencesDlg : StandardDialog
	{
		/// <summary>
		/// The piece of the designer code between InitializeComponentPart3 and InitializeComponentPart5 is in no
		/// file; the controls it set up keep what the other pieces give them.
		/// </summary>
		private void InitializeComponentPart4()
		{
		}

		/// <summary>
		/// True when the numeric fields hold numbers in their ranges: the undo count, and the date window when
		/// windowing is on. The first faulty field is selected and its message shown by textBox_Validating, which
		/// throws on a faulty field (so the dialog's controls are not validated through their Validating events).
		/// </summary>
		protected override bool ValidateDialog()
		{
			try
			{
				textBox_Validating(numericTextBoxNumberOfUndoObjects, new CancelEventArgs());
				if (!radioButtonTurnDateWindowingOff.Checked)
					textBox_Validating(numericTextBoxSetDateWindowTo, new CancelEventArgs());
			}
			catch
			{
				return false;
			}
			return true;
		}
	}
}
