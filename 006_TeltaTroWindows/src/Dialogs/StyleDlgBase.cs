using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// The layout the style dialogs share with <see cref="LineStyleDlg"/>: the style's control on
	/// the left, a sample drawn by the engine on the right, OK and Cancel below.
	/// </summary>
	public abstract class StyleDlgBase : StandardDialog
	{
		protected readonly StyleSample styleSample;

		/// <param name="createStyleControl">Makes the style's control; called once the sample exists.</param>
		protected StyleDlgBase(string textKey, System.Func<Control> createStyleControl)
		{
			// As in LineStyleDlg, the sample comes first: it is the engine's, and it needs the session.
			styleSample = new StyleSample();
			Control styleControl = createStyleControl();
			StyleControl = styleControl;
			Resources res = Resources.GetResources();
			Text = res.GetString(textKey);
			Sizable = true;
			int right = styleControl.Width + 20;
			ClientSize = new Size(right + 190, System.Math.Max(styleControl.Height, 180) + 56);
			styleControl.Location = new Point(8, 8);
			System.Windows.Forms.GroupBox groupBoxSample = new System.Windows.Forms.GroupBox();
			groupBoxSample.Text = res.GetString("StyleDlg.Sample");
			groupBoxSample.Bounds = new Rectangle(right, 8, 180, 160);
			groupBoxSample.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			styleSample.Bounds = new Rectangle(8, 18, 164, 134);
			groupBoxSample.Controls.Add(styleSample);
			System.Windows.Forms.Button buttonAccept = new System.Windows.Forms.Button();
			buttonAccept.Text = res.GetString("Dialog.OK");
			buttonAccept.Bounds = new Rectangle(ClientSize.Width - 176, ClientSize.Height - 34, 80, 24);
			buttonAccept.DialogResult = DialogResult.OK;
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
			buttonCancel.Text = res.GetString("Dialog.Cancel");
			buttonCancel.Bounds = new Rectangle(ClientSize.Width - 88, ClientSize.Height - 34, 80, 24);
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonAccept.Anchor = buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { styleControl, groupBoxSample, buttonAccept, buttonCancel });
			AcceptButton = buttonAccept;
			CancelButton = buttonCancel;
			MinimumSize = Size;
			styleSample.SizeChangedComplete += delegate { UpdateSample(); };
		}

		/// <summary>The style's control.</summary>
		protected Control StyleControl { get; private set; }

		/// <summary>Draws the current style in the sample, once the dialog is shown.</summary>
		protected void UpdateSample()
		{
			if (Visible)
				ApplySample();
		}

		protected abstract void ApplySample();

		protected override void OnShown(System.EventArgs e)
		{
			base.OnShown(e);
			ApplySample();
		}
	}
}
