/*
 * Provides a properties panel where a graticule layer's grid lines get either automatic spacing or
 * custom spacing with a chosen unit and major and minor values. Setup binds the layer and fills
 * the text boxes, the unit combo and the radio buttons from it. Changing the unit, or switching to
 * custom, writes one unit to both the major and minor spacing types and records it in
 * m_spacingUnit. UpdateSpacing then shows the layer's stored values in that unit, and Apply checks
 * the typed values before writing them back. Setup must run first, because every event handler
 * reads the layer field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Legends;
using TeltaTro.Styles;
using TeltaTro.Tools;
using System.ComponentModel.Design;
using TeltaTro.L10N;
using TeltaTro.Windows;

namespace TeltaTro.Windows.Controls
{
	public class GridLayerLineSpacingControl : PropertiesUserControl
	{
		private System.ComponentModel.Container components = null;
		TeltaTro.Mapping.GraticuleLayer _graticuleLayer;
		private TextBox tbMinorSpacing;
		private System.Windows.Forms.Label lblLineSpacing;
		private System.Windows.Forms.Label label1;
		private TextBox tbMajorSpacing;
		private System.Windows.Forms.RadioButton radioAuto;
		private System.Windows.Forms.RadioButton radioCustom;
		private System.Windows.Forms.Label lblSpacingType;
		private System.Windows.Forms.ComboBox cboxSpacingType;
		private System.Windows.Forms.Button btnSpacingApply;
		/// <summary>
		/// A value of -999 means no unit has been chosen yet. Setup reads the unit from the layer
		/// only while the field still holds -999, so later Setup calls keep the unit already shown.
		/// </summary>
		int m_spacingUnit = -999;
		/// <summary>
		/// Lets MouseEnter refresh the displayed values once after each Setup while automatic
		/// spacing is on.
		/// </summary>
		private bool notUpdated = true;

		public GridLayerLineSpacingControl()
		{
			InitializeComponent();
			Category = PropertiesCategory.LineSpacing;
			Text = GetResources().GetString("TabCategory.LineSpacing");
		}

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override void Setup(Object obj)
		{
			_graticuleLayer = (TeltaTro.Mapping.GraticuleLayer)obj;
			UpdateSpacing();
			// Re-armed here so the next mouse entry refreshes the boxes for the newly bound layer.
			notUpdated = true;
			if (m_spacingUnit == -999) 
			{
				m_spacingUnit = _graticuleLayer.MinorGridLineSpacingType;
				// Setting SelectedIndex raises SelectedIndexChanged when the index changes, which
				// writes that unit to both spacing types and refreshes the boxes. Any type other
				// than degrees or feet selects the third item.
				if (m_spacingUnit == TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES)
					cboxSpacingType.SelectedIndex = 0;
				else if (m_spacingUnit == TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET)
					cboxSpacingType.SelectedIndex = 1;
				else
					cboxSpacingType.SelectedIndex = 2;
			}
				

			bool automanual = _graticuleLayer.AutomaticSpacing; 
					
			// Changing radioAuto.Checked raises radioAuto_CheckedChanged, which writes
			// AutomaticSpacing back to the layer. In custom mode it also reapplies the combo's
			// unit.
			radioAuto.Checked = automanual;
			radioCustom.Checked = !automanual;
			UpdateViewSettings(automanual);
		}



		#region Generated Code

		/// <summary>
		/// Builds a new ResourceManager on each call, so every designer lookup below creates its
		/// own.
		/// </summary>
		private System.Resources.ResourceManager Res__Rm() {return new System.Resources.ResourceManager(typeof(GridLayerLineSpacingControl));}

		/// <summary>
		/// All layout, text and visibility come from this type's localized resources, so they can
		/// differ by culture. Only radioAuto is hard-set to start checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbMinorSpacing = new TextBox();
			this.lblLineSpacing = new System.Windows.Forms.Label();
			this.cboxSpacingType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbMajorSpacing = new TextBox();
			this.radioAuto = new System.Windows.Forms.RadioButton();
			this.radioCustom = new System.Windows.Forms.RadioButton();
			this.lblSpacingType = new System.Windows.Forms.Label();
			this.btnSpacingApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbMinorSpacing
			// 
			this.tbMinorSpacing.AccessibleDescription = ((string)(Res__Rm().GetObject("tbMinorSpacing.AccessibleDescription")));
			this.tbMinorSpacing.AccessibleName = ((string)(Res__Rm().GetObject("tbMinorSpacing.AccessibleName")));
			this.tbMinorSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("tbMinorSpacing.Anchor")));
			this.tbMinorSpacing.AutoSize = ((bool)(Res__Rm().GetObject("tbMinorSpacing.AutoSize")));
			this.tbMinorSpacing.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("tbMinorSpacing.BackgroundImage")));
			this.tbMinorSpacing.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("tbMinorSpacing.Dock")));
			this.tbMinorSpacing.Enabled = ((bool)(Res__Rm().GetObject("tbMinorSpacing.Enabled")));
			this.tbMinorSpacing.Font = ((System.Drawing.Font)(Res__Rm().GetObject("tbMinorSpacing.Font")));
			this.tbMinorSpacing.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("tbMinorSpacing.ImeMode")));
			this.tbMinorSpacing.Location = ((System.Drawing.Point)(Res__Rm().GetObject("tbMinorSpacing.Location")));
			this.tbMinorSpacing.MaxLength = ((int)(Res__Rm().GetObject("tbMinorSpacing.MaxLength")));
			this.tbMinorSpacing.Multiline = ((bool)(Res__Rm().GetObject("tbMinorSpacing.Multiline")));
			this.tbMinorSpacing.Name = "tbMinorSpacing";
			this.tbMinorSpacing.PasswordChar = ((char)(Res__Rm().GetObject("tbMinorSpacing.PasswordChar")));
			this.tbMinorSpacing.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("tbMinorSpacing.RightToLeft")));
			this.tbMinorSpacing.ScrollBars = ((System.Windows.Forms.ScrollBars)(Res__Rm().GetObject("tbMinorSpacing.ScrollBars")));
			this.tbMinorSpacing.Size = ((System.Drawing.Size)(Res__Rm().GetObject("tbMinorSpacing.Size")));
			this.tbMinorSpacing.TabIndex = ((int)(Res__Rm().GetObject("tbMinorSpacing.TabIndex")));
			this.tbMinorSpacing.Text = Res__Rm().GetString("tbMinorSpacing.Text");
			this.tbMinorSpacing.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Res__Rm().GetObject("tbMinorSpacing.TextAlign")));
			this.tbMinorSpacing.Visible = ((bool)(Res__Rm().GetObject("tbMinorSpacing.Visible")));
			this.tbMinorSpacing.WordWrap = ((bool)(Res__Rm().GetObject("tbMinorSpacing.WordWrap")));
			// 
			// lblLineSpacing
			// 
			this.lblLineSpacing.AccessibleDescription = ((string)(Res__Rm().GetObject("lblLineSpacing.AccessibleDescription")));
			this.lblLineSpacing.AccessibleName = ((string)(Res__Rm().GetObject("lblLineSpacing.AccessibleName")));
			this.lblLineSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("lblLineSpacing.Anchor")));
			this.lblLineSpacing.AutoSize = ((bool)(Res__Rm().GetObject("lblLineSpacing.AutoSize")));
			this.lblLineSpacing.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("lblLineSpacing.Dock")));
			this.lblLineSpacing.Enabled = ((bool)(Res__Rm().GetObject("lblLineSpacing.Enabled")));
			this.lblLineSpacing.Font = ((System.Drawing.Font)(Res__Rm().GetObject("lblLineSpacing.Font")));
			this.lblLineSpacing.Image = ((System.Drawing.Image)(Res__Rm().GetObject("lblLineSpacing.Image")));
			this.lblLineSpacing.ImageAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("lblLineSpacing.ImageAlign")));
			this.lblLineSpacing.ImageIndex = ((int)(Res__Rm().GetObject("lblLineSpacing.ImageIndex")));
			this.lblLineSpacing.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("lblLineSpacing.ImeMode")));
			this.lblLineSpacing.Location = ((System.Drawing.Point)(Res__Rm().GetObject("lblLineSpacing.Location")));
			this.lblLineSpacing.Name = "lblLineSpacing";
			this.lblLineSpacing.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("lblLineSpacing.RightToLeft")));
			this.lblLineSpacing.Size = ((System.Drawing.Size)(Res__Rm().GetObject("lblLineSpacing.Size")));
			this.lblLineSpacing.TabIndex = ((int)(Res__Rm().GetObject("lblLineSpacing.TabIndex")));
			this.lblLineSpacing.Text = Res__Rm().GetString("lblLineSpacing.Text");
			this.lblLineSpacing.TextAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("lblLineSpacing.TextAlign")));
			this.lblLineSpacing.Visible = ((bool)(Res__Rm().GetObject("lblLineSpacing.Visible")));
			// 
			// cboxSpacingType
			// 
			this.cboxSpacingType.AccessibleDescription = ((string)(Res__Rm().GetObject("cboxSpacingType.AccessibleDescription")));
			this.cboxSpacingType.AccessibleName = ((string)(Res__Rm().GetObject("cboxSpacingType.AccessibleName")));
			this.cboxSpacingType.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("cboxSpacingType.Anchor")));
			this.cboxSpacingType.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("cboxSpacingType.BackgroundImage")));
			this.cboxSpacingType.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("cboxSpacingType.Dock")));
			this.cboxSpacingType.Enabled = ((bool)(Res__Rm().GetObject("cboxSpacingType.Enabled")));
			this.cboxSpacingType.Font = ((System.Drawing.Font)(Res__Rm().GetObject("cboxSpacingType.Font")));
			this.cboxSpacingType.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("cboxSpacingType.ImeMode")));
			this.cboxSpacingType.IntegralHeight = ((bool)(Res__Rm().GetObject("cboxSpacingType.IntegralHeight")));
			this.cboxSpacingType.ItemHeight = ((int)(Res__Rm().GetObject("cboxSpacingType.ItemHeight")));
			this.cboxSpacingType.Items.AddRange(new object[] {
																 Res__Rm().GetString("cboxSpacingType.Items"),
																 Res__Rm().GetString("cboxSpacingType.Items1"),
																 Res__Rm().GetString("cboxSpacingType.Items2")});
			this.cboxSpacingType.Location = ((System.Drawing.Point)(Res__Rm().GetObject("cboxSpacingType.Location")));
			this.cboxSpacingType.MaxDropDownItems = ((int)(Res__Rm().GetObject("cboxSpacingType.MaxDropDownItems")));
			this.cboxSpacingType.MaxLength = ((int)(Res__Rm().GetObject("cboxSpacingType.MaxLength")));
			this.cboxSpacingType.Name = "cboxSpacingType";
			this.cboxSpacingType.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("cboxSpacingType.RightToLeft")));
			this.cboxSpacingType.Size = ((System.Drawing.Size)(Res__Rm().GetObject("cboxSpacingType.Size")));
			this.cboxSpacingType.TabIndex = ((int)(Res__Rm().GetObject("cboxSpacingType.TabIndex")));
			this.cboxSpacingType.Text = Res__Rm().GetString("cboxSpacingType.Text");
			this.cboxSpacingType.Visible = ((bool)(Res__Rm().GetObject("cboxSpacingType.Visible")));
			this.cboxSpacingType.SelectedIndexChanged += new System.EventHandler(this.cboxSpacingType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(Res__Rm().GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(Res__Rm().GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(Res__Rm().GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(Res__Rm().GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(Res__Rm().GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(Res__Rm().GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(Res__Rm().GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(Res__Rm().GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(Res__Rm().GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(Res__Rm().GetObject("label1.TabIndex")));
			this.label1.Text = Res__Rm().GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(Res__Rm().GetObject("label1.Visible")));
			// 
			// tbMajorSpacing
			// 
			this.tbMajorSpacing.AccessibleDescription = ((string)(Res__Rm().GetObject("tbMajorSpacing.AccessibleDescription")));
			this.tbMajorSpacing.AccessibleName = ((string)(Res__Rm().GetObject("tbMajorSpacing.AccessibleName")));
			this.tbMajorSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("tbMajorSpacing.Anchor")));
			this.tbMajorSpacing.AutoSize = ((bool)(Res__Rm().GetObject("tbMajorSpacing.AutoSize")));
			this.tbMajorSpacing.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("tbMajorSpacing.BackgroundImage")));
			this.tbMajorSpacing.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("tbMajorSpacing.Dock")));
			this.tbMajorSpacing.Enabled = ((bool)(Res__Rm().GetObject("tbMajorSpacing.Enabled")));
			this.tbMajorSpacing.Font = ((System.Drawing.Font)(Res__Rm().GetObject("tbMajorSpacing.Font")));
			this.tbMajorSpacing.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("tbMajorSpacing.ImeMode")));
			this.tbMajorSpacing.Location = ((System.Drawing.Point)(Res__Rm().GetObject("tbMajorSpacing.Location")));
			this.tbMajorSpacing.MaxLength = ((int)(Res__Rm().GetObject("tbMajorSpacing.MaxLength")));
			this.tbMajorSpacing.Multiline = ((bool)(Res__Rm().GetObject("tbMajorSpacing.Multiline")));
			this.tbMajorSpacing.Name = "tbMajorSpacing";
			this.tbMajorSpacing.PasswordChar = ((char)(Res__Rm().GetObject("tbMajorSpacing.PasswordChar")));
			this.tbMajorSpacing.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("tbMajorSpacing.RightToLeft")));
			this.tbMajorSpacing.ScrollBars = ((System.Windows.Forms.ScrollBars)(Res__Rm().GetObject("tbMajorSpacing.ScrollBars")));
			this.tbMajorSpacing.Size = ((System.Drawing.Size)(Res__Rm().GetObject("tbMajorSpacing.Size")));
			this.tbMajorSpacing.TabIndex = ((int)(Res__Rm().GetObject("tbMajorSpacing.TabIndex")));
			this.tbMajorSpacing.Text = Res__Rm().GetString("tbMajorSpacing.Text");
			this.tbMajorSpacing.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(Res__Rm().GetObject("tbMajorSpacing.TextAlign")));
			this.tbMajorSpacing.Visible = ((bool)(Res__Rm().GetObject("tbMajorSpacing.Visible")));
			this.tbMajorSpacing.WordWrap = ((bool)(Res__Rm().GetObject("tbMajorSpacing.WordWrap")));
			// 
			// radioAuto
			// 
			this.radioAuto.AccessibleDescription = ((string)(Res__Rm().GetObject("radioAuto.AccessibleDescription")));
			this.radioAuto.AccessibleName = ((string)(Res__Rm().GetObject("radioAuto.AccessibleName")));
			this.radioAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("radioAuto.Anchor")));
			this.radioAuto.Appearance = ((System.Windows.Forms.Appearance)(Res__Rm().GetObject("radioAuto.Appearance")));
			this.radioAuto.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("radioAuto.BackgroundImage")));
			this.radioAuto.CheckAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("radioAuto.CheckAlign")));
			this.radioAuto.Checked = true;
			this.radioAuto.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("radioAuto.Dock")));
			this.radioAuto.Enabled = ((bool)(Res__Rm().GetObject("radioAuto.Enabled")));
			this.radioAuto.FlatStyle = ((System.Windows.Forms.FlatStyle)(Res__Rm().GetObject("radioAuto.FlatStyle")));
			this.radioAuto.Font = ((System.Drawing.Font)(Res__Rm().GetObject("radioAuto.Font")));
			this.radioAuto.Image = ((System.Drawing.Image)(Res__Rm().GetObject("radioAuto.Image")));
			this.radioAuto.ImageAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("radioAuto.ImageAlign")));
			this.radioAuto.ImageIndex = ((int)(Res__Rm().GetObject("radioAuto.ImageIndex")));
			this.radioAuto.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("radioAuto.ImeMode")));
			this.radioAuto.Location = ((System.Drawing.Point)(Res__Rm().GetObject("radioAuto.Location")));
			this.radioAuto.Name = "radioAuto";
			this.radioAuto.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("radioAuto.RightToLeft")));
			this.radioAuto.Size = ((System.Drawing.Size)(Res__Rm().GetObject("radioAuto.Size")));
			this.radioAuto.TabIndex = ((int)(Res__Rm().GetObject("radioAuto.TabIndex")));
			this.radioAuto.TabStop = true;
			this.radioAuto.Text = Res__Rm().GetString("radioAuto.Text");
			this.radioAuto.TextAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("radioAuto.TextAlign")));
			this.radioAuto.Visible = ((bool)(Res__Rm().GetObject("radioAuto.Visible")));
			this.radioAuto.CheckedChanged += new System.EventHandler(this.radioAuto_CheckedChanged);
			// 
			// radioCustom
			// 
			this.radioCustom.AccessibleDescription = ((string)(Res__Rm().GetObject("radioCustom.AccessibleDescription")));
			this.radioCustom.AccessibleName = ((string)(Res__Rm().GetObject("radioCustom.AccessibleName")));
			this.radioCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("radioCustom.Anchor")));
			this.radioCustom.Appearance = ((System.Windows.Forms.Appearance)(Res__Rm().GetObject("radioCustom.Appearance")));
			this.radioCustom.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("radioCustom.BackgroundImage")));
			this.radioCustom.CheckAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("radioCustom.CheckAlign")));
			this.radioCustom.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("radioCustom.Dock")));
			this.radioCustom.Enabled = ((bool)(Res__Rm().GetObject("radioCustom.Enabled")));
			this.radioCustom.FlatStyle = ((System.Windows.Forms.FlatStyle)(Res__Rm().GetObject("radioCustom.FlatStyle")));
			this.radioCustom.Font = ((System.Drawing.Font)(Res__Rm().GetObject("radioCustom.Font")));
			this.radioCustom.Image = ((System.Drawing.Image)(Res__Rm().GetObject("radioCustom.Image")));
			this.radioCustom.ImageAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("radioCustom.ImageAlign")));
			this.radioCustom.ImageIndex = ((int)(Res__Rm().GetObject("radioCustom.ImageIndex")));
			this.radioCustom.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("radioCustom.ImeMode")));
			this.radioCustom.Location = ((System.Drawing.Point)(Res__Rm().GetObject("radioCustom.Location")));
			this.radioCustom.Name = "radioCustom";
			this.radioCustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("radioCustom.RightToLeft")));
			this.radioCustom.Size = ((System.Drawing.Size)(Res__Rm().GetObject("radioCustom.Size")));
			this.radioCustom.TabIndex = ((int)(Res__Rm().GetObject("radioCustom.TabIndex")));
			this.radioCustom.Text = Res__Rm().GetString("radioCustom.Text");
			this.radioCustom.TextAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("radioCustom.TextAlign")));
			this.radioCustom.Visible = ((bool)(Res__Rm().GetObject("radioCustom.Visible")));
			// 
			// lblSpacingType
			// 
			this.lblSpacingType.AccessibleDescription = ((string)(Res__Rm().GetObject("lblSpacingType.AccessibleDescription")));
			this.lblSpacingType.AccessibleName = ((string)(Res__Rm().GetObject("lblSpacingType.AccessibleName")));
			this.lblSpacingType.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("lblSpacingType.Anchor")));
			this.lblSpacingType.AutoSize = ((bool)(Res__Rm().GetObject("lblSpacingType.AutoSize")));
			this.lblSpacingType.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("lblSpacingType.Dock")));
			this.lblSpacingType.Enabled = ((bool)(Res__Rm().GetObject("lblSpacingType.Enabled")));
			this.lblSpacingType.Font = ((System.Drawing.Font)(Res__Rm().GetObject("lblSpacingType.Font")));
			this.lblSpacingType.Image = ((System.Drawing.Image)(Res__Rm().GetObject("lblSpacingType.Image")));
			this.lblSpacingType.ImageAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("lblSpacingType.ImageAlign")));
			this.lblSpacingType.ImageIndex = ((int)(Res__Rm().GetObject("lblSpacingType.ImageIndex")));
			this.lblSpacingType.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("lblSpacingType.ImeMode")));
			this.lblSpacingType.Location = ((System.Drawing.Point)(Res__Rm().GetObject("lblSpacingType.Location")));
			this.lblSpacingType.Name = "lblSpacingType";
			this.lblSpacingType.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("lblSpacingType.RightToLeft")));
			this.lblSpacingType.Size = ((System.Drawing.Size)(Res__Rm().GetObject("lblSpacingType.Size")));
			this.lblSpacingType.TabIndex = ((int)(Res__Rm().GetObject("lblSpacingType.TabIndex")));
			this.lblSpacingType.Text = Res__Rm().GetString("lblSpacingType.Text");
			this.lblSpacingType.TextAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("lblSpacingType.TextAlign")));
			this.lblSpacingType.Visible = ((bool)(Res__Rm().GetObject("lblSpacingType.Visible")));
			// 
			// btnSpacingApply
			// 
			this.btnSpacingApply.AccessibleDescription = ((string)(Res__Rm().GetObject("btnSpacingApply.AccessibleDescription")));
			this.btnSpacingApply.AccessibleName = ((string)(Res__Rm().GetObject("btnSpacingApply.AccessibleName")));
			this.btnSpacingApply.Anchor = ((System.Windows.Forms.AnchorStyles)(Res__Rm().GetObject("btnSpacingApply.Anchor")));
			this.btnSpacingApply.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("btnSpacingApply.BackgroundImage")));
			this.btnSpacingApply.Dock = ((System.Windows.Forms.DockStyle)(Res__Rm().GetObject("btnSpacingApply.Dock")));
			this.btnSpacingApply.Enabled = ((bool)(Res__Rm().GetObject("btnSpacingApply.Enabled")));
			this.btnSpacingApply.FlatStyle = ((System.Windows.Forms.FlatStyle)(Res__Rm().GetObject("btnSpacingApply.FlatStyle")));
			this.btnSpacingApply.Font = ((System.Drawing.Font)(Res__Rm().GetObject("btnSpacingApply.Font")));
			this.btnSpacingApply.Image = ((System.Drawing.Image)(Res__Rm().GetObject("btnSpacingApply.Image")));
			this.btnSpacingApply.ImageAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("btnSpacingApply.ImageAlign")));
			this.btnSpacingApply.ImageIndex = ((int)(Res__Rm().GetObject("btnSpacingApply.ImageIndex")));
			this.btnSpacingApply.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("btnSpacingApply.ImeMode")));
			this.btnSpacingApply.Location = ((System.Drawing.Point)(Res__Rm().GetObject("btnSpacingApply.Location")));
			this.btnSpacingApply.Name = "btnSpacingApply";
			this.btnSpacingApply.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("btnSpacingApply.RightToLeft")));
			this.btnSpacingApply.Size = ((System.Drawing.Size)(Res__Rm().GetObject("btnSpacingApply.Size")));
			this.btnSpacingApply.TabIndex = ((int)(Res__Rm().GetObject("btnSpacingApply.TabIndex")));
			this.btnSpacingApply.Text = Res__Rm().GetString("btnSpacingApply.Text");
			this.btnSpacingApply.TextAlign = ((System.Drawing.ContentAlignment)(Res__Rm().GetObject("btnSpacingApply.TextAlign")));
			this.btnSpacingApply.Visible = ((bool)(Res__Rm().GetObject("btnSpacingApply.Visible")));
			this.btnSpacingApply.Click += new System.EventHandler(this.btnSpacingApply_Click);
			// 
			// GridLayerLineSpacingControl
			// 
			this.AccessibleDescription = ((string)(Res__Rm().GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(Res__Rm().GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(Res__Rm().GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(Res__Rm().GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(Res__Rm().GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(Res__Rm().GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.btnSpacingApply);
			this.Controls.Add(this.lblSpacingType);
			this.Controls.Add(this.radioCustom);
			this.Controls.Add(this.radioAuto);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbMajorSpacing);
			this.Controls.Add(this.cboxSpacingType);
			this.Controls.Add(this.lblLineSpacing);
			this.Controls.Add(this.tbMinorSpacing);
			this.Enabled = ((bool)(Res__Rm().GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(Res__Rm().GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(Res__Rm().GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(Res__Rm().GetObject("$this.Location")));
			this.Name = "GridLayerLineSpacingControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(Res__Rm().GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(Res__Rm().GetObject("$this.Size")));
			this.MouseEnter += new System.EventHandler(this.GridLayerLineSpacingControl_MouseEnter);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Item 0 maps to degrees, item 1 to feet, and any other index to meters.
		/// </summary>
		private void cboxSpacingType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			// This matches the item position. The major and minor lines always get the same unit, and
			// UpdateSpacing then shows the layer's values in that unit.
			if (cboxSpacingType.SelectedIndex == 0) 
			{
				_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
				_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
				m_spacingUnit = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
			}

			else if (cboxSpacingType.SelectedIndex == 1)
			{
				_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
				_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
				m_spacingUnit = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
			}
	
			else 
			{
				_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
				_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
				m_spacingUnit = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
			}

			UpdateSpacing();
		}

		/// <summary>
		/// The checks run in order, and each one runs only if the earlier ones passed, so at most
		/// one validation message appears. It returns true when validation fails. An extent warning
		/// leaves that layer value unchanged but does not set the returned flag.
		/// </summary>
		private bool ApplySpacing()
		{
			bool hasError = false;
			double majorVal = 0;
			double minorVal = 0;

			if (this.tbMajorSpacing.Text.Length <= 0)
			{
				MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MajorSpacingMissingValueError"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Refills the empty box with the layer's current value so it is not left blank.
				this.tbMajorSpacing.Text = this._graticuleLayer.MajorGridLineSpacingValue.ToString();
				hasError = true;
			}

			// The minor box is required only when the layer draws minor lines.
			if (!hasError && this._graticuleLayer.DrawMinorLines && this.tbMinorSpacing.Text.Length <= 0)
			{
				MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MinorSpacingMissingValueError"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.tbMinorSpacing.Text = this._graticuleLayer.MinorGridLineSpacingValue.ToString();
				hasError = true;
			}

			if (!hasError)
			{
				try
				{
					// Parses with the current culture, the same culture UpdateSpacing uses to
					// format. Any parse exception is caught and shown as invalid input.
					majorVal = double.Parse(this.tbMajorSpacing.Text);
				}
				catch
				{
					hasError = true;
					MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MajorSpacingInvalidInputError1"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				// Rejects zero and negative values; for example, "0" or "-5" produces the second
				// error message.
				if (!hasError && majorVal <= 0)
				{
					hasError = true;
                    MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MajorSpacingInvalidInputError2"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			if (!hasError)
			{
				try
				{
					minorVal = double.Parse(this.tbMinorSpacing.Text);
				}
				catch
				{
					hasError = true;
                    MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MinorSpacingInvalidInputError1"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				if (!hasError && minorVal <= 0)
				{
					hasError = true;
                    MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MinorSpacingInvalidInputError2"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// With minor lines on, a major value of 5 and a minor value of 10 is rejected and the
			// major box is restored. Equal values are accepted.
			if (!hasError && this._graticuleLayer.DrawMinorLines && majorVal < minorVal)
			{
				// can't set the major spacing to a value less than the minor spacing.
				hasError = true;
                MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MajorSpacingLessThanMinorError"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.tbMajorSpacing.Text = this._graticuleLayer.MajorGridLineSpacingValue.ToString();
			}
			
			if (!hasError)
			{
				GridExtents extents = _graticuleLayer.GridExtent;
				double groundLon = extents.east - extents.west;
				double groundLat = extents.north - extents.south;
				
				// The value is passed through SpacingValueForSpacingUnit for the degrees type and
				// compared with the extent's east−west span first, then its north−south span. For
				// example, with west -10, east 10, south 0 and north 5, a result of 8 passes the
				// longitude check (8 ≤ 20) but fails the latitude check (8 > 5), so only a warning
				// is shown.
				double theDegreeVal = _graticuleLayer.SpacingValueForSpacingUnit(_graticuleLayer.GridExtent, TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES, majorVal);
				if (theDegreeVal > groundLon)
                    MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MajorSpacingExceedsLongitude"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else if (theDegreeVal > groundLat)
                    MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MajorSpacingExceedsLatitude"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
					_graticuleLayer.MajorGridLineSpacingValue = majorVal;

				// The minor value is checked and stored on its own, so the major value can be
				// saved even when the minor one is rejected.
				if (_graticuleLayer.DrawMinorLines) 
				{
					theDegreeVal = _graticuleLayer.SpacingValueForSpacingUnit(_graticuleLayer.GridExtent, TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES, minorVal);
					if (theDegreeVal > groundLon)
                        MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MinorSpacingExceedsLongitude"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else if (theDegreeVal > groundLat)
                        MessageBox.Show(GetResources().GetString("LayerControl.GraticuleLayer.MinorSpacingExceedsLatitude"), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
					else
						_graticuleLayer.MinorGridLineSpacingValue = minorVal;
				}
			}

			return hasError;
		}

		/// <summary>
		/// Runs both when radioAuto becomes checked and when it becomes unchecked, so it also
		/// handles selecting radioCustom. Switching to custom does not refresh the text boxes.
		/// </summary>
		private void radioAuto_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioAuto.Checked)
			{
				_graticuleLayer.AutomaticSpacing = true;
				UpdateViewSettings(true);
			}
			else
			{
				_graticuleLayer.AutomaticSpacing = false;

				if (cboxSpacingType.SelectedIndex == 0) 
				{
					_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
					_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
					m_spacingUnit = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_DEGREES;
				}

				else if (cboxSpacingType.SelectedIndex == 1)
				{
					_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
					_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
					m_spacingUnit = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_FEET;
				}
	
				else 
				{
					_graticuleLayer.MajorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
					_graticuleLayer.MinorGridLineSpacingType = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
					m_spacingUnit = TeltaTro.Mapping.GraticuleLayer.LINE_SPACING_TYPE_METERS;
				}
				UpdateViewSettings(false);
			}
		}

		/// <summary>
		/// Unit and value editing, and Apply, are enabled only in custom mode.
		/// </summary>
		private void UpdateViewSettings(bool autoSpacing)
		{
			tbMinorSpacing.Enabled = !autoSpacing;
			tbMajorSpacing.Enabled = !autoSpacing;
			cboxSpacingType.Enabled = !autoSpacing;
			btnSpacingApply.Enabled = !autoSpacing;
		}

		private void btnSpacingApply_Click(object sender, System.EventArgs e)
		{
			ApplySpacing();
		}

		private void UpdateSpacing()
		{
			// Decimal places depend on size: 3 below 2, 2 from 2 up to 10, 1 from 10 up to 100,
			// and 0 from 100 up. For example, 12.3456 shows as "12.3" and 0.123456 shows as
			// "0.123".
			double val = _graticuleLayer.SpacingValueForSpacingUnit(_graticuleLayer.GridExtent, m_spacingUnit, _graticuleLayer.MinorGridLineSpacingValue);
			int idec = 0;
			if (val < 100 && val >= 10) idec = 1;
			else if (val < 10 && val >= 2) idec = 2;
			else if (val < 2) idec = 3;
			tbMinorSpacing.Text = Math.Round(val, idec).ToString();

			val = _graticuleLayer.SpacingValueForSpacingUnit(_graticuleLayer.GridExtent, m_spacingUnit, _graticuleLayer.MajorGridLineSpacingValue);
			idec = 0;
			if (val < 100 && val >= 10) idec = 1;
			else if (val < 10 && val >= 2) idec = 2;	
			else if (val < 2) idec = 3;
			tbMajorSpacing.Text = Math.Round(val, idec).ToString();
		}

		private void GridLayerLineSpacingControl_MouseEnter(object sender, System.EventArgs e)
		{
			// In automatic mode the layer's spacing values are refreshed into the boxes on the
			// first mouse entry after Setup, and only then.
			if (_graticuleLayer.AutomaticSpacing && notUpdated)
			{
				UpdateSpacing();
				notUpdated = false;
			}
		}
	}
}
