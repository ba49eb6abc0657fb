using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// A step of the theme wizard: Back, Next (or Finish) and Cancel buttons below the step's
	/// own controls, and the <see cref="WizardStepResult"/> the step was left with.
	/// </summary>
	public abstract class WizardStepDlg : StandardDialog, IWizardEnabled
	{
		private readonly System.Windows.Forms.Button _buttonBack = new System.Windows.Forms.Button();
		private readonly System.Windows.Forms.Button _buttonNext = new System.Windows.Forms.Button();
		private readonly System.Windows.Forms.Button _buttonCancel = new System.Windows.Forms.Button();
		private WizardStepResult _result = WizardStepResult.None;

		protected WizardStepDlg(string name, Size clientSize)
		{
			Name = name;
			ClientSize = clientSize;
			Resources res = Resources.GetResources();
			AddButton(_buttonCancel, res.GetString("Dialog.Cancel"), clientSize.Width - 88, WizardStepResult.Cancel);
			AddButton(_buttonNext, res.GetString("Dialog.Next"), clientSize.Width - 176, WizardStepResult.Next);
			AddButton(_buttonBack, res.GetString("Dialog.Back"), clientSize.Width - 264, WizardStepResult.Previous);
			_buttonBack.Visible = false;
			AcceptButton = _buttonNext;
			CancelButton = _buttonCancel;
		}

		private void AddButton(System.Windows.Forms.Button button, string text, int x, WizardStepResult result)
		{
			button.Text = text;
			button.Bounds = new Rectangle(x, ClientSize.Height - 34, 80, 24);
			button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button.Click += delegate
			{
				if (result != WizardStepResult.Cancel && !CanLeave(result))
					return;
				_result = result;
				DialogResult = result == WizardStepResult.Cancel ? DialogResult.Cancel : DialogResult.OK;
			};
			Controls.Add(button);
		}

		/// <summary>
		/// Whether the step may be left forwards or back; a step that lacks a choice says why.
		/// </summary>
		protected virtual bool CanLeave(WizardStepResult result)
		{
			return true;
		}

		protected System.Windows.Forms.Button NextButton
		{
			get { return _buttonNext; }
		}

		public bool ShowBackButton
		{
			get { return _buttonBack.Visible; }
			set { _buttonBack.Visible = value; }
		}

		public WizardStepResult WizardStepResult
		{
			get { return _result; }
		}

		protected override void OnClosed(EventArgs e)
		{
			// Closing the window any other way counts as Cancel.
			if (DialogResult == DialogResult.Cancel)
				_result = WizardStepResult.Cancel;
			base.OnClosed(e);
		}
	}
}
