/*
 * Sets up forms as dialogs: the constructor turns off maximize, minimize and the taskbar button,
 * and on first activation focuses top-level controls with tab index zero. The three redeclared
 * properties are hidden from the property grid but pass straight through to the base form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Base class for dialog forms.
	/// </summary>
	[DesignerCategory("")]
	public abstract class BaseDialog: BaseForm
	{
		public BaseDialog()
		{
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
		}

		private bool firstActivate = true;
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);
			// The flag is cleared before focusing, so later activations leave the user's focus
			// alone.
			if(this.firstActivate)
			{
				this.firstActivate = false;
				foreach (Control c in this.Controls)
					if (c.TabIndex == 0)
						c.Focus();
			}
		}

		#region Maximize/Minimize of Dialog
		[Browsable(false)]
		public new bool MaximizeBox
		{
			get {return base.MaximizeBox;}
			set {base.MaximizeBox = value;}
		}

		[Browsable(false)]
		public new bool MinimizeBox
		{
			get {return base.MinimizeBox;}
			set {base.MinimizeBox = value;}
		}
		#endregion

		/// <summary>
		/// Shows the Form in the taskbar.
		/// </summary>
		[Browsable(false)]
		public new bool ShowInTaskbar
		{
			get
			{
				return base.ShowInTaskbar;
			}
			set
			{
				base.ShowInTaskbar = value;
			}
		}
	}
}
