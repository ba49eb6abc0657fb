using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays a grid style (inflections, hillshade) and allows it to be configured.
	/// </summary>
	public class GridStyleDlg : StandardDialog
	{
		private readonly GridStyleControl gridStyleControl;

		public GridStyleDlg(TableInfoGrid tableInfoGrid, GridStyle style, CustomProperties customProperties)
		{
			gridStyleControl = new GridStyleControl(tableInfoGrid, style, customProperties);
			Text = Resources.GetResources().GetString("GridStyleDlg.Title");
			StyleDialogButtons.Add(this, gridStyleControl);
		}

		public GridStyle GridStyle
		{
			get { return gridStyleControl.GridStyle; }
		}

		/// <summary>The inflection method and rounding chosen, to keep with the style.</summary>
		public CustomProperties CustomProperties
		{
			get { return gridStyleControl.CustomProperties; }
		}
	}

	/// <summary>
	/// Lays a style control out in a dialog with OK and Cancel below it.
	/// </summary>
	internal static class StyleDialogButtons
	{
		public static void Add(Form dialog, Control styleControl)
		{
			Resources res = Resources.GetResources();
			styleControl.Location = new Point(8, 8);
			dialog.ClientSize = new Size(styleControl.Width + 16, styleControl.Height + 50);
			System.Windows.Forms.Button buttonAccept = new System.Windows.Forms.Button();
			buttonAccept.Text = res.GetString("Dialog.OK");
			buttonAccept.Bounds = new Rectangle(dialog.ClientSize.Width - 176, dialog.ClientSize.Height - 34, 80, 24);
			buttonAccept.DialogResult = DialogResult.OK;
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
			buttonCancel.Text = res.GetString("Dialog.Cancel");
			buttonCancel.Bounds = new Rectangle(dialog.ClientSize.Width - 88, dialog.ClientSize.Height - 34, 80, 24);
			buttonCancel.DialogResult = DialogResult.Cancel;
			dialog.Controls.AddRange(new Control[] { styleControl, buttonAccept, buttonCancel });
			dialog.AcceptButton = buttonAccept;
			dialog.CancelButton = buttonCancel;
		}
	}
}
