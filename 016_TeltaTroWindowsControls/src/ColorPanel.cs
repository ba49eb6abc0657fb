/*
 * Composite color picker in which a ColorListBox supplies the RGB part of SelectedColor and a
 * track bar supplies its alpha. InitializeComponent loads the layout from resources and hands the
 * sample panel and the second label to the list box. Changes from either child are funnelled into
 * one SelectionChanged event. Clicking the sample panel opens the list box's color dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Panel combining a color list box, a sample panel and a translucency picker.
	/// </summary>
	public class ColorPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelColor;
		/// <summary>
		/// Handed to the list box as its Label; LabelText edits labelColor, not this one.
		/// </summary>
		private System.Windows.Forms.Label labelMixed;
		/// <summary>
		/// Handed to the list box as its ColorPanel; it is hidden while this control is disabled
		/// and opens the color dialog when clicked.
		/// </summary>
		private System.Windows.Forms.Panel panelColorSample;
		private TeltaTro.Windows.Controls.ColorListBox colorListBox;
		/// <summary>
		/// Its Value is the alpha channel of SelectedColor; it starts at 255 and is reset to 255
		/// when an empty color is assigned.
		/// </summary>
		private TrackBarValuePicker trackBarValuePickerTranslucency;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The selection has changed.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up after ourselves
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

		/// <summary>
		/// Get/set the text for the label that precedes the sample panel
		/// </summary>
		[Localizable(true)]
		public string LabelText
		{
			get{return this.labelColor.Text;}
			set{this.labelColor.Text = value;}
		}

		/// <summary>
		/// Set/get whether custom colors are displayed in the color box
		/// </summary>
		public bool DisplayCustomColors
		{
			set{this.colorListBox.DisplayCustomColors = value;}
			get{return this.colorListBox.DisplayCustomColors;}
		}

		/// <summary>
		/// Set/get prvide the option to replace the selected colour or just add custom colours
		/// </summary>
		public bool ReplaceSelectedColor
		{
			set{this.colorListBox.ReplaceSelectedColor = value;}
			get{return this.colorListBox.ReplaceSelectedColor;}
		}

		/// <summary>
		/// Get/set the collection of colors that will be added to the list box
		/// </summary>
		public System.Collections.ArrayList Colors
		{
			set{ colorListBox.Colors = value;}
			get{return colorListBox.Colors;}
		}

		/// <summary>
		/// Get/set the ColorDialog object used by the color list box
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.ColorDialog ColorDialog
		{
			get{return this.colorListBox.ColorDialog;}
			set{this.colorListBox.ColorDialog = value;}
		}

		/// <summary>
		/// Get/set the color of the sample panel
		/// </summary>
		public System.Drawing.Color SelectedColor
		{
			set
			{
				// Color.Empty means no selection: it passes through unchanged and the alpha resets
				// to fully opaque.
				if(value == System.Drawing.Color.Empty)
				{
					this.colorListBox.SelectedColor = value;
					this.trackBarValuePickerTranslucency.Value = 255;
				}
				else
				{
					// The list box only receives the opaque form, and the alpha goes to the track
					// bar. Example: ARGB(128,255,0,0) stores (255,255,0,0) in the list box and 128
					// in the track bar.
					this.colorListBox.SelectedColor = System.Drawing.Color.FromArgb(255, value);
					this.trackBarValuePickerTranslucency.Value = value.A;
				}
			}
			get
			{
				// An empty selection is returned as Empty rather than being given the track bar's
				// alpha.
				if(this.colorListBox.SelectedColor == System.Drawing.Color.Empty)
				{
					return this.colorListBox.SelectedColor;
				}
				else
				{
					// Rejoins the two parts: track bar 128 with list box color (255,255,0,0)
					// yields ARGB(128,255,0,0).
					return System.Drawing.Color.FromArgb((int)this.trackBarValuePickerTranslucency.Value, this.colorListBox.SelectedColor);
				}
			}
		}

		/// <summary>
		/// Show the color dialog box
		/// </summary>
		/// <returns></returns>
		public System.Windows.Forms.DialogResult ShowColorDialog()
		{
			return this.colorListBox.ShowColorDialog();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColorPanel));
			this.labelColor = new Label();
			this.panelColorSample = new System.Windows.Forms.Panel();
			this.labelMixed = new Label();
			this.colorListBox = new TeltaTro.Windows.Controls.ColorListBox();
			this.trackBarValuePickerTranslucency = new TrackBarValuePicker(0, 255, true);
			((System.ComponentModel.ISupportInitialize)(this.colorListBox)).BeginInit();
			this.SuspendLayout();
			// 
			// labelColor
			// 
			this.labelColor.AccessibleDescription = resources.GetString("labelColor.AccessibleDescription");
			this.labelColor.AccessibleName = resources.GetString("labelColor.AccessibleName");
			this.labelColor.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelColor.Anchor"));
			this.labelColor.AutoSize = ((bool)(resources.GetObject("labelColor.AutoSize")));
			this.labelColor.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelColor.Dock"));
			this.labelColor.Enabled = ((bool)(resources.GetObject("labelColor.Enabled")));
			this.labelColor.Font = ((System.Drawing.Font)(resources.GetObject("labelColor.Font")));
			this.labelColor.Image = ((System.Drawing.Image)(resources.GetObject("labelColor.Image")));
			this.labelColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelColor.ImageAlign")));
			this.labelColor.ImageIndex = ((int)(resources.GetObject("labelColor.ImageIndex")));
			this.labelColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelColor.ImeMode")));
			this.labelColor.Location = ((System.Drawing.Point)(resources.GetObject("labelColor.Location")));
			this.labelColor.Name = "labelColor";
			this.labelColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelColor.RightToLeft")));
			this.labelColor.Size = ((System.Drawing.Size)(resources.GetObject("labelColor.Size")));
			this.labelColor.TabIndex = ((int)(resources.GetObject("labelColor.TabIndex")));
			this.labelColor.Text = resources.GetString("labelColor.Text");
			this.labelColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelColor.TextAlign")));
			this.labelColor.Visible = ((bool)(resources.GetObject("labelColor.Visible")));
			// 
			// panelColorSample
			// 
			this.panelColorSample.AccessibleDescription = resources.GetString("panelColorSample.AccessibleDescription");
			this.panelColorSample.AccessibleName = resources.GetString("panelColorSample.AccessibleName");
			this.panelColorSample.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("panelColorSample.Anchor"));
			this.panelColorSample.AutoScroll = ((bool)(resources.GetObject("panelColorSample.AutoScroll")));
			this.panelColorSample.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelColorSample.AutoScrollMargin")));
			this.panelColorSample.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelColorSample.AutoScrollMinSize")));
			this.panelColorSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelColorSample.BackgroundImage")));
			this.panelColorSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelColorSample.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("panelColorSample.Dock"));
			this.panelColorSample.Enabled = ((bool)(resources.GetObject("panelColorSample.Enabled")));
			this.panelColorSample.Font = ((System.Drawing.Font)(resources.GetObject("panelColorSample.Font")));
			this.panelColorSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelColorSample.ImeMode")));
			this.panelColorSample.Location = ((System.Drawing.Point)(resources.GetObject("panelColorSample.Location")));
			this.panelColorSample.Name = "panelColorSample";
			this.panelColorSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelColorSample.RightToLeft")));
			this.panelColorSample.Size = ((System.Drawing.Size)(resources.GetObject("panelColorSample.Size")));
			this.panelColorSample.TabIndex = ((int)(resources.GetObject("panelColorSample.TabIndex")));
			this.panelColorSample.Text = resources.GetString("panelColorSample.Text");
			this.panelColorSample.Visible = ((bool)(resources.GetObject("panelColorSample.Visible")));
			this.panelColorSample.Click += new System.EventHandler(this.panelColorSample_Click);
			// 
			// labelMixed
			// 
			this.labelMixed.AccessibleDescription = resources.GetString("labelMixed.AccessibleDescription");
			this.labelMixed.AccessibleName = resources.GetString("labelMixed.AccessibleName");
			this.labelMixed.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMixed.Anchor"));
			this.labelMixed.AutoSize = ((bool)(resources.GetObject("labelMixed.AutoSize")));
			this.labelMixed.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelMixed.Dock"));
			this.labelMixed.Enabled = ((bool)(resources.GetObject("labelMixed.Enabled")));
			this.labelMixed.Font = ((System.Drawing.Font)(resources.GetObject("labelMixed.Font")));
			this.labelMixed.Image = ((System.Drawing.Image)(resources.GetObject("labelMixed.Image")));
			this.labelMixed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMixed.ImageAlign")));
			this.labelMixed.ImageIndex = ((int)(resources.GetObject("labelMixed.ImageIndex")));
			this.labelMixed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMixed.ImeMode")));
			this.labelMixed.Location = ((System.Drawing.Point)(resources.GetObject("labelMixed.Location")));
			this.labelMixed.Name = "labelMixed";
			this.labelMixed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMixed.RightToLeft")));
			this.labelMixed.Size = ((System.Drawing.Size)(resources.GetObject("labelMixed.Size")));
			this.labelMixed.TabIndex = ((int)(resources.GetObject("labelMixed.TabIndex")));
			this.labelMixed.Text = resources.GetString("labelMixed.Text");
			this.labelMixed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMixed.TextAlign")));
			this.labelMixed.Visible = ((bool)(resources.GetObject("labelMixed.Visible")));
			// 
			// colorListBox
			// 
			this.colorListBox.AccessibleDescription = resources.GetString("colorListBox.AccessibleDescription");
			this.colorListBox.AccessibleName = resources.GetString("colorListBox.AccessibleName");
			this.colorListBox.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("colorListBox.Anchor"));
			this.colorListBox.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("colorListBox.AutoScrollMargin")));
			this.colorListBox.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("colorListBox.AutoScrollMinSize")));
			this.colorListBox.BackColor = System.Drawing.Color.White;
			this.colorListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorListBox.BackgroundImage")));
			this.colorListBox.ColorPanel = this.panelColorSample;
			this.colorListBox.Columns = 16;
			this.colorListBox.ColumnSpacing = 0;
			this.colorListBox.DisplayCustomColors = true;
			this.colorListBox.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("colorListBox.Dock"));
			this.colorListBox.Enabled = ((bool)(resources.GetObject("colorListBox.Enabled")));
			this.colorListBox.Font = ((System.Drawing.Font)(resources.GetObject("colorListBox.Font")));
			this.colorListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorListBox.ImeMode")));
			this.colorListBox.Label = this.labelMixed;
			this.colorListBox.Location = ((System.Drawing.Point)(resources.GetObject("colorListBox.Location")));
			this.colorListBox.Name = "colorListBox";
			this.colorListBox.ReplaceSelectedColor = false;
			this.colorListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorListBox.RightToLeft")));
			this.colorListBox.Rows = 17;
			this.colorListBox.RowSpacing = 0;
			this.colorListBox.SampleSize = new System.Drawing.Size(12, 12);
			this.colorListBox.SelectedBorderColor = System.Drawing.Color.Blue;
			this.colorListBox.SelectedColor = System.Drawing.Color.Empty;
			this.colorListBox.SelectedIndex = -1;
			this.colorListBox.Size = ((System.Drawing.Size)(resources.GetObject("colorListBox.Size")));
			this.colorListBox.TabIndex = ((int)(resources.GetObject("colorListBox.TabIndex")));
			this.colorListBox.Visible = ((bool)(resources.GetObject("colorListBox.Visible")));
			this.colorListBox.SelectionChanged += new System.EventHandler(this.colorListBox_SelectionChanged);
			// 
			// trackBarValuePickerTranslucency
			// 
			this.trackBarValuePickerTranslucency.AccessibleDescription = resources.GetString("trackBarValuePickerTranslucency.AccessibleDescription");
			this.trackBarValuePickerTranslucency.AccessibleName = resources.GetString("trackBarValuePickerTranslucency.AccessibleName");
			this.trackBarValuePickerTranslucency.Value = 255;
			this.trackBarValuePickerTranslucency.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("trackBarValuePickerTranslucency.Anchor"));
			this.trackBarValuePickerTranslucency.AutoScroll = ((bool)(resources.GetObject("trackBarValuePickerTranslucency.AutoScroll")));
			this.trackBarValuePickerTranslucency.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerTranslucency.AutoScrollMargin")));
			this.trackBarValuePickerTranslucency.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerTranslucency.AutoScrollMinSize")));
			this.trackBarValuePickerTranslucency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarValuePickerTranslucency.BackgroundImage")));
			this.trackBarValuePickerTranslucency.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("trackBarValuePickerTranslucency.Dock"));
			this.trackBarValuePickerTranslucency.Enabled = ((bool)(resources.GetObject("trackBarValuePickerTranslucency.Enabled")));
			this.trackBarValuePickerTranslucency.Font = ((System.Drawing.Font)(resources.GetObject("trackBarValuePickerTranslucency.Font")));
			this.trackBarValuePickerTranslucency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("trackBarValuePickerTranslucency.ImeMode")));
			this.trackBarValuePickerTranslucency.Location = ((System.Drawing.Point)(resources.GetObject("trackBarValuePickerTranslucency.Location")));
			this.trackBarValuePickerTranslucency.Name = "trackBarValuePickerTranslucency";
			this.trackBarValuePickerTranslucency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("trackBarValuePickerTranslucency.RightToLeft")));
			this.trackBarValuePickerTranslucency.Size = ((System.Drawing.Size)(resources.GetObject("trackBarValuePickerTranslucency.Size")));
			this.trackBarValuePickerTranslucency.TabIndex = ((int)(resources.GetObject("trackBarValuePickerTranslucency.TabIndex")));
			this.trackBarValuePickerTranslucency.Visible = ((bool)(resources.GetObject("trackBarValuePickerTranslucency.Visible")));
			this.trackBarValuePickerTranslucency.ValueChanged += new System.EventHandler(this.trackBarValuePickerTranslucency_ValueChanged);
			this.trackBarValuePickerTranslucency.Text = resources.GetString("trackBarValuePickerTranslucency.Text");
			// 
			// ColorPanel
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.trackBarValuePickerTranslucency);
			this.Controls.Add(this.colorListBox);
			this.Controls.Add(this.panelColorSample);
			this.Controls.Add(this.labelMixed);
			this.Controls.Add(this.labelColor);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ColorPanel";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.EnabledChanged += new System.EventHandler(this.ColorPanel_EnabledChanged);
			((System.ComponentModel.ISupportInitialize)(this.colorListBox)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Called when the user clicks on the sample panel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void panelColorSample_Click(object sender, System.EventArgs e)
		{
			// The dialog is only offered while the list box is enabled.
			if(this.colorListBox.Enabled)
			{
				this.colorListBox.ShowColorDialog();
			}
		}

		/// <summary>
		/// Call all clients that registered for the SelectionChanged event
		/// </summary>
		/// <param name="e"></param>
		protected void OnSelectionChanged(EventArgs e)
		{
			// Without subscribers the event is null, hence the check.
			if (SelectionChanged != null)
			{
				SelectionChanged(this, e);
			}
		}

		/// <summary>
		/// Fire the event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void colorListBox_SelectionChanged(object sender, EventArgs e)
		{
			OnSelectionChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Alpha changes raise the same event as list box changes, so subscribers read
		/// SelectedColor in either case.
		/// </summary>
		private void trackBarValuePickerTranslucency_ValueChanged(object sender, System.EventArgs e)
		{
			OnSelectionChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Show (or not) the panel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ColorPanel_EnabledChanged(object sender, System.EventArgs e)
		{
			// Keeps the sample visible only while this control is enabled.
			this.panelColorSample.Visible = this.Enabled;
		}
	}
}
