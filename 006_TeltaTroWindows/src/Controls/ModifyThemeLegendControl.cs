/*
 * A WinForms user control that edits a ThemeLegendFrame in place: title, subtitle, border, row
 * order, per-row label text and visibility, record counts, and the text and line styles. Setup
 * copies the frame's values into the controls while _bInitializing is set, so the change handlers
 * ignore those programmatic updates. After that, each handler writes one user change straight back
 * to _frame. The list box shows rows in display order, and SelectedLabelIndex maps a list position
 * back to a frame row index. ApplyControls passes the edited frame to another frame's Apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using TeltaTro.L10N;
using TeltaTro.Mapping.Legends;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Styles;
using TeltaTro.Windows;
using TeltaTro.Windows.Dialogs;


namespace TeltaTro.Windows.Controls
{
	public class ModifyThemeLegendControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBoxTitleBorder;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.TextBox textBoxSubtitle;
		private System.Windows.Forms.CheckBox checkBoxShowBorder;
		private System.Windows.Forms.GroupBox groupBoxRangeLabels;
		private System.Windows.Forms.ListBox listBoxLabels;
		private System.Windows.Forms.GroupBox groupBoxLabelOrder;
		private System.Windows.Forms.Label labelLabelFont;
		private System.Windows.Forms.RadioButton radioButtonAscending;
		private System.Windows.Forms.RadioButton radioButtonDescending;
		private System.Windows.Forms.Label labelSubtitle;
		private System.Windows.Forms.GroupBox groupBoxSelectedLabel;
		private StyleSampleBitmapButton styleSampleBitmapButtonTitleFont;
		private StyleSampleBitmapButton styleSampleBitmapButtonSubtitleFont;
		private StyleSampleBitmapButton styleSampleBitmapButtonBorder;
		private StyleSampleBitmapButton styleSampleBitmapButtonLabelFont;
		private System.Windows.Forms.Label labelSelectedLabel;
		private System.Windows.Forms.TextBox textBoxSelectedLabel;
		private System.Windows.Forms.CheckBox checkBoxShowLabel;
		private System.Windows.Forms.CheckBox checkBoxShowCount;
		private System.Windows.Forms.Button buttonDefaults;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared by every instance and created on the first Setup call from the assembly that
		/// holds BaseStandardDialog; it supplies the word appended to the record count.
		/// </summary>
		static TeltaTro.Windows.Resources _resources;
		TeltaTro.Mapping.Legends.ThemeLegendFrame _frame;
		/// <summary>
		/// Position in the list box, in display order, not a frame row index; convert it with
		/// SelectedLabelIndex before indexing _frame.Rows.
		/// </summary>
		int _selectedRange;
		/// <summary>
		/// While true, every change handler returns at once, so values pushed into controls are not
		/// written back to _frame. It starts true, so events raised before Setup runs, such as
		/// during designer setup or after the parameterless constructor, never touch the still-null
		/// frame.
		/// </summary>
		bool _bInitializing = true;

		private System.Windows.Forms.Label labelRecordCount;

		public ModifyThemeLegendControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setup writes into the controls, so it must run after InitializeComponent has created
		/// them.
		/// </summary>
		public ModifyThemeLegendControl(TeltaTro.Mapping.Legends.ThemeLegendFrame frame)
		{
			InitializeComponent();
			Setup(frame);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModifyThemeLegendControl));
			this.groupBoxTitleBorder = new System.Windows.Forms.GroupBox();
			this.styleSampleBitmapButtonBorder = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.styleSampleBitmapButtonSubtitleFont = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.styleSampleBitmapButtonTitleFont = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.checkBoxShowBorder = new System.Windows.Forms.CheckBox();
			this.textBoxSubtitle = new System.Windows.Forms.TextBox();
			this.labelSubtitle = new System.Windows.Forms.Label();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.groupBoxRangeLabels = new System.Windows.Forms.GroupBox();
			this.styleSampleBitmapButtonLabelFont = new TeltaTro.Windows.Controls.StyleSampleBitmapButton();
			this.labelLabelFont = new System.Windows.Forms.Label();
			this.groupBoxLabelOrder = new System.Windows.Forms.GroupBox();
			this.radioButtonDescending = new System.Windows.Forms.RadioButton();
			this.radioButtonAscending = new System.Windows.Forms.RadioButton();
			this.listBoxLabels = new System.Windows.Forms.ListBox();
			this.checkBoxShowCount = new System.Windows.Forms.CheckBox();
			this.groupBoxSelectedLabel = new System.Windows.Forms.GroupBox();
			this.checkBoxShowLabel = new System.Windows.Forms.CheckBox();
			this.labelRecordCount = new System.Windows.Forms.Label();
			this.textBoxSelectedLabel = new System.Windows.Forms.TextBox();
			this.labelSelectedLabel = new System.Windows.Forms.Label();
			this.buttonDefaults = new System.Windows.Forms.Button();
			this.groupBoxTitleBorder.SuspendLayout();
			this.groupBoxRangeLabels.SuspendLayout();
			this.groupBoxLabelOrder.SuspendLayout();
			this.groupBoxSelectedLabel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonLabelFont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonSubtitleFont)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonTitleFont)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxTitleBorder
			// 
			this.groupBoxTitleBorder.Controls.Add(this.styleSampleBitmapButtonBorder);
			this.groupBoxTitleBorder.Controls.Add(this.styleSampleBitmapButtonSubtitleFont);
			this.groupBoxTitleBorder.Controls.Add(this.styleSampleBitmapButtonTitleFont);
			this.groupBoxTitleBorder.Controls.Add(this.checkBoxShowBorder);
			this.groupBoxTitleBorder.Controls.Add(this.textBoxSubtitle);
			this.groupBoxTitleBorder.Controls.Add(this.labelSubtitle);
			this.groupBoxTitleBorder.Controls.Add(this.textBoxTitle);
			this.groupBoxTitleBorder.Controls.Add(this.labelTitle);
			this.groupBoxTitleBorder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxTitleBorder, "groupBoxTitleBorder");
			this.groupBoxTitleBorder.Name = "groupBoxTitleBorder";
			this.groupBoxTitleBorder.TabStop = false;
			this.groupBoxTitleBorder.Enter += new System.EventHandler(this.groupBoxTitleBorder_Enter);
			// 
			// styleSampleBitmapButtonBorder
			// 
			this.styleSampleBitmapButtonBorder.ButtonType = default(CustomBitmapButton.Types);
			this.styleSampleBitmapButtonBorder.FlatMode = false;
			this.styleSampleBitmapButtonBorder.Image = null;
			resources.ApplyResources(this.styleSampleBitmapButtonBorder, "styleSampleBitmapButtonBorder");
			this.styleSampleBitmapButtonBorder.Name = "styleSampleBitmapButtonBorder";
			this.styleSampleBitmapButtonBorder.PaintFocusRectangle = true;
			this.styleSampleBitmapButtonBorder.Toggled = false;
			this.styleSampleBitmapButtonBorder.Click += new System.EventHandler(this.styleSampleBitmapButtonBorder_Click);
			// 
			// styleSampleBitmapButtonSubtitleFont
			// 
			this.styleSampleBitmapButtonSubtitleFont.ButtonType = default(CustomBitmapButton.Types);
			this.styleSampleBitmapButtonSubtitleFont.FlatMode = false;
			this.styleSampleBitmapButtonSubtitleFont.Image = null;
			resources.ApplyResources(this.styleSampleBitmapButtonSubtitleFont, "styleSampleBitmapButtonSubtitleFont");
			this.styleSampleBitmapButtonSubtitleFont.Name = "styleSampleBitmapButtonSubtitleFont";
			this.styleSampleBitmapButtonSubtitleFont.PaintFocusRectangle = true;
			this.styleSampleBitmapButtonSubtitleFont.Toggled = false;
			this.styleSampleBitmapButtonSubtitleFont.Click += new System.EventHandler(this.styleSampleBitmapButtonSubtitleFont_Click);
			// 
			// styleSampleBitmapButtonTitleFont
			// 
			this.styleSampleBitmapButtonTitleFont.ButtonType = default(CustomBitmapButton.Types);
			this.styleSampleBitmapButtonTitleFont.FlatMode = false;
			this.styleSampleBitmapButtonTitleFont.Image = null;
			resources.ApplyResources(this.styleSampleBitmapButtonTitleFont, "styleSampleBitmapButtonTitleFont");
			this.styleSampleBitmapButtonTitleFont.Name = "styleSampleBitmapButtonTitleFont";
			this.styleSampleBitmapButtonTitleFont.PaintFocusRectangle = true;
			this.styleSampleBitmapButtonTitleFont.Toggled = false;
			this.styleSampleBitmapButtonTitleFont.Click += new System.EventHandler(this.styleSampleBitmapButtonTitleFont_Click);
			// 
			// checkBoxShowBorder
			// 
			resources.ApplyResources(this.checkBoxShowBorder, "checkBoxShowBorder");
			this.checkBoxShowBorder.Name = "checkBoxShowBorder";
			this.checkBoxShowBorder.CheckedChanged += new System.EventHandler(this.checkBoxShowBorder_CheckedChanged);
			// 
			// textBoxSubtitle
			// 
			resources.ApplyResources(this.textBoxSubtitle, "textBoxSubtitle");
			this.textBoxSubtitle.Name = "textBoxSubtitle";
			this.textBoxSubtitle.TextChanged += new System.EventHandler(this.textBoxSubtitle_TextChanged);
			// 
			// labelSubtitle
			// 
			resources.ApplyResources(this.labelSubtitle, "labelSubtitle");
			this.labelSubtitle.Name = "labelSubtitle";
			this.labelSubtitle.Click += new System.EventHandler(this.labelSubtitle_Click);
			// 
			// textBoxTitle
			// 
			resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			// 
			// groupBoxRangeLabels
			// 
			this.groupBoxRangeLabels.Controls.Add(this.styleSampleBitmapButtonLabelFont);
			this.groupBoxRangeLabels.Controls.Add(this.labelLabelFont);
			this.groupBoxRangeLabels.Controls.Add(this.groupBoxLabelOrder);
			this.groupBoxRangeLabels.Controls.Add(this.listBoxLabels);
			this.groupBoxRangeLabels.Controls.Add(this.checkBoxShowCount);
			this.groupBoxRangeLabels.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxRangeLabels, "groupBoxRangeLabels");
			this.groupBoxRangeLabels.Name = "groupBoxRangeLabels";
			this.groupBoxRangeLabels.TabStop = false;
			// 
			// styleSampleBitmapButtonLabelFont
			// 
			this.styleSampleBitmapButtonLabelFont.ButtonType = default(CustomBitmapButton.Types);
			this.styleSampleBitmapButtonLabelFont.FlatMode = false;
			this.styleSampleBitmapButtonLabelFont.Image = null;
			resources.ApplyResources(this.styleSampleBitmapButtonLabelFont, "styleSampleBitmapButtonLabelFont");
			this.styleSampleBitmapButtonLabelFont.Name = "styleSampleBitmapButtonLabelFont";
			this.styleSampleBitmapButtonLabelFont.PaintFocusRectangle = true;
			this.styleSampleBitmapButtonLabelFont.Toggled = false;
			this.styleSampleBitmapButtonLabelFont.Click += new System.EventHandler(this.styleSampleBitmapButtonLabelFont_Click);
			// 
			// labelLabelFont
			// 
			resources.ApplyResources(this.labelLabelFont, "labelLabelFont");
			this.labelLabelFont.Name = "labelLabelFont";
			// 
			// groupBoxLabelOrder
			// 
			this.groupBoxLabelOrder.Controls.Add(this.radioButtonDescending);
			this.groupBoxLabelOrder.Controls.Add(this.radioButtonAscending);
			this.groupBoxLabelOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxLabelOrder, "groupBoxLabelOrder");
			this.groupBoxLabelOrder.Name = "groupBoxLabelOrder";
			this.groupBoxLabelOrder.TabStop = false;
			// 
			// radioButtonDescending
			// 
			resources.ApplyResources(this.radioButtonDescending, "radioButtonDescending");
			this.radioButtonDescending.Name = "radioButtonDescending";
			this.radioButtonDescending.CheckedChanged += new System.EventHandler(this.radioButtonDescending_CheckedChanged);
			// 
			// radioButtonAscending
			// 
			resources.ApplyResources(this.radioButtonAscending, "radioButtonAscending");
			this.radioButtonAscending.Name = "radioButtonAscending";
			this.radioButtonAscending.CheckedChanged += new System.EventHandler(this.radioButtonAscending_CheckedChanged);
			// 
			// listBoxLabels
			// 
			resources.ApplyResources(this.listBoxLabels, "listBoxLabels");
			this.listBoxLabels.Name = "listBoxLabels";
			this.listBoxLabels.SelectedIndexChanged += new System.EventHandler(this.listBoxLabels_SelectedIndexChanged);
			// 
			// checkBoxShowCount
			// 
			resources.ApplyResources(this.checkBoxShowCount, "checkBoxShowCount");
			this.checkBoxShowCount.Name = "checkBoxShowCount";
			this.checkBoxShowCount.CheckedChanged += new System.EventHandler(this.checkBoxShowCount_CheckedChanged);
			// 
			// groupBoxSelectedLabel
			// 
			this.groupBoxSelectedLabel.Controls.Add(this.checkBoxShowLabel);
			this.groupBoxSelectedLabel.Controls.Add(this.labelRecordCount);
			this.groupBoxSelectedLabel.Controls.Add(this.textBoxSelectedLabel);
			this.groupBoxSelectedLabel.Controls.Add(this.labelSelectedLabel);
			this.groupBoxSelectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxSelectedLabel, "groupBoxSelectedLabel");
			this.groupBoxSelectedLabel.Name = "groupBoxSelectedLabel";
			this.groupBoxSelectedLabel.TabStop = false;
			// 
			// checkBoxShowLabel
			// 
			resources.ApplyResources(this.checkBoxShowLabel, "checkBoxShowLabel");
			this.checkBoxShowLabel.Name = "checkBoxShowLabel";
			this.checkBoxShowLabel.CheckedChanged += new System.EventHandler(this.checkBoxShowLabel_CheckedChanged);
			// 
			// labelRecordCount
			// 
			resources.ApplyResources(this.labelRecordCount, "labelRecordCount");
			this.labelRecordCount.Name = "labelRecordCount";
			// 
			// textBoxSelectedLabel
			// 
			resources.ApplyResources(this.textBoxSelectedLabel, "textBoxSelectedLabel");
			this.textBoxSelectedLabel.Name = "textBoxSelectedLabel";
			this.textBoxSelectedLabel.TextChanged += new System.EventHandler(this.textBoxSelectedLabel_TextChanged);
			// 
			// labelSelectedLabel
			// 
			resources.ApplyResources(this.labelSelectedLabel, "labelSelectedLabel");
			this.labelSelectedLabel.Name = "labelSelectedLabel";
			// 
			// buttonDefaults
			// 
			resources.ApplyResources(this.buttonDefaults, "buttonDefaults");
			this.buttonDefaults.Name = "buttonDefaults";
			this.buttonDefaults.Click += new System.EventHandler(this.buttonDefaults_Click);
			// 
			// ModifyThemeLegendControl
			// 
			this.Controls.Add(this.buttonDefaults);
			this.Controls.Add(this.groupBoxSelectedLabel);
			this.Controls.Add(this.groupBoxRangeLabels);
			this.Controls.Add(this.groupBoxTitleBorder);
			this.Name = "ModifyThemeLegendControl";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.ModifyThemeLegendControl_Load);
			this.groupBoxTitleBorder.ResumeLayout(false);
			this.groupBoxTitleBorder.PerformLayout();
			this.groupBoxRangeLabels.ResumeLayout(false);
			this.groupBoxLabelOrder.ResumeLayout(false);
			this.groupBoxSelectedLabel.ResumeLayout(false);
			this.groupBoxSelectedLabel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonLabelFont)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonSubtitleFont)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleSampleBitmapButtonTitleFont)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also called again by buttonDefaults_Click to reload after regeneration; _selectedRange
		/// is kept across calls.
		/// </summary>
		public void Setup(TeltaTro.Mapping.Legends.ThemeLegendFrame frame)
		{
			_frame = frame;

			if (_resources == null)
				_resources = new TeltaTro.Windows.Resources(System.Reflection.Assembly.GetAssembly(typeof(TeltaTro.Windows.BaseStandardDialog)));
	
			// Only ranged and individual-value themes have bins with record counts, so only they
			// enable the count check box and show the record-count label; dot-density themes also
			// lose the ordering choice.
			bool rangedOrIndividual = (_frame.Theme is TeltaTro.Mapping.Thematics.RangedTheme)
				|| (_frame.Theme is TeltaTro.Mapping.Thematics.IndividualValueTheme);
			bool dotDensity = (_frame.Theme is TeltaTro.Mapping.Thematics.DotDensityTheme);

			_bInitializing = true;

			textBoxTitle.Text = _frame.Title;
			textBoxSubtitle.Text = _frame.SubTitle;
			checkBoxShowBorder.Checked = _frame.Border == LegendFrameBorder.Rectangle;
			radioButtonAscending.Checked = _frame.Ascending;
			radioButtonDescending.Checked = !_frame.Ascending;

			groupBoxLabelOrder.Enabled = !dotDensity;
			radioButtonAscending.Enabled = !dotDensity;
			radioButtonDescending.Enabled = !dotDensity;

			checkBoxShowCount.Enabled = rangedOrIndividual;
			checkBoxShowCount.Checked = _frame.ShowCount;
			labelRecordCount.Visible = rangedOrIndividual;

			// UpdateRanges clears _bInitializing on its way out through
			// UpdateSelectedRangeLabelControls, so only the steps above it run under the guard.
			UpdateRanges();
			UpdateTitleFontStyleSampleButton();
			UpdateSubTitleFontStyleSampleButton();
			UpdateBorderStyleSampleButton();
			UpdateLabelFontStyleSampleButton();

			_bInitializing = false;
		}

		// Gets the actual row index, taking into account ascending/descending.
		private int SelectedLabelIndex()
		{
			// Example: with 5 rows in descending order, list position 1 maps to row 5-1-1 = 3.
			if (_frame.Ascending)
				return _selectedRange;
			else
				return _frame.Rows.Count-1 - _selectedRange;
		}

		private void UpdateRanges()
		{
			listBoxLabels.Items.Clear();

			for (int i=0; i<_frame.Rows.Count; i++)
			{
				// Same mapping as SelectedLabelIndex: in descending order the last frame row is
				// listed first.
				int legendFrameRowIndex = _frame.Ascending ? i : (_frame.Rows.Count-1 - i);
				listBoxLabels.Items.Add(_frame.Rows[legendFrameRowIndex].Text);
			}

			// The selection keeps the same list position, not the same row, so after an order
			// switch position 0 shows the last row instead of the first.
			listBoxLabels.SelectedIndex = _selectedRange;
			UpdateSelectedRangeLabelControls(SelectedLabelIndex());
		}

		private void UpdateSelectedRangeLabelControls(int index)
		{
			// Guards the text box and check box assignments below so they are not written back to
			// the row; the flag is cleared at the end whatever it was on entry.
			_bInitializing = true;

			ThemeLegendFrameRow row = _frame.Rows[index] as ThemeLegendFrameRow;

			textBoxSelectedLabel.Text = row.Text;
			checkBoxShowLabel.Checked = row.Visible;
			if ((_frame.Theme is TeltaTro.Mapping.Thematics.RangedTheme) || (_frame.Theme is TeltaTro.Mapping.Thematics.IndividualValueTheme))
			{
				// Bins are read with the frame row index, so row i is shown with the record count
				// of bin i.
				int objectsInDisplayRange = (_frame.Theme as IModifierTheme).Bins[index].RecordCount;
				labelRecordCount.Text = objectsInDisplayRange + " " + _resources.GetString("ModifyThemeDialog.ModifierTheme.Objects");
			}

			_bInitializing = false;
		}

		private void UpdateTitleFontStyleSampleButton()
		{
			// The sample button gets a TextStyle built from the frame's title style; the subtitle
			// and label buttons below follow the same pattern.
			TeltaTro.Styles.TextStyle textStyle = new TeltaTro.Styles.TextStyle(_frame.TitleStyle);
			styleSampleBitmapButtonTitleFont.TextStyle = textStyle;
		}

		private void UpdateSubTitleFontStyleSampleButton()
		{
			TeltaTro.Styles.TextStyle textStyle = new TeltaTro.Styles.TextStyle(_frame.SubTitleStyle);
			styleSampleBitmapButtonSubtitleFont.TextStyle = textStyle;
		}

		private void UpdateBorderStyleSampleButton()
		{
			styleSampleBitmapButtonBorder.LineStyle = _frame.BorderLineStyle;
		}

		private void UpdateLabelFontStyleSampleButton()
		{
			TeltaTro.Styles.TextStyle textStyle = new TeltaTro.Styles.TextStyle(_frame.RowTextStyle);
			styleSampleBitmapButtonLabelFont.TextStyle = textStyle;
		}
        
		private void ModifyThemeLegendControl_Load(object sender, System.EventArgs e)
		{
		
		}

		private void textBoxTitle_TextChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			_frame.Title = textBoxTitle.Text;
		}

		private void textBoxSubtitle_TextChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			_frame.SubTitle = textBoxSubtitle.Text;
		}

		private void checkBoxShowBorder_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			// The check box only switches between Rectangle and None.
			_frame.Border = checkBoxShowBorder.Checked ? LegendFrameBorder.Rectangle : LegendFrameBorder.None;
		}

		private void listBoxLabels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			// We need to find out where the SelectedIndex is in relation to the low/high text.
			_selectedRange = listBoxLabels.SelectedIndex;

			UpdateSelectedRangeLabelControls(SelectedLabelIndex());
		}

		private void radioButtonAscending_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			// Switching the pair raises this handler and the descending one; both derive the same
			// Ascending value, so the second list rebuild repeats the first.
			_frame.Ascending = radioButtonAscending.Checked;
			UpdateRanges();
		}

		private void radioButtonDescending_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			_frame.Ascending = !radioButtonDescending.Checked;
			UpdateRanges();

		}

		private void textBoxSelectedLabel_TextChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;
		
			int index = SelectedLabelIndex();

			// The list is rebuilt so its entry shows the new text; the text box is refilled under
			// the guard, so this handler does not run again.
			_frame.Rows[index].Text = textBoxSelectedLabel.Text;
			UpdateRanges();
		}

		private void checkBoxShowLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;
		
			int index = SelectedLabelIndex();

			// Only visibility changes, so the list text needs no rebuild.
			_frame.Rows[index].Visible = checkBoxShowLabel.Checked;
		}

		private void checkBoxShowCount_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_bInitializing)
				return;

			_frame.ShowCount = checkBoxShowCount.Checked;
		}

		private void buttonDefaults_Click(object sender, System.EventArgs e)
		{
			// Do a default regeneration.
			_frame.Regenerate();

			// Through one time through initialization code to pick up changes.
			Setup(_frame);

			// Make all the selected labels the default setting.
			for (int i=0; i<_frame.Rows.Count; i++)
			{
				_frame.Rows[i].Text = _frame.Rows[i].Text;
			}
		}

		private void styleSampleBitmapButtonTitleFont_Click(object sender, System.EventArgs e)
		{
			// Each style button follows one pattern: the dialog starts from the frame's current
			// style, the frame changes only on OK, and the sample button is then refreshed. Cancel
			// leaves the frame untouched.
			TeltaTro.Windows.Dialogs.TextStyleDlg dlg = new TeltaTro.Windows.Dialogs.TextStyleDlg();

			dlg.FontStyle = _frame.TitleStyle;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_frame.TitleStyle = dlg.FontStyle;
				UpdateTitleFontStyleSampleButton();
			}
		}

		private void styleSampleBitmapButtonSubtitleFont_Click(object sender, System.EventArgs e)
		{
			TeltaTro.Windows.Dialogs.TextStyleDlg dlg = new TeltaTro.Windows.Dialogs.TextStyleDlg();

			dlg.FontStyle = _frame.SubTitleStyle;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_frame.SubTitleStyle = dlg.FontStyle;
				UpdateSubTitleFontStyleSampleButton();
			}
		}

		private void styleSampleBitmapButtonBorder_Click(object sender, System.EventArgs e)
		{
			TeltaTro.Windows.Dialogs.LineStyleDlg dlg = new TeltaTro.Windows.Dialogs.LineStyleDlg();

			dlg.LineStyle = _frame.BorderLineStyle;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_frame.BorderLineStyle = dlg.LineStyle;
				UpdateBorderStyleSampleButton();
			}
		}

		private void styleSampleBitmapButtonLabelFont_Click(object sender, System.EventArgs e)
		{
			TeltaTro.Windows.Dialogs.TextStyleDlg dlg = new TeltaTro.Windows.Dialogs.TextStyleDlg();

			dlg.FontStyle = _frame.RowTextStyle;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_frame.RowTextStyle = dlg.FontStyle;
				UpdateLabelFontStyleSampleButton();
			}
		}

		private void labelSubtitle_Click(object sender, System.EventArgs e)
		{
		
		}

		internal void ApplyControls(ThemeLegendFrame frame)
		{
			// The caller's frame receives this control's edited copy through Apply.
			frame.Apply(_frame);
		}

		private void groupBoxTitleBorder_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
