using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows
{
	/// <summary>
	/// Base of the program's standard dialogs: a fixed, centred dialog that carries the
	/// application's icon.
	/// </summary>
	[DesignerCategory("")]
	public class BaseStandardDialog : TeltaTro.Windows.Framework.BaseDialog
	{
		/// <summary>
		/// The icon every standard dialog shows; the program sets it from its main form at start.
		/// </summary>
		public static Icon DefaultIcon;

		public BaseStandardDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			if (DefaultIcon != null)
				Icon = DefaultIcon;
			else
				ShowIcon = false;
		}
	}
}
