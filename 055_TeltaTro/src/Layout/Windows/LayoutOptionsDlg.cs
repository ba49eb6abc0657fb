/*
 * Edits a Layout's display options: scroll bar mode, page breaks, and the layout's width and
 * height in pages. Setup copies the layout's current values into the controls, sets the spinner
 * ranges from the layout's maxima, and calls Compute, which fills the page-size and total-size
 * labels. The radio handlers record the chosen mode in _scrollBarState, and the spinners recompute
 * the labels as their values change. Nothing reaches the layout until OK, which writes all four
 * settings back. Use the constructor that takes a layout, because the parameterless one leaves
 * _layout null and never runs Setup.
 */
#region Using Directives

using System;
using TeltaTro.Windows;
using TeltaTro.Windows.Controls;
using System.Windows.Forms;
using System.Drawing;

#endregion

namespace TeltaTro.Layout.Windows
{	
	/// <summary>
	/// Summary description for LayoutOptionsDlg.
	/// </summary>

	public class LayoutOptionsDlg : StandardDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.GroupBox groupBox1;
		private Layout _layout;
		/// <summary>
		/// Static, so it is shared by every dialog instance and created only once, on the first
		/// Setup.
		/// </summary>
		private static Resources _resources = null;
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.NumericUpDown numericUpDownWidth;
		private TeltaTro.Windows.Controls.NumericUpDown numericUpDownHeight;
		private TeltaTro.Windows.Controls.Label labelTotalSize;
		private TeltaTro.Windows.Controls.Label labelPageSize;
		private TeltaTro.Windows.Controls.CheckBox checkBoxShowPageBreaks;
		private TeltaTro.Windows.Controls.GroupBox groupBox2;
		private TeltaTro.Windows.Controls.RadioButton radioButtonScrollAsNeeded;
		private TeltaTro.Windows.Controls.RadioButton radioButtonScrollAlways;
		private TeltaTro.Windows.Controls.RadioButton radioButtonScrollNever;
		private TeltaTro.Windows.Controls.Label label4;
		private TeltaTro.Windows.Controls.Label label3;
		private TeltaTro.Windows.Controls.Label lblPageHeight;
		private TeltaTro.Windows.Controls.Label lblPageWidth;
		private TeltaTro.Windows.Controls.Label lblWidthMinMax;
		private TeltaTro.Windows.Controls.Label lblHeightMinMax;
		/// <summary>
		/// Holds the scroll mode picked in the dialog; it is written to the layout only in
		/// buttonAccept_Click.
		/// </summary>
		private ScrollBarState _scrollBarState;

        /// <summary>
        /// Default constructor to get working in the forms editor. Should not use this constructor.
        /// </summary>
		public LayoutOptionsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Constructor with layout
		/// </summary>
		/// <param name="layout">The layout to apply options to.</param>
		public LayoutOptionsDlg (Layout layout):this()
		{
			_layout = layout;
			// Setup runs after this() has called InitializeComponent, because it fills controls
			// that must already exist.
			Setup();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.checkBoxShowPageBreaks = new TeltaTro.Windows.Controls.CheckBox();
			this.groupBox1 = new TeltaTro.Windows.Controls.GroupBox();
			this.numericUpDownHeight = new TeltaTro.Windows.Controls.NumericUpDown();
			this.numericUpDownWidth = new TeltaTro.Windows.Controls.NumericUpDown();
			this.labelTotalSize = new TeltaTro.Windows.Controls.Label();
			this.labelPageSize = new TeltaTro.Windows.Controls.Label();
			this.label4 = new TeltaTro.Windows.Controls.Label();
			this.label3 = new TeltaTro.Windows.Controls.Label();
			this.lblPageHeight = new TeltaTro.Windows.Controls.Label();
			this.lblPageWidth = new TeltaTro.Windows.Controls.Label();
			this.groupBox2 = new TeltaTro.Windows.Controls.GroupBox();
			this.radioButtonScrollNever = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonScrollAlways = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonScrollAsNeeded = new TeltaTro.Windows.Controls.RadioButton();
			this.lblWidthMinMax = new TeltaTro.Windows.Controls.Label();
			this.lblHeightMinMax = new TeltaTro.Windows.Controls.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			this.buttonAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAccept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAccept.Location = new System.Drawing.Point(72, 344);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(72, 23);
			this.buttonAccept.TabIndex = 21;
			this.buttonAccept.Text = "OK";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(160, 344);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 23);
			this.buttonCancel.TabIndex = 31;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxShowPageBreaks
			// 
			this.checkBoxShowPageBreaks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowPageBreaks.Location = new System.Drawing.Point(80, 304);
			this.checkBoxShowPageBreaks.Name = "checkBoxShowPageBreaks";
			this.checkBoxShowPageBreaks.Size = new System.Drawing.Size(144, 24);
			this.checkBoxShowPageBreaks.TabIndex = 32;
			this.checkBoxShowPageBreaks.Text = "Show &Page Breaks";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblHeightMinMax);
			this.groupBox1.Controls.Add(this.lblWidthMinMax);
			this.groupBox1.Controls.Add(this.numericUpDownHeight);
			this.groupBox1.Controls.Add(this.numericUpDownWidth);
			this.groupBox1.Controls.Add(this.labelTotalSize);
			this.groupBox1.Controls.Add(this.labelPageSize);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lblPageHeight);
			this.groupBox1.Controls.Add(this.lblPageWidth);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(13, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(283, 160);
			this.groupBox1.TabIndex = 33;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Layout Size";
			// 
			// numericUpDownHeight
			// 
			this.numericUpDownHeight.Location = new System.Drawing.Point(48, 64);
			this.numericUpDownHeight.Name = "numericUpDownHeight";
			this.numericUpDownHeight.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownHeight.TabIndex = 11;
			this.numericUpDownHeight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownHeight_KeyUp);
			this.numericUpDownHeight.ValueChanged += new System.EventHandler(this.numericUpDownHeight_ValueChanged);
			// 
			// numericUpDownWidth
			// 
			this.numericUpDownWidth.Location = new System.Drawing.Point(48, 24);
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWidth.TabIndex = 10;
			this.numericUpDownWidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownWidth_KeyUp);
			this.numericUpDownWidth.ValueChanged += new System.EventHandler(this.numericUpDownWidth_ValueChanged);
			// 
			// labelTotalSize
			// 
			this.labelTotalSize.Location = new System.Drawing.Point(88, 136);
			this.labelTotalSize.Name = "labelTotalSize";
			this.labelTotalSize.Size = new System.Drawing.Size(184, 16);
			this.labelTotalSize.TabIndex = 9;
			this.labelTotalSize.Text = "88,88 picas breit durch 88,88 picas hoch";
			// 
			// labelPageSize
			// 
			this.labelPageSize.Location = new System.Drawing.Point(88, 104);
			this.labelPageSize.Name = "labelPageSize";
			this.labelPageSize.Size = new System.Drawing.Size(184, 16);
			this.labelPageSize.TabIndex = 8;
			this.labelPageSize.Text = "88,88 picas breit durch 88,88 picas hoch";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Total Size:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Page size:";
			// 
			// lblPageHeight
			// 
			this.lblPageHeight.Location = new System.Drawing.Point(112, 64);
			this.lblPageHeight.Name = "lblPageHeight";
			this.lblPageHeight.Size = new System.Drawing.Size(72, 24);
			this.lblPageHeight.TabIndex = 1;
			this.lblPageHeight.Text = "page(s) high.";
			// 
			// lblPageWidth
			// 
			this.lblPageWidth.Location = new System.Drawing.Point(112, 24);
			this.lblPageWidth.Name = "lblPageWidth";
			this.lblPageWidth.Size = new System.Drawing.Size(72, 24);
			this.lblPageWidth.TabIndex = 0;
			this.lblPageWidth.Text = "page(s) wide.";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButtonScrollNever);
			this.groupBox2.Controls.Add(this.radioButtonScrollAlways);
			this.groupBox2.Controls.Add(this.radioButtonScrollAsNeeded);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(16, 192);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(280, 96);
			this.groupBox2.TabIndex = 36;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Scroll Bars";
			// 
			// radioButtonScrollNever
			// 
			this.radioButtonScrollNever.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonScrollNever.Location = new System.Drawing.Point(16, 64);
			this.radioButtonScrollNever.Name = "radioButtonScrollNever";
			this.radioButtonScrollNever.Size = new System.Drawing.Size(240, 24);
			this.radioButtonScrollNever.TabIndex = 2;
			this.radioButtonScrollNever.Text = "&Never show scroll bars";
			this.radioButtonScrollNever.CheckedChanged += new System.EventHandler(this.radioButtonScrollNever_CheckedChanged);
			// 
			// radioButtonScrollAlways
			// 
			this.radioButtonScrollAlways.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonScrollAlways.Location = new System.Drawing.Point(16, 40);
			this.radioButtonScrollAlways.Name = "radioButtonScrollAlways";
			this.radioButtonScrollAlways.Size = new System.Drawing.Size(240, 24);
			this.radioButtonScrollAlways.TabIndex = 1;
			this.radioButtonScrollAlways.Text = "&Always show scroll bars";
			this.radioButtonScrollAlways.CheckedChanged += new System.EventHandler(this.radioButtonScrollAlways_CheckedChanged);
			// 
			// radioButtonScrollAsNeeded
			// 
			this.radioButtonScrollAsNeeded.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonScrollAsNeeded.Location = new System.Drawing.Point(16, 16);
			this.radioButtonScrollAsNeeded.Name = "radioButtonScrollAsNeeded";
			this.radioButtonScrollAsNeeded.Size = new System.Drawing.Size(240, 24);
			this.radioButtonScrollAsNeeded.TabIndex = 0;
			this.radioButtonScrollAsNeeded.Text = "&Show scroll bars as needed";
			this.radioButtonScrollAsNeeded.CheckedChanged += new System.EventHandler(this.radioButtonScrollAsNeeded_CheckedChanged);
			// 
			// lblWidthMinMax
			// 
			this.lblWidthMinMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((Byte)(0)));
			this.lblWidthMinMax.Location = new System.Drawing.Point(184, 24);
			this.lblWidthMinMax.Name = "lblWidthMinMax";
			this.lblWidthMinMax.Size = new System.Drawing.Size(48, 24);
			this.lblWidthMinMax.TabIndex = 12;
			this.lblWidthMinMax.Text = "[1 - ?]";
			// 
			// lblHeightMinMax
			// 
			this.lblHeightMinMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((Byte)(0)));
			this.lblHeightMinMax.Location = new System.Drawing.Point(184, 64);
			this.lblHeightMinMax.Name = "lblHeightMinMax";
			this.lblHeightMinMax.Size = new System.Drawing.Size(48, 24);
			this.lblHeightMinMax.TabIndex = 13;
			this.lblHeightMinMax.Text = "[1 - ?]";
			// 
			// LayoutOptionsDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(306, 376);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkBoxShowPageBreaks);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAccept);
			this.Name = "LayoutOptionsDlg";
			this.Text = "Layout Display Options";
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			// store back result...
			_layout.ShowPageBreaks=checkBoxShowPageBreaks.Checked;
			// The cast drops any fractional part of the decimal spinner value.
			_layout.WidthInPages=(int)numericUpDownWidth.Value;
			_layout.HeightInPages=(int)numericUpDownHeight.Value;
			_layout.ScrollBarState=_scrollBarState;
			// Invalidate comes after all four assignments, so it sees every new setting.
			_layout.Invalidate();
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			DialogResult=DialogResult.OK;
		}

		/// <summary>
		/// Nothing is copied back to the layout, so spinner edits and the radio choice are
		/// discarded.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
		}

		private void Setup()
		{
			if (null == _resources)
			{
				_resources = new TeltaTro.Windows.Resources(System.Reflection.Assembly.GetExecutingAssembly());
			}
			
			// now setup display...
			_scrollBarState = _layout.ScrollBarState;
			// If the layout's state matches none of the three cases, no radio button is checked
			// and _scrollBarState keeps the layout's value. Checking a button also raises its
			// CheckedChanged handler.
			switch (_scrollBarState)
			{
				case ScrollBarState.ShowAsNeeded:
				{
					radioButtonScrollAsNeeded.Checked=true;
					break;
				}
				case ScrollBarState.ShowAlways:
				{
					radioButtonScrollAlways.Checked=true;
					break;
				}
				case ScrollBarState.ShowNever:
				{
					radioButtonScrollNever.Checked=true;
					break;
				}
			}
			checkBoxShowPageBreaks.Checked=_layout.ShowPageBreaks;
			
			// Both ranges run from 1 to the layout's maximum, and the MinMax labels below show the
			// same bounds.
			numericUpDownWidth.Minimum = 1;
			numericUpDownWidth.Maximum = _layout.MaxWidthInPages;

			numericUpDownHeight.Minimum = 1;
			numericUpDownHeight.Maximum = _layout.MaxHeightInPages;

			// The "N" format adds group separators and decimals, so with en-US culture 3 becomes
			// "3.00".
			numericUpDownWidth.Text=_layout.WidthInPages.ToString("N");
			numericUpDownHeight.Text=_layout.HeightInPages.ToString("N");
			
			int maxWidth = _layout.MaxWidthInPages;

			lblHeightMinMax.Text = "[1 - " +  _layout.MaxHeightInPages.ToString() + "]";
			lblWidthMinMax.Text = "[1 - " + maxWidth.ToString() + "]";

			// Replaces the designer's placeholder text in the size labels with real values.
			Compute();
		}

		private void Compute()
		{
			// The resource format gets four arguments: width, unit, height, unit.
			string sizeformat=_resources.GetString("LayoutOptionsDlg.SizeFormat");
			int totalWidth  = (int) numericUpDownWidth.Value;
			int totalHeight = (int) numericUpDownHeight.Value;
			string unitAbbr = _layout.PaperUnitsAbbreviation;

			labelPageSize.Text=string.Format(sizeformat,_layout.PageWidth,unitAbbr,_layout.PageHeight,unitAbbr);
			// Totals are the page size times the page count. For example, a page width of 8.5 with
			// 3 pages wide shows 25.5.
			labelTotalSize.Text=string.Format(sizeformat,_layout.PageWidth*totalWidth,unitAbbr,_layout.PageHeight*totalHeight,unitAbbr);
		}

		private void radioButtonScrollAsNeeded_CheckedChanged(object sender, System.EventArgs e)
		{
			_scrollBarState=ScrollBarState.ShowAsNeeded;
		}

		private void radioButtonScrollAlways_CheckedChanged(object sender, System.EventArgs e)
		{
			_scrollBarState=ScrollBarState.ShowAlways;
		}

		private void radioButtonScrollNever_CheckedChanged(object sender, System.EventArgs e)
		{
			_scrollBarState=ScrollBarState.ShowNever;
		}

		/// <summary>
		/// Recomputing here keeps the total-size label in step with the width spinner.
		/// </summary>
		private void numericUpDownWidth_ValueChanged(object sender, System.EventArgs e)
		{
			Compute();
		}

		private void numericUpDownWidth_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Validation runs only when the box has text, so clearing it to retype a number does
			// not validate an empty entry.
			if (numericUpDownWidth.Text.Length > 0)
			{
				numericUpDownWidth.ValidateEnteredText();
			}
		}

		private void numericUpDownHeight_ValueChanged(object sender, System.EventArgs e)
		{
			Compute();
		}

		private void numericUpDownHeight_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (numericUpDownHeight.Text.Length > 0)
			{
				numericUpDownHeight.ValidateEnteredText();
			}
		}					
	}
}
