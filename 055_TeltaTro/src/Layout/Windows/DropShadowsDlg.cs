/*
 * The dialog collects horizontal and vertical drop shadow offsets in two numeric text boxes
 * bounded to -5..5, with unit labels the caller sets through PaperUnitsAbbreviation. Callers seed
 * the boxes through the offset properties, show the dialog, and read the offsets back after OK.
 * Clicking OK runs ValidateFields, which shows a warning for the first bad field and keeps the
 * dialog open. Error text comes from a resource set shared by all instances.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Layout.Windows
{
	/// <summary>
	/// Dialog that asks for the horizontal and vertical drop shadow offsets.
	/// </summary>
	public class DropShadowsDlg : TeltaTro.Windows.StandardDialog
	{
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.Label label1;
		private TeltaTro.Windows.Controls.Label label2;
		private TeltaTro.Windows.Controls.Label label3;
		private TeltaTro.Windows.Controls.Label labelHorizontalOffsetUnits;
		private TeltaTro.Windows.Controls.Label labelVerticalOffsetUnits;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxHorizontalOffset;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxVerticalOffset;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Static and created on first construction, so every instance reuses one resource set; the
		/// validation methods read it and need it loaded.
		/// </summary>
		private static TeltaTro.Windows.Resources _resources = null;

		public DropShadowsDlg()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the resources exist before any button can be
			// clicked.
			Setup();
		}

		private void Setup()
		{
			if (_resources == null)
			{
				_resources = new TeltaTro.Windows.Resources(System.Reflection.Assembly.GetExecutingAssembly());
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing 
				  && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.label1 = new TeltaTro.Windows.Controls.Label();
			this.label2 = new TeltaTro.Windows.Controls.Label();
			this.label3 = new TeltaTro.Windows.Controls.Label();
			this.labelHorizontalOffsetUnits = new TeltaTro.Windows.Controls.Label();
			this.labelVerticalOffsetUnits = new TeltaTro.Windows.Controls.Label();
			this.numericTextBoxHorizontalOffset = new TeltaTro.Windows.Controls.NumericTextBox();
			this.numericTextBoxVerticalOffset = new TeltaTro.Windows.Controls.NumericTextBox();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			this.buttonAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAccept.Location = new System.Drawing.Point(32, 112);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.TabIndex = 7;
			this.buttonAccept.Text = "OK";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(128, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Distance to offset the drop shadow(s):";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "&Horizontal:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Vertical:";
			// 
			// labelHorizontalOffsetUnits
			// 
			this.labelHorizontalOffsetUnits.Location = new System.Drawing.Point(152, 48);
			this.labelHorizontalOffsetUnits.Name = "labelHorizontalOffsetUnits";
			this.labelHorizontalOffsetUnits.Size = new System.Drawing.Size(40, 16);
			this.labelHorizontalOffsetUnits.TabIndex = 3;
			this.labelHorizontalOffsetUnits.Tag = "";
			this.labelHorizontalOffsetUnits.Text = "inches";
			// 
			// labelVerticalOffsetUnits
			// 
			this.labelVerticalOffsetUnits.Location = new System.Drawing.Point(152, 80);
			this.labelVerticalOffsetUnits.Name = "labelVerticalOffsetUnits";
			this.labelVerticalOffsetUnits.Size = new System.Drawing.Size(40, 16);
			this.labelVerticalOffsetUnits.TabIndex = 6;
			this.labelVerticalOffsetUnits.Tag = "";
			this.labelVerticalOffsetUnits.Text = "inches";
			// 
			// numericTextBoxHorizontalOffset
			// 
			this.numericTextBoxHorizontalOffset.AllowBlank = false;
			this.numericTextBoxHorizontalOffset.AllowNegative = true;
			this.numericTextBoxHorizontalOffset.AllowZero = true;
			this.numericTextBoxHorizontalOffset.ErrorMsg = "";
			this.numericTextBoxHorizontalOffset.IsValid = true;
			this.numericTextBoxHorizontalOffset.Location = new System.Drawing.Point(80, 44);
			this.numericTextBoxHorizontalOffset.MaxLength = 8;
			this.numericTextBoxHorizontalOffset.MaxValue = 5;
			this.numericTextBoxHorizontalOffset.MinValue = -5;
			this.numericTextBoxHorizontalOffset.Name = "numericTextBoxHorizontalOffset";
			this.numericTextBoxHorizontalOffset.Size = new System.Drawing.Size(64, 20);
			this.numericTextBoxHorizontalOffset.TabIndex = 2;
			this.numericTextBoxHorizontalOffset.Text = "numericTextBox1";
			this.numericTextBoxHorizontalOffset.UseMinMaxRange = true;
			// 
			// numericTextBoxVerticalOffset
			// 
			this.numericTextBoxVerticalOffset.AllowBlank = false;
			this.numericTextBoxVerticalOffset.AllowNegative = true;
			this.numericTextBoxVerticalOffset.AllowZero = true;
			this.numericTextBoxVerticalOffset.ErrorMsg = "";
			this.numericTextBoxVerticalOffset.IsValid = true;
			this.numericTextBoxVerticalOffset.Location = new System.Drawing.Point(80, 76);
			this.numericTextBoxVerticalOffset.MaxLength = 8;
			this.numericTextBoxVerticalOffset.MaxValue = 5;
			this.numericTextBoxVerticalOffset.MinValue = -5;
			this.numericTextBoxVerticalOffset.Name = "numericTextBoxVerticalOffset";
			this.numericTextBoxVerticalOffset.Size = new System.Drawing.Size(64, 20);
			this.numericTextBoxVerticalOffset.TabIndex = 5;
			this.numericTextBoxVerticalOffset.Text = "numericTextBox1";
			this.numericTextBoxVerticalOffset.UseMinMaxRange = true;
			// 
			// DropShadowsDlg
			// 
			this.AcceptButton = this.buttonAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(234, 151);
			this.Controls.Add(this.numericTextBoxVerticalOffset);
			this.Controls.Add(this.numericTextBoxHorizontalOffset);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAccept);
			this.Controls.Add(this.labelHorizontalOffsetUnits);
			this.Controls.Add(this.labelVerticalOffsetUnits);
			this.Name = "DropShadowsDlg";
			this.Text = "Add Drop Shadows";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Gets or sets HorizontalOffset.
		/// </summary>
		public double HorizontalOffset
		{
			get
			{
				// Throws on text that does not parse, so read this only after the dialog closed
				// with OK and validation passed.
				return double.Parse(numericTextBoxHorizontalOffset.Text);
			}
			set
			{
				// The "R" round-trip format makes the getter parse back the same double, so 0.1
				// reads back as 0.1.
				numericTextBoxHorizontalOffset.Text = value.ToString("R");
			}
		}

		/// <summary>
		/// Gets or sets VerticalOffset.
		/// </summary>
		public double VerticalOffset
		{
			get
			{
				return double.Parse(numericTextBoxVerticalOffset.Text);
			}
			set
			{
				numericTextBoxVerticalOffset.Text = value.ToString("R");
			}
		}

		/// <summary>
		/// setter for paper units abbreviation
		/// </summary>
		public string PaperUnitsAbbreviation
		{
			set
			{
				// Both axes share one unit, so one value sets both labels.
				labelHorizontalOffsetUnits.Text = value;
				labelVerticalOffsetUnits.Text = value;
			}
		}


		#region method ValidateHorizontalOffset
		private bool ValidateHorizontalOffset(ref string errMsg)
		{
			bool bValid = false;

			numericTextBoxHorizontalOffset.Update();
			try
			{
				double offset = double.Parse(numericTextBoxHorizontalOffset.Text);
				// Bounds are inclusive: 5 passes and 5.01 fails. Text that cannot be parsed falls
				// to the catches below and gets the same message.
				bValid = ((offset >= numericTextBoxHorizontalOffset.MinValue) 
								&& (offset <= numericTextBoxHorizontalOffset.MaxValue));
			}
			catch (FormatException)
			{
				bValid = false;
			}
			catch (OverflowException)
			{
				bValid = false;
			}

			if (!bValid)
			{
				string FieldName = string.Format(_resources.GetString("DropShadowDlg.HorizontalOffsetFieldName"));
				// Unparsable text and out-of-range values produce the same range message. Focus
				// then moves to the field so the user can correct it.
				errMsg = string.Format(_resources.GetString("Dialog.FieldOutOfRange"), FieldName,
					numericTextBoxHorizontalOffset.MinValue, numericTextBoxHorizontalOffset.MaxValue);
				numericTextBoxHorizontalOffset.Focus();
			}

			return bValid;
		}
		#endregion

		#region method ValidateVerticalOffset
		private bool ValidateVerticalOffset(ref string errMsg)
		{
			bool bValid = false;

			numericTextBoxVerticalOffset.Update();
			try
			{
				double offset = double.Parse(numericTextBoxVerticalOffset.Text);
				bValid = ((offset >= numericTextBoxVerticalOffset.MinValue) 
					&& (offset <= numericTextBoxVerticalOffset.MaxValue));
			}
			catch (FormatException)
			{
				bValid = false;
			}
			catch (OverflowException)
			{
				bValid = false;
			}

			if (!bValid)
			{
				string FieldName = string.Format(_resources.GetString("DropShadowDlg.VerticalOffsetFieldName"));
				errMsg = string.Format(_resources.GetString("Dialog.FieldOutOfRange"), FieldName,
					numericTextBoxVerticalOffset.MinValue, numericTextBoxVerticalOffset.MaxValue);
				numericTextBoxVerticalOffset.Focus();
			}

			return bValid;
		}
		#endregion

		#region method ValidateFields
		private bool ValidateFields()
		{
			bool bValid = false;
			string err = "";
			
			// && short-circuits, so if the horizontal check fails the vertical one never runs; err
			// holds one message and focus stays on the horizontal box.
			bValid = (ValidateHorizontalOffset(ref err)
				     && ValidateVerticalOffset(ref err));

			if (!bValid)
			{
				TeltaTro.Windows.MessageBox.ShowWarning(err);
			}
			return bValid;
		}		
		#endregion 

		#region event handlers
		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			if (ValidateFields() == true)
			{
				// Setting DialogResult closes a modal dialog, so after a failed validation the
				// form stays open for correction.
				this.DialogResult = DialogResult.OK;
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion
	}
}
