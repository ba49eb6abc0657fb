using System.Windows.Forms;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// The list dialog of File > Close Table: the caller fills Items with the open tables, and any number of
	/// them may be chosen.
	/// </summary>
	public class CloseTableDlg : ListDlg
	{
		public CloseTableDlg()
		{
			Text = "Close Table";
			ListLabel = "Close Table:";
			SelectionMode = SelectionMode.MultiExtended;
		}
	}
}
