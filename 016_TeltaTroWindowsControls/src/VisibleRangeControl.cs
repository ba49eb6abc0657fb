/*
 * A WinForms control that edits a layer's visible range, either as zoom distances in a distance
 * unit or as scale values. The range lives in _visibleRange. The VisibleRange setter and the type
 * combo box both go through ApplyRange, which rebuilds the labels and text boxes and raises
 * VisibleRangeChanged. Text edits are parsed when a box loses focus or Enter is pressed, and a
 * valid change replaces the range. The zoom and scale pairs not on show are cached so that
 * switching type restores them. _bApplyChanges stops the combo handler from running while
 * ApplyRange sets its index in code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Layer properties control for the visible zoom or scale range
	/// </summary>
	public class VisibleRangeControl : PropertiesUserControl
	{
		private System.Windows.Forms.CheckBox checkBoxDisplayWithin;
		private System.Windows.Forms.Label labelMinZoom;
		private System.Windows.Forms.Label labelMaxZoom;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxMin;
		private TeltaTro.Windows.Controls.NumericTextBox numericTextBoxMax;
		private System.Windows.Forms.Label labelMinUnit;
		private System.Windows.Forms.Label labelMaxUnit;
		private System.Windows.Forms.Label labelMinScale;
		private System.Windows.Forms.Label labelMaxScale;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox comboBoxType;

		public VisibleRangeControl()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region properties

		[ Browsable( false ), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public VisibleRange VisibleRange
		{
			get{return _visibleRange;}
			set
			{
				_visibleRange = value;
				// The incoming range is copied into the cache for its own type, and a zoom range
				// also takes over its unit. ApplyRange then shows the range and raises
				// VisibleRangeChanged.
				if (_visibleRange.Type == VisibleRangeType.Zoom)
				{
					_minZoom = _visibleRange.RangeStart;
					_maxZoom = _visibleRange.RangeEnd;
					_du = _visibleRange.Unit;
				}
				else
				{
					_minScale = _visibleRange.RangeStart;
					_maxScale = _visibleRange.RangeEnd;
				}
				ApplyRange();
			}
		}

		/// <summary>
		/// Enable or disable the current visible range
		/// </summary>
		public bool VisibleRangeEnabled
		{ 
			get { return checkBoxDisplayWithin.Checked;} 
			set 
			{
				checkBoxDisplayWithin.Checked = value;
				OnVisibleRangeEnabledChanged(System.EventArgs.Empty);
			} 
		}
		public DistanceUnit DistanceUnit
		{
			get{return _du;}
			set
			{
				DistanceUnit oldDu = _du;
				_du = value;
				// In scale mode the cached zoom values are converted to the new unit, which is
				// applied the next time the user switches to zoom.
				if (_visibleRange.Type != VisibleRangeType.Zoom && _du != oldDu)
				{
					_minZoom = CoordSys.ConvertDistanceUnits(_du, _minZoom, oldDu);
					_maxZoom = CoordSys.ConvertDistanceUnits(_du, _maxZoom, oldDu);
				}
				// In zoom mode the current range is rebuilt in the new unit and passed through the
				// VisibleRange setter. That refreshes the unit labels and text boxes and notifies
				// listeners, and the inclusive flags are kept.
				if (_du != _visibleRange.Unit && _visibleRange.Type == VisibleRangeType.Zoom)
				{
					double rangeEnd = CoordSys.ConvertDistanceUnits(_du, _visibleRange.RangeEnd, _visibleRange.Unit);
					double rangeStart = CoordSys.ConvertDistanceUnits(_du, _visibleRange.RangeStart, _visibleRange.Unit);
					VisibleRange = new VisibleRange(rangeStart, _visibleRange.RangeStartInclusive, rangeEnd, _visibleRange.RangeEndInclusive, _du);
				}

			}
		}

		#endregion

		/// <summary>
		/// Only zoom labels change with inclusivity, choosing "at least" or "more than" wording for
		/// the minimum and "no more than" or "less than" wording for the maximum. Scale labels keep
		/// their designer text.
		/// </summary>
		void RefreshMinMaxLabels()
		{
			if (_visibleRange.Type == VisibleRangeType.Zoom)
			{
				if (_visibleRange.RangeStartInclusive)	labelMinZoom.Text = GetResources().GetString("ZoomRange.ZoomIsAtLeast");
				else	labelMinZoom.Text = GetResources().GetString("ZoomRange.ZoomIsMoreThan");
				if (_visibleRange.RangeEndInclusive)
				{
					labelMaxZoom.Text = GetResources().GetString("ZoomRange.ZoomIsNoMoreThan");
				}
				else
				{
					labelMaxZoom.Text = GetResources().GetString("ZoomRange.ZoomIsLessThan");
				}
			}
		}

		void ApplyRange()
		{
			// Setting comboBoxType.SelectedIndex below would otherwise run
			// comboBoxType_SelectedIndexChanged, which would swap the cached pairs and call back
			// into ApplyRange.
			_bApplyChanges = false;
			if (_visibleRange.Type == VisibleRangeType.Zoom)
			{
				labelMaxUnit.Text = CoordSys.DistanceUnitAbbreviation(_du);
				labelMinUnit.Text = labelMaxUnit.Text;
				// Index 0 is zoom and index 1 is scale, matching the test in
				// comboBoxType_SelectedIndexChanged.
				comboBoxType.SelectedIndex = 0;
				labelMinScale.Visible = labelMaxScale.Visible = false;
				labelMinZoom.Visible = labelMaxZoom.Visible = true;
			}
			else
			{
				labelMaxUnit.Text = labelMinUnit.Text = "";
				comboBoxType.SelectedIndex = 1;
				labelMinScale.Visible = labelMaxScale.Visible = true;
				labelMinZoom.Visible = labelMaxZoom.Visible = false;
			}
			RefreshMinMaxLabels();
		
			// The "N2" text parses back cleanly, because Double.Parse accepts group separators.
			// For example, 12000 shows as "12,000.00" under an English culture and reads back as
			// 12000.
			numericTextBoxMin.Text = FormatDistance(_visibleRange.RangeStart);
			numericTextBoxMax.Text = FormatDistance(_visibleRange.RangeEnd);
			_bApplyChanges = true;
			// Listeners are told even when the range only moved between types or was set from
			// outside.
			OnVisibleRangeChanged(System.EventArgs.Empty);
		}



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VisibleRangeControl));
			this.checkBoxDisplayWithin = new System.Windows.Forms.CheckBox();
			this.labelMinZoom = new System.Windows.Forms.Label();
			this.labelMaxZoom = new System.Windows.Forms.Label();
			this.numericTextBoxMin = new TeltaTro.Windows.Controls.NumericTextBox();
			this.numericTextBoxMax = new TeltaTro.Windows.Controls.NumericTextBox();
			this.labelMinUnit = new System.Windows.Forms.Label();
			this.labelMaxUnit = new System.Windows.Forms.Label();
			this.labelMinScale = new System.Windows.Forms.Label();
			this.labelMaxScale = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// checkBoxDisplayWithin
			// 
			this.checkBoxDisplayWithin.AccessibleDescription = resources.GetString("checkBoxDisplayWithin.AccessibleDescription");
			this.checkBoxDisplayWithin.AccessibleName = resources.GetString("checkBoxDisplayWithin.AccessibleName");
			this.checkBoxDisplayWithin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDisplayWithin.Anchor")));
			this.checkBoxDisplayWithin.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDisplayWithin.Appearance")));
			this.checkBoxDisplayWithin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDisplayWithin.BackgroundImage")));
			this.checkBoxDisplayWithin.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDisplayWithin.CheckAlign")));
			this.checkBoxDisplayWithin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDisplayWithin.Dock")));
			this.checkBoxDisplayWithin.Enabled = ((bool)(resources.GetObject("checkBoxDisplayWithin.Enabled")));
			this.checkBoxDisplayWithin.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDisplayWithin.FlatStyle")));
			this.checkBoxDisplayWithin.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDisplayWithin.Font")));
			this.checkBoxDisplayWithin.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDisplayWithin.Image")));
			this.checkBoxDisplayWithin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDisplayWithin.ImageAlign")));
			this.checkBoxDisplayWithin.ImageIndex = ((int)(resources.GetObject("checkBoxDisplayWithin.ImageIndex")));
			this.checkBoxDisplayWithin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDisplayWithin.ImeMode")));
			this.checkBoxDisplayWithin.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDisplayWithin.Location")));
			this.checkBoxDisplayWithin.Name = "checkBoxDisplayWithin";
			this.checkBoxDisplayWithin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDisplayWithin.RightToLeft")));
			this.checkBoxDisplayWithin.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDisplayWithin.Size")));
			this.checkBoxDisplayWithin.TabIndex = ((int)(resources.GetObject("checkBoxDisplayWithin.TabIndex")));
			this.checkBoxDisplayWithin.Text = resources.GetString("checkBoxDisplayWithin.Text");
			this.checkBoxDisplayWithin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDisplayWithin.TextAlign")));
			this.checkBoxDisplayWithin.Visible = ((bool)(resources.GetObject("checkBoxDisplayWithin.Visible")));
			this.checkBoxDisplayWithin.CheckedChanged += new System.EventHandler(this.checkBoxDisplayWithin_CheckedChanged);
			// 
			// labelMinZoom
			// 
			this.labelMinZoom.AccessibleDescription = resources.GetString("labelMinZoom.AccessibleDescription");
			this.labelMinZoom.AccessibleName = resources.GetString("labelMinZoom.AccessibleName");
			this.labelMinZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMinZoom.Anchor")));
			this.labelMinZoom.AutoSize = ((bool)(resources.GetObject("labelMinZoom.AutoSize")));
			this.labelMinZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMinZoom.Dock")));
			this.labelMinZoom.Enabled = ((bool)(resources.GetObject("labelMinZoom.Enabled")));
			this.labelMinZoom.Font = ((System.Drawing.Font)(resources.GetObject("labelMinZoom.Font")));
			this.labelMinZoom.Image = ((System.Drawing.Image)(resources.GetObject("labelMinZoom.Image")));
			this.labelMinZoom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMinZoom.ImageAlign")));
			this.labelMinZoom.ImageIndex = ((int)(resources.GetObject("labelMinZoom.ImageIndex")));
			this.labelMinZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMinZoom.ImeMode")));
			this.labelMinZoom.Location = ((System.Drawing.Point)(resources.GetObject("labelMinZoom.Location")));
			this.labelMinZoom.Name = "labelMinZoom";
			this.labelMinZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMinZoom.RightToLeft")));
			this.labelMinZoom.Size = ((System.Drawing.Size)(resources.GetObject("labelMinZoom.Size")));
			this.labelMinZoom.TabIndex = ((int)(resources.GetObject("labelMinZoom.TabIndex")));
			this.labelMinZoom.Text = resources.GetString("labelMinZoom.Text");
			this.labelMinZoom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMinZoom.TextAlign")));
			this.labelMinZoom.Visible = ((bool)(resources.GetObject("labelMinZoom.Visible")));
			// 
			// labelMaxZoom
			// 
			this.labelMaxZoom.AccessibleDescription = resources.GetString("labelMaxZoom.AccessibleDescription");
			this.labelMaxZoom.AccessibleName = resources.GetString("labelMaxZoom.AccessibleName");
			this.labelMaxZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMaxZoom.Anchor")));
			this.labelMaxZoom.AutoSize = ((bool)(resources.GetObject("labelMaxZoom.AutoSize")));
			this.labelMaxZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMaxZoom.Dock")));
			this.labelMaxZoom.Enabled = ((bool)(resources.GetObject("labelMaxZoom.Enabled")));
			this.labelMaxZoom.Font = ((System.Drawing.Font)(resources.GetObject("labelMaxZoom.Font")));
			this.labelMaxZoom.Image = ((System.Drawing.Image)(resources.GetObject("labelMaxZoom.Image")));
			this.labelMaxZoom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaxZoom.ImageAlign")));
			this.labelMaxZoom.ImageIndex = ((int)(resources.GetObject("labelMaxZoom.ImageIndex")));
			this.labelMaxZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMaxZoom.ImeMode")));
			this.labelMaxZoom.Location = ((System.Drawing.Point)(resources.GetObject("labelMaxZoom.Location")));
			this.labelMaxZoom.Name = "labelMaxZoom";
			this.labelMaxZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMaxZoom.RightToLeft")));
			this.labelMaxZoom.Size = ((System.Drawing.Size)(resources.GetObject("labelMaxZoom.Size")));
			this.labelMaxZoom.TabIndex = ((int)(resources.GetObject("labelMaxZoom.TabIndex")));
			this.labelMaxZoom.Text = resources.GetString("labelMaxZoom.Text");
			this.labelMaxZoom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaxZoom.TextAlign")));
			this.labelMaxZoom.Visible = ((bool)(resources.GetObject("labelMaxZoom.Visible")));
			// 
			// numericTextBoxMin
			// 
			this.numericTextBoxMin.AccessibleDescription = resources.GetString("numericTextBoxMin.AccessibleDescription");
			this.numericTextBoxMin.AccessibleName = resources.GetString("numericTextBoxMin.AccessibleName");
			this.numericTextBoxMin.AllowBlank = true;
			this.numericTextBoxMin.AllowNegative = true;
			this.numericTextBoxMin.AllowZero = true;
			this.numericTextBoxMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxMin.Anchor")));
			this.numericTextBoxMin.AutoSize = ((bool)(resources.GetObject("numericTextBoxMin.AutoSize")));
			this.numericTextBoxMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxMin.BackgroundImage")));
			this.numericTextBoxMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxMin.Dock")));
			this.numericTextBoxMin.Enabled = ((bool)(resources.GetObject("numericTextBoxMin.Enabled")));
			this.numericTextBoxMin.ErrorMsg = "";
			this.numericTextBoxMin.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxMin.Font")));
			this.numericTextBoxMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxMin.ImeMode")));
			this.numericTextBoxMin.IsValid = true;
			this.numericTextBoxMin.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxMin.Location")));
			this.numericTextBoxMin.MaxLength = ((int)(resources.GetObject("numericTextBoxMin.MaxLength")));
			this.numericTextBoxMin.MaxValue = 0;
			this.numericTextBoxMin.MinValue = 0;
			this.numericTextBoxMin.Multiline = ((bool)(resources.GetObject("numericTextBoxMin.Multiline")));
			this.numericTextBoxMin.Name = "numericTextBoxMin";
			this.numericTextBoxMin.PasswordChar = ((char)(resources.GetObject("numericTextBoxMin.PasswordChar")));
			this.numericTextBoxMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxMin.RightToLeft")));
			this.numericTextBoxMin.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxMin.ScrollBars")));
			this.numericTextBoxMin.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxMin.Size")));
			this.numericTextBoxMin.TabIndex = ((int)(resources.GetObject("numericTextBoxMin.TabIndex")));
			this.numericTextBoxMin.Text = resources.GetString("numericTextBoxMin.Text");
			this.numericTextBoxMin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxMin.TextAlign")));
			this.numericTextBoxMin.UseMinMaxRange = false;
			this.numericTextBoxMin.Visible = ((bool)(resources.GetObject("numericTextBoxMin.Visible")));
			this.numericTextBoxMin.WordWrap = ((bool)(resources.GetObject("numericTextBoxMin.WordWrap")));
			this.numericTextBoxMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBoxMin_KeyPress);
			this.numericTextBoxMin.Leave += new System.EventHandler(this.numericTextBoxMin_Leave);
			// 
			// numericTextBoxMax
			// 
			this.numericTextBoxMax.AccessibleDescription = resources.GetString("numericTextBoxMax.AccessibleDescription");
			this.numericTextBoxMax.AccessibleName = resources.GetString("numericTextBoxMax.AccessibleName");
			this.numericTextBoxMax.AllowBlank = true;
			this.numericTextBoxMax.AllowNegative = true;
			this.numericTextBoxMax.AllowZero = true;
			this.numericTextBoxMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericTextBoxMax.Anchor")));
			this.numericTextBoxMax.AutoSize = ((bool)(resources.GetObject("numericTextBoxMax.AutoSize")));
			this.numericTextBoxMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numericTextBoxMax.BackgroundImage")));
			this.numericTextBoxMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericTextBoxMax.Dock")));
			this.numericTextBoxMax.Enabled = ((bool)(resources.GetObject("numericTextBoxMax.Enabled")));
			this.numericTextBoxMax.ErrorMsg = "";
			this.numericTextBoxMax.Font = ((System.Drawing.Font)(resources.GetObject("numericTextBoxMax.Font")));
			this.numericTextBoxMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericTextBoxMax.ImeMode")));
			this.numericTextBoxMax.IsValid = true;
			this.numericTextBoxMax.Location = ((System.Drawing.Point)(resources.GetObject("numericTextBoxMax.Location")));
			this.numericTextBoxMax.MaxLength = ((int)(resources.GetObject("numericTextBoxMax.MaxLength")));
			this.numericTextBoxMax.MaxValue = 0;
			this.numericTextBoxMax.MinValue = 0;
			this.numericTextBoxMax.Multiline = ((bool)(resources.GetObject("numericTextBoxMax.Multiline")));
			this.numericTextBoxMax.Name = "numericTextBoxMax";
			this.numericTextBoxMax.PasswordChar = ((char)(resources.GetObject("numericTextBoxMax.PasswordChar")));
			this.numericTextBoxMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericTextBoxMax.RightToLeft")));
			this.numericTextBoxMax.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("numericTextBoxMax.ScrollBars")));
			this.numericTextBoxMax.Size = ((System.Drawing.Size)(resources.GetObject("numericTextBoxMax.Size")));
			this.numericTextBoxMax.TabIndex = ((int)(resources.GetObject("numericTextBoxMax.TabIndex")));
			this.numericTextBoxMax.Text = resources.GetString("numericTextBoxMax.Text");
			this.numericTextBoxMax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericTextBoxMax.TextAlign")));
			this.numericTextBoxMax.UseMinMaxRange = false;
			this.numericTextBoxMax.Visible = ((bool)(resources.GetObject("numericTextBoxMax.Visible")));
			this.numericTextBoxMax.WordWrap = ((bool)(resources.GetObject("numericTextBoxMax.WordWrap")));
			this.numericTextBoxMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericTextBoxMax_KeyPress);
			this.numericTextBoxMax.Leave += new System.EventHandler(this.numericTextBoxMax_Leave);
			// 
			// labelMinUnit
			// 
			this.labelMinUnit.AccessibleDescription = resources.GetString("labelMinUnit.AccessibleDescription");
			this.labelMinUnit.AccessibleName = resources.GetString("labelMinUnit.AccessibleName");
			this.labelMinUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMinUnit.Anchor")));
			this.labelMinUnit.AutoSize = ((bool)(resources.GetObject("labelMinUnit.AutoSize")));
			this.labelMinUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMinUnit.Dock")));
			this.labelMinUnit.Enabled = ((bool)(resources.GetObject("labelMinUnit.Enabled")));
			this.labelMinUnit.Font = ((System.Drawing.Font)(resources.GetObject("labelMinUnit.Font")));
			this.labelMinUnit.Image = ((System.Drawing.Image)(resources.GetObject("labelMinUnit.Image")));
			this.labelMinUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMinUnit.ImageAlign")));
			this.labelMinUnit.ImageIndex = ((int)(resources.GetObject("labelMinUnit.ImageIndex")));
			this.labelMinUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMinUnit.ImeMode")));
			this.labelMinUnit.Location = ((System.Drawing.Point)(resources.GetObject("labelMinUnit.Location")));
			this.labelMinUnit.Name = "labelMinUnit";
			this.labelMinUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMinUnit.RightToLeft")));
			this.labelMinUnit.Size = ((System.Drawing.Size)(resources.GetObject("labelMinUnit.Size")));
			this.labelMinUnit.TabIndex = ((int)(resources.GetObject("labelMinUnit.TabIndex")));
			this.labelMinUnit.Text = resources.GetString("labelMinUnit.Text");
			this.labelMinUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMinUnit.TextAlign")));
			this.labelMinUnit.Visible = ((bool)(resources.GetObject("labelMinUnit.Visible")));
			// 
			// labelMaxUnit
			// 
			this.labelMaxUnit.AccessibleDescription = resources.GetString("labelMaxUnit.AccessibleDescription");
			this.labelMaxUnit.AccessibleName = resources.GetString("labelMaxUnit.AccessibleName");
			this.labelMaxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMaxUnit.Anchor")));
			this.labelMaxUnit.AutoSize = ((bool)(resources.GetObject("labelMaxUnit.AutoSize")));
			this.labelMaxUnit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMaxUnit.Dock")));
			this.labelMaxUnit.Enabled = ((bool)(resources.GetObject("labelMaxUnit.Enabled")));
			this.labelMaxUnit.Font = ((System.Drawing.Font)(resources.GetObject("labelMaxUnit.Font")));
			this.labelMaxUnit.Image = ((System.Drawing.Image)(resources.GetObject("labelMaxUnit.Image")));
			this.labelMaxUnit.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaxUnit.ImageAlign")));
			this.labelMaxUnit.ImageIndex = ((int)(resources.GetObject("labelMaxUnit.ImageIndex")));
			this.labelMaxUnit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMaxUnit.ImeMode")));
			this.labelMaxUnit.Location = ((System.Drawing.Point)(resources.GetObject("labelMaxUnit.Location")));
			this.labelMaxUnit.Name = "labelMaxUnit";
			this.labelMaxUnit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMaxUnit.RightToLeft")));
			this.labelMaxUnit.Size = ((System.Drawing.Size)(resources.GetObject("labelMaxUnit.Size")));
			this.labelMaxUnit.TabIndex = ((int)(resources.GetObject("labelMaxUnit.TabIndex")));
			this.labelMaxUnit.Text = resources.GetString("labelMaxUnit.Text");
			this.labelMaxUnit.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaxUnit.TextAlign")));
			this.labelMaxUnit.Visible = ((bool)(resources.GetObject("labelMaxUnit.Visible")));
			// 
			// labelMinScale
			// 
			this.labelMinScale.AccessibleDescription = resources.GetString("labelMinScale.AccessibleDescription");
			this.labelMinScale.AccessibleName = resources.GetString("labelMinScale.AccessibleName");
			this.labelMinScale.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMinScale.Anchor")));
			this.labelMinScale.AutoSize = ((bool)(resources.GetObject("labelMinScale.AutoSize")));
			this.labelMinScale.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMinScale.Dock")));
			this.labelMinScale.Enabled = ((bool)(resources.GetObject("labelMinScale.Enabled")));
			this.labelMinScale.Font = ((System.Drawing.Font)(resources.GetObject("labelMinScale.Font")));
			this.labelMinScale.Image = ((System.Drawing.Image)(resources.GetObject("labelMinScale.Image")));
			this.labelMinScale.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMinScale.ImageAlign")));
			this.labelMinScale.ImageIndex = ((int)(resources.GetObject("labelMinScale.ImageIndex")));
			this.labelMinScale.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMinScale.ImeMode")));
			this.labelMinScale.Location = ((System.Drawing.Point)(resources.GetObject("labelMinScale.Location")));
			this.labelMinScale.Name = "labelMinScale";
			this.labelMinScale.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMinScale.RightToLeft")));
			this.labelMinScale.Size = ((System.Drawing.Size)(resources.GetObject("labelMinScale.Size")));
			this.labelMinScale.TabIndex = ((int)(resources.GetObject("labelMinScale.TabIndex")));
			this.labelMinScale.Text = resources.GetString("labelMinScale.Text");
			this.labelMinScale.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMinScale.TextAlign")));
			this.labelMinScale.Visible = ((bool)(resources.GetObject("labelMinScale.Visible")));
			// 
			// labelMaxScale
			// 
			this.labelMaxScale.AccessibleDescription = resources.GetString("labelMaxScale.AccessibleDescription");
			this.labelMaxScale.AccessibleName = resources.GetString("labelMaxScale.AccessibleName");
			this.labelMaxScale.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMaxScale.Anchor")));
			this.labelMaxScale.AutoSize = ((bool)(resources.GetObject("labelMaxScale.AutoSize")));
			this.labelMaxScale.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMaxScale.Dock")));
			this.labelMaxScale.Enabled = ((bool)(resources.GetObject("labelMaxScale.Enabled")));
			this.labelMaxScale.Font = ((System.Drawing.Font)(resources.GetObject("labelMaxScale.Font")));
			this.labelMaxScale.Image = ((System.Drawing.Image)(resources.GetObject("labelMaxScale.Image")));
			this.labelMaxScale.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaxScale.ImageAlign")));
			this.labelMaxScale.ImageIndex = ((int)(resources.GetObject("labelMaxScale.ImageIndex")));
			this.labelMaxScale.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMaxScale.ImeMode")));
			this.labelMaxScale.Location = ((System.Drawing.Point)(resources.GetObject("labelMaxScale.Location")));
			this.labelMaxScale.Name = "labelMaxScale";
			this.labelMaxScale.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMaxScale.RightToLeft")));
			this.labelMaxScale.Size = ((System.Drawing.Size)(resources.GetObject("labelMaxScale.Size")));
			this.labelMaxScale.TabIndex = ((int)(resources.GetObject("labelMaxScale.TabIndex")));
			this.labelMaxScale.Text = resources.GetString("labelMaxScale.Text");
			this.labelMaxScale.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMaxScale.TextAlign")));
			this.labelMaxScale.Visible = ((bool)(resources.GetObject("labelMaxScale.Visible")));
			// 
			// comboBoxType
			// 
			this.comboBoxType.AccessibleDescription = resources.GetString("comboBoxType.AccessibleDescription");
			this.comboBoxType.AccessibleName = resources.GetString("comboBoxType.AccessibleName");
			this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxType.Anchor")));
			this.comboBoxType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxType.BackgroundImage")));
			this.comboBoxType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxType.Dock")));
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Enabled = ((bool)(resources.GetObject("comboBoxType.Enabled")));
			this.comboBoxType.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxType.Font")));
			this.comboBoxType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxType.ImeMode")));
			this.comboBoxType.IntegralHeight = ((bool)(resources.GetObject("comboBoxType.IntegralHeight")));
			this.comboBoxType.ItemHeight = ((int)(resources.GetObject("comboBoxType.ItemHeight")));
			this.comboBoxType.Items.AddRange(new object[] {
															  resources.GetString("comboBoxType.Items"),
															  resources.GetString("comboBoxType.Items1")});
			this.comboBoxType.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxType.Location")));
			this.comboBoxType.MaxDropDownItems = ((int)(resources.GetObject("comboBoxType.MaxDropDownItems")));
			this.comboBoxType.MaxLength = ((int)(resources.GetObject("comboBoxType.MaxLength")));
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxType.RightToLeft")));
			this.comboBoxType.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxType.Size")));
			this.comboBoxType.TabIndex = ((int)(resources.GetObject("comboBoxType.TabIndex")));
			this.comboBoxType.Text = resources.GetString("comboBoxType.Text");
			this.comboBoxType.Visible = ((bool)(resources.GetObject("comboBoxType.Visible")));
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// VisibleRangeControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.labelMaxScale);
			this.Controls.Add(this.labelMinScale);
			this.Controls.Add(this.labelMaxUnit);
			this.Controls.Add(this.labelMinUnit);
			this.Controls.Add(this.numericTextBoxMax);
			this.Controls.Add(this.numericTextBoxMin);
			this.Controls.Add(this.labelMaxZoom);
			this.Controls.Add(this.labelMinZoom);
			this.Controls.Add(this.checkBoxDisplayWithin);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "VisibleRangeControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion

		protected void OnVisibleRangeChanged(System.EventArgs e)
		{
			if (VisibleRangeChanged != null)
			{
				VisibleRangeChanged(this, e);
			}
		}
		protected void OnVisibleRangeEnabledChanged(System.EventArgs e)
		{
			if (VisibleRangeEnabledChanged != null)
			{
				VisibleRangeEnabledChanged(this, e);
			}
		}
		/// <summary>
		/// The control starts with a range of 0 to 0 in kilometers until a caller assigns
		/// VisibleRange.
		/// </summary>
		VisibleRange _visibleRange = new VisibleRange(0,0,DistanceUnit.Kilometer);
		/// <summary>
		/// Every range input and label follows the check box, and then listeners hear of the
		/// enabled state.
		/// </summary>
		private void checkBoxDisplayWithin_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bVisible = checkBoxDisplayWithin.Checked;
			numericTextBoxMax.Enabled = bVisible;
			numericTextBoxMin.Enabled = bVisible;
			labelMaxZoom.Enabled = bVisible;
			labelMinZoom.Enabled = bVisible;
			labelMaxUnit.Enabled = bVisible;
			labelMinUnit.Enabled = bVisible;
			labelMaxScale.Enabled = bVisible;
			labelMinScale.Enabled = bVisible;
			comboBoxType.Enabled = bVisible;
			OnVisibleRangeEnabledChanged(System.EventArgs.Empty);
		}

        public event System.EventHandler VisibleRangeChanged;
        public event System.EventHandler VisibleRangeEnabledChanged;

		private void numericTextBoxMin_Leave(object sender, System.EventArgs e)
		{
			UpdateMinValue();
		}

		DistanceUnit _du = DistanceUnit.Kilometer;
		void UpdateMinValue()
		{
			// The inclusive flags are read before _visibleRange is replaced, so the rebuilt range
			// keeps them.
			bool bMinInc = _visibleRange.RangeStartInclusive;
			bool bMaxInc = _visibleRange.RangeEndInclusive;
			// -1 is kept when parsing fails, so unreadable or negative text falls to the else
			// branch, which puts back the current start.
			double myMin = -1;
			try
			{
				myMin = System.Double.Parse(numericTextBoxMin.Text);
			}
			catch (Exception)
			{
			}
			// For example, with a range of 2 to 5, typing 7 raises the end to 7 and the range
			// becomes 7 to 7. Typing 2 changes nothing and raises no event.
			if (myMin >= 0)
			{
				// If the min is greater than the max, we need to correct the max here //
				if (myMin > _visibleRange.RangeEnd)
					_visibleRange.RangeEnd = myMin;
				// We need to stop here if there is no change //
				if (myMin == _visibleRange.RangeStart)
					return;
				// There is a change - update everything //
				if (_visibleRange.Type == VisibleRangeType.Zoom)
					_visibleRange = new VisibleRange(myMin, bMinInc,
						_visibleRange.RangeEnd, bMaxInc, _du);
				else
					_visibleRange = new VisibleRange(myMin, bMinInc,
						_visibleRange.RangeEnd, bMaxInc);
				OnVisibleRangeChanged(System.EventArgs.Empty);
			}
			else
			{
				numericTextBoxMin.Text = FormatDistance(_visibleRange.RangeStart);
			}
		}
		
		private void numericTextBoxMax_Leave(object sender, System.EventArgs e)
		{
			UpdateMaxValue();
		}

		/// <summary>
		/// Unlike the minimum, a maximum below the current start is refused rather than pushing the
		/// start down. With a start of 3, typing 2 puts back the old end.
		/// </summary>
		void UpdateMaxValue()
		{
			bool bMinInc = _visibleRange.RangeStartInclusive;
			bool bMaxInc = _visibleRange.RangeEndInclusive;
			double myMax = -1;
			try
			{
				myMax = System.Double.Parse(numericTextBoxMax.Text);
			}
			catch (Exception)
			{
			}
			if (myMax >= 0 && myMax >= _visibleRange.RangeStart)
			{
				// We need to stop here if there is no change //
				if (myMax == _visibleRange.RangeEnd)
					return;
				// There is a change - update everything //
				if (_visibleRange.Type == VisibleRangeType.Zoom)
					_visibleRange = new VisibleRange(_visibleRange.RangeStart, bMinInc,
						myMax, bMaxInc, _du);
				else
					_visibleRange = new VisibleRange(_visibleRange.RangeStart, bMinInc,
						myMax, bMaxInc);
				OnVisibleRangeChanged(System.EventArgs.Empty);
			}
			else
			{
				numericTextBoxMax.Text = FormatDistance(_visibleRange.RangeEnd);
			}
		}

		/// <summary>
		/// Two decimals with group separators, in the current culture.
		/// </summary>
		string FormatDistance(double dist)
		{
			return dist.ToString("N2");
		}

		private void numericTextBoxMin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 13 is the Enter key, so pressing Enter commits the value without leaving
			// the box.
			if (e.KeyChar == (char)13)
				UpdateMinValue();
		}

		private void numericTextBoxMax_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13)
				UpdateMaxValue();
		}

		/// <summary>
		/// The zoom and scale pairs hold the values of the type not on show. The scale defaults
		/// apply the first time the user switches to scale before any scale range has been set.
		/// </summary>
		double _minZoom = 0;
		double _maxZoom = 0;
		double _minScale = 12000;
		double _maxScale = 10000000;
		/// <summary>
		/// Cleared only while ApplyRange runs, so combo changes made in code are ignored.
		/// </summary>
		bool _bApplyChanges = true;
		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!_bApplyChanges)
				return;
			// Switching to zoom saves the current scale pair and rebuilds the range from the
			// cached zoom pair with the current unit. The other branch does the reverse, and both
			// keep the inclusive flags.
			if (comboBoxType.SelectedIndex == 0)
			{
				_minScale = _visibleRange.RangeStart;
				_maxScale = _visibleRange.RangeEnd;
				_visibleRange = new VisibleRange(_minZoom, _visibleRange.RangeStartInclusive, 
					_maxZoom, _visibleRange.RangeEndInclusive, _du);
				ApplyRange();
			}
			else // Its scale here.
			{
				_minZoom = _visibleRange.RangeStart;
				_maxZoom = _visibleRange.RangeEnd;
				_visibleRange = new VisibleRange(_minScale, _visibleRange.RangeStartInclusive, 
					_maxScale, _visibleRange.RangeEndInclusive);
				ApplyRange();
			}

		}
	}
}
