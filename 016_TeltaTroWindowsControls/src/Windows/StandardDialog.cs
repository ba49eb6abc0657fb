using System.ComponentModel;
using System.Windows.Forms;

namespace TeltaTro.Windows
{
	/// <summary>
	/// A standard dialog with the localised resources of the assembly that defines it.
	/// </summary>
	[DesignerCategory("")]
	public class StandardDialog : BaseStandardDialog
	{
		private Resources _resources;

		/// <summary>
		/// Whether the user may resize the dialog.
		/// </summary>
		[DefaultValue(false)]
		public bool Sizable
		{
			get { return FormBorderStyle == FormBorderStyle.Sizable; }
			set
			{
				FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
				SizeGripStyle = value ? SizeGripStyle.Show : SizeGripStyle.Hide;
			}
		}

		/// <summary>
		/// Validates the dialog's controls; when a control holds an invalid value (see
		/// <see cref="TeltaTro.Windows.Controls.IValidator"/>) its message is shown, it takes the
		/// focus and false is returned.
		/// </summary>
		protected virtual bool ValidateDialog()
		{
			if (!ValidateChildren())
				return false;
			TeltaTro.Windows.Controls.IValidator invalid = FindInvalid(Controls);
			if (invalid == null)
				return true;
			MessageBox.Show(this, invalid.ErrorMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			((Control)invalid).Focus();
			return false;
		}

		private static TeltaTro.Windows.Controls.IValidator FindInvalid(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				TeltaTro.Windows.Controls.IValidator validator = control as TeltaTro.Windows.Controls.IValidator;
				if (validator != null && control.Enabled && !validator.IsValid)
					return validator;
				validator = FindInvalid(control.Controls);
				if (validator != null)
					return validator;
			}
			return null;
		}

		/// <summary>
		/// The resources of the assembly that defines the dialog's class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Resources Resources
		{
			get
			{
				if (_resources == null)
					_resources = new Resources(GetType().Assembly);
				return _resources;
			}
		}
	}
}
