/*
 * Edits a line width as a number plus a unit, either pixels or points. The unit combo drives the
 * width combo: each unit change reloads the preset width list, resets the allowed range and
 * fraction setting, clamps pixel values, and raises LineWidthChanged. Every width text change also
 * raises LineWidthChanged. The LineWidth property reads both combos into a
 * TeltaTro.Styles.LineWidth, returning null when the width is blank. When it writes them back, it
 * sets the unit first and then the value.
 */
#pragma warning disable 1591

using System;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Summary description for LineWidthControl.
	/// </summary>
	public class LineWidthControl : System.Windows.Forms.UserControl
	{
		#region Members

		private NumericComboBox comboBoxWidth;
		/// <summary>
		/// Index of the pixel entry in comboBoxUnit's items; the point entry is index 0, the
		/// default value of _unitPoint.
		/// </summary>
		private int _unitPixel = 1;
		private int _unitPoint;
		private ComboBox comboBoxUnit;
		#endregion

		private System.ComponentModel.Container components = null;

		#region Constructor, Dispose

		public LineWidthControl():
			base()
		{
			InitializeComponent();
			LoadPixelWidths();
			// When this changes the selection it runs comboBoxUnit_SelectedIndexChanged, which
			// applies the pixel range 1 to 7 and raises LineWidthChanged during construction.
			comboBoxUnit.SelectedIndex = _unitPixel;
			comboBoxWidth.AllowFractions = false;
			comboBoxWidth.Value = 1;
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

		#endregion

		#region Properties

		[System.ComponentModel.Browsable(false)]
		public TeltaTro.Styles.LineWidth LineWidth
		{
			get
			{
				if(comboBoxWidth.Text.Trim().Length == 0)
					return null;
				TeltaTro.Styles.LineWidthUnit unit;
				if(comboBoxUnit.SelectedIndex == _unitPoint)
					unit = TeltaTro.Styles.LineWidthUnit.Point;
				else
					unit = TeltaTro.Styles.LineWidthUnit.Pixel;
				return new TeltaTro.Styles.LineWidth(comboBoxWidth.Value, unit);
			}
			set
			{
				if(value == null)
				{
					// AllowBlank is switched on only for this one assignment, so the field can be
					// emptied here while AllowBlank stays false otherwise.
					comboBoxWidth.AllowBlank = true;
					comboBoxWidth.Text = "";
					comboBoxWidth.AllowBlank = false;
				}
				else
				{
					// The unit is selected before Value is assigned, so the unit handler has
					// already set that unit's range and fraction rule. The explicit reload covers
					// the case where the index was already selected and the handler does not run.
					if(value.Unit == TeltaTro.Styles.LineWidthUnit.Pixel)
					{
						comboBoxUnit.SelectedIndex = _unitPixel;
						LoadPixelWidths();
					}
					else
					{
						comboBoxUnit.SelectedIndex = _unitPoint;
						LoadPointWidths();
					}
					comboBoxWidth.Value = value.Value;
				}
			}
		}

		#endregion

		#region Load Widths

		private void LoadPointWidths()
		{
			double[] widths = {0.1, 0.2, 0.5, 0.7, 1, 1.5, 2, 2.5, 3, 4, 5, 6};
			LoadWidths(widths);
		}

		private void LoadPixelWidths()
		{
			double[] widths = {1, 2, 3, 4, 5, 6,7};
			LoadWidths(widths);
		}

		private void LoadWidths(double[] da)
		{
			// The list is rebuilt from scratch with Convert.ToString, which formats with the
			// current culture, so 0.5 may show as 0,5.
			comboBoxWidth.Items.Clear();
			foreach(double d in da)
				comboBoxWidth.Items.Add (System.Convert.ToString(d));
		}

		#endregion
		#region Events

		public event System.EventHandler LineWidthChanged;

		protected virtual void OnLineWidthChanged(EventArgs e)
		{
			if(LineWidthChanged != null)
				LineWidthChanged(this, e);
		}
		#endregion

		#region Component designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LineWidthControl));
			this.comboBoxWidth = new NumericComboBox();
			this.comboBoxUnit = new ComboBox();
			this.SuspendLayout();
			// 
			// comboBoxWidth
			// 
			this.comboBoxWidth.AccessibleDescription = resources.GetString("comboBoxWidth.AccessibleDescription");
			this.comboBoxWidth.AccessibleName = resources.GetString("comboBoxWidth.AccessibleName");

			this.comboBoxWidth.AllowBlank = false;
			this.comboBoxWidth.AllowFractions = true;
			this.comboBoxWidth.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxWidth.Anchor"));
			this.comboBoxWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxWidth.BackgroundImage")));
			this.comboBoxWidth.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxWidth.Dock"));
			this.comboBoxWidth.Enabled = ((bool)(resources.GetObject("comboBoxWidth.Enabled")));
			this.comboBoxWidth.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxWidth.Font")));
			this.comboBoxWidth.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxWidth.ImeMode"));
			this.comboBoxWidth.IntegralHeight = ((bool)(resources.GetObject("comboBoxWidth.IntegralHeight")));
			this.comboBoxWidth.ItemHeight = ((int)(resources.GetObject("comboBoxWidth.ItemHeight")));
			this.comboBoxWidth.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxWidth.Location")));
			this.comboBoxWidth.MaximumValue = 999;
			this.comboBoxWidth.MaxDropDownItems = ((int)(resources.GetObject("comboBoxWidth.MaxDropDownItems")));
			this.comboBoxWidth.MaxLength = ((int)(resources.GetObject("comboBoxWidth.MaxLength")));
			this.comboBoxWidth.MinimumValue = -999;
			this.comboBoxWidth.Name = "comboBoxWidth";
			this.comboBoxWidth.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxWidth.RightToLeft"));
			this.comboBoxWidth.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxWidth.Size")));
			this.comboBoxWidth.TabIndex = ((int)(resources.GetObject("comboBoxWidth.TabIndex")));
			this.comboBoxWidth.Text = resources.GetString("comboBoxWidth.Text");
			this.comboBoxWidth.Value = 0;
			this.comboBoxWidth.Visible = ((bool)(resources.GetObject("comboBoxWidth.Visible")));
			this.comboBoxWidth.TextChanged += new System.EventHandler(this.comboBoxWidth_TextChanged);
			// 
			// comboBoxUnit
			// 
			this.comboBoxUnit.AccessibleDescription = resources.GetString("comboBoxUnit.AccessibleDescription");
			this.comboBoxUnit.AccessibleName = resources.GetString("comboBoxUnit.AccessibleName");
			this.comboBoxUnit.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxUnit.Anchor"));
			this.comboBoxUnit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxUnit.BackgroundImage")));
			this.comboBoxUnit.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxUnit.Dock"));
			this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUnit.Enabled = ((bool)(resources.GetObject("comboBoxUnit.Enabled")));
			this.comboBoxUnit.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxUnit.Font")));
			this.comboBoxUnit.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxUnit.ImeMode"));
			this.comboBoxUnit.IntegralHeight = ((bool)(resources.GetObject("comboBoxUnit.IntegralHeight")));
			this.comboBoxUnit.ItemHeight = ((int)(resources.GetObject("comboBoxUnit.ItemHeight")));
			this.comboBoxUnit.Items.AddRange(new object[] {
															  resources.GetString("comboBoxUnit.Items"),
															  resources.GetString("comboBoxUnit.Items1")});
			this.comboBoxUnit.MaxLength = ((int)(resources.GetObject("comboBoxUnit.MaxLength")));
			this.comboBoxUnit.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxUnit.Location")));
			this.comboBoxUnit.MaxDropDownItems = ((int)(resources.GetObject("comboBoxUnit.MaxDropDownItems")));
			this.comboBoxUnit.Name = "comboBoxUnit";
			this.comboBoxUnit.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxUnit.RightToLeft"));
			this.comboBoxUnit.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxUnit.Size")));
			this.comboBoxUnit.TabIndex = ((int)(resources.GetObject("comboBoxUnit.TabIndex")));
			this.comboBoxUnit.Text = resources.GetString("comboBoxUnit.Text");
			this.comboBoxUnit.Visible = ((bool)(resources.GetObject("comboBoxUnit.Visible")));
			this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
			// 
			// LineWidthControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.comboBoxUnit);
			this.Controls.Add(this.comboBoxWidth);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LineWidthControl";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		void comboBoxWidth_TextChanged(object sender, System.EventArgs e)
		{
			OnLineWidthChanged(e);
		}

		private void comboBoxUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Load new values
			if(comboBoxUnit.SelectedIndex == _unitPixel)
			{
				LoadPixelWidths();
				// Set maximum and minimum
				comboBoxWidth.MinimumValue = 1;
				comboBoxWidth.MaximumValue = 7;
				comboBoxWidth.AllowFractions = false;
				// If value lies outside range, reposition
				if(comboBoxWidth.Text.Trim().Length > 0)
				{
					// Clamps into the pixel range only when a value is present. For example, 0.5
					// points becomes 1 pixel and 12 points becomes 7 pixels; the number is
					// limited, not converted between units.
					if(comboBoxWidth.Value < 1)
						comboBoxWidth.Value = 1;
					else if(comboBoxWidth.Value > 7)
						comboBoxWidth.Value = 7;
				}
			}
			else
			{
				LoadPointWidths();
				comboBoxWidth.AllowFractions = true;
				// Set maximum and minimum
				comboBoxWidth.MinimumValue = 0.1;
				comboBoxWidth.MaximumValue = 203.7;
			}
			// Notify of change
			OnLineWidthChanged(e);
		}
    #endregion
  }
}

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Wrapper class for System.Windows.Forms.ListBox
	/// </summary>
	public class ListBox : System.Windows.Forms.ListBox
	{
		public ListBox()
			: base()
		{
		}
  }
}

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Wrapper class for System.Windows.Forms.ListView
	/// </summary>
	public class ListView : System.Windows.Forms.ListView
	{
		public ListView()
			: base()
		{
		}
	}
}
