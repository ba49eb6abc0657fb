/*
 * A property page that edits four map tool settings: info tips, snapping, snap tolerance and
 * dynamic selection. Setup finds the two tool property objects, loads the controls from them, and
 * turns those controls off when either object is missing. Each event handler either writes the new
 * value straight to the property objects or, when the page works on a cloned map, keeps it in a
 * pending field and sets its dirty flag. ProcessPendingChanges later copies the dirty values
 * across. The handlers do nothing until Setup has found both property objects.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Controls
{
/// <summary>
/// The UserControl used to configure tool properties (i.e. the map and selection tool properties).
/// </summary>
public class MapToolOptionsControl : PropertiesUserControl
{
	private System.ComponentModel.Container	components = null;
	/// <summary>
	/// Setup sets this to false while it fills the controls. Setting Checked or Value raises the
	/// change events, and without this guard those loaded values would be written back as if the
	/// user had edited them.
	/// </summary>
	private bool bApplyChanges = true;

	#region local variables
	private TeltaTro.Tools.IMapToolProperties _mapProps = null;
	private TeltaTro.Tools.ISelectMapToolProperties _selProps = null;
	/// <summary>
	/// This is true when OriginalMap differs from Map. In that case the handlers hold edits in the
	/// pending fields below instead of applying them at once.
	/// </summary>
	private bool	_bPostponeChanges = false;
	private bool	_pendingSnap		= false;
	private bool	_snapIsDirty		= false;
	private bool	_pendingDynamic		= false;
	private bool	_dynamicIsDirty		= false;
	private bool	_pendingInfo		= false;
	private bool	_infoIsDirty		= false;
	/// <summary>
	/// Each pending value is read only while its dirty flag is set, so this starting value of 5 has
	/// no effect on its own.
	/// </summary>
	private short	_pendingTolerance	= 5;
	private bool	_toleranceIsDirty	= false;
	#endregion 

	private System.Windows.Forms.CheckBox checkBoxSnap;
	private System.Windows.Forms.Label labelTolerance;
	private System.Windows.Forms.Label labelPixels;
	private System.Windows.Forms.CheckBox checkBoxDynamic;
	private System.Windows.Forms.CheckBox checkBoxInfoTips;
	private NumericComboBox comboBoxTolerance;

	/// <summary>
	/// Construct new instance of control.
	/// </summary>
	public MapToolOptionsControl()
	{
		InitializeComponent();
		Category = PropertiesCategory.Tools;
		// These preset choices cover the 0 to 50 range given to MinimumValue and MaximumValue in
		// InitializeComponent.
		comboBoxTolerance.Items.Add("0");
		comboBoxTolerance.Items.Add("5");
		comboBoxTolerance.Items.Add("10");
		comboBoxTolerance.Items.Add("20");
		comboBoxTolerance.Items.Add("50");
	}

	/// <summary>
	/// Clean up the resources used by the control.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
				components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region PropertiesUserControl members

		/// <summary>
		/// Initialize the control with the given properties.
		/// </summary>
		/// <param name="obj">
		/// The Map whose properties need to be tracked (if there are multiple viewers, this one is the first one).
		/// </param>
		public override void Setup(object	obj)
		{
			// see if we are postponing things...
			// if yes, that means the tool options are setup to work on clones...
			if ((OriginalMap != null) && (OriginalMap != Map))
				_bPostponeChanges = true;
			else
				_bPostponeChanges = false;

			// (tools) setting in environment...
			if ((Tools != null) && (Tools.MapToolProperties != null) && (Tools.SelectMapToolProperties != null))
			{
				// The Tools environment is used first, but only when it supplies both property
				// objects.
				_mapProps = Tools.MapToolProperties;
				_selProps = Tools.SelectMapToolProperties;
			}
			else			
			{
				// find it in map...
				Map curMap = null;
				// When changes are postponed, the properties are read from the original map rather
				// than from the clone.
				if ((OriginalMap != null) && (OriginalMap != Map))
					curMap = OriginalMap;
				else
					curMap = Map;

				// The "as" casts give null when a key is absent or holds another type, and that
				// leads to the disabled branch below.
				_selProps = ((Hashtable)curMap.CustomProperties) ["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as TeltaTro.Tools.ISelectMapToolProperties;
				_mapProps = ((Hashtable)curMap.CustomProperties) ["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as TeltaTro.Tools.IMapToolProperties;
			}

			if ((_mapProps != null) && (_selProps != null))
			{
				bApplyChanges = false;
				checkBoxInfoTips.Enabled = checkBoxSnap.Enabled = comboBoxTolerance.Enabled = checkBoxDynamic.Enabled = true;

				// A dirty pending value takes priority over the stored one, so running Setup again
				// during the same dialog still shows edits that have not been applied.
				if (_bPostponeChanges && _infoIsDirty)
					checkBoxInfoTips.Checked = _pendingInfo;
				else
					checkBoxInfoTips.Checked = _mapProps.InfoTipsEnabled;

				if (_bPostponeChanges && _snapIsDirty)
					checkBoxSnap.Checked = _pendingSnap;
				else
					checkBoxSnap.Checked = _mapProps.SnapEnabled;

				if (_bPostponeChanges && _toleranceIsDirty)
					comboBoxTolerance.Value = _pendingTolerance;
				else
					comboBoxTolerance.Value = _mapProps.SnapTolerance;

				// The tolerance combo and its labels are enabled only while snapping is checked.
				comboBoxTolerance.Enabled = labelTolerance.Enabled = labelPixels.Enabled = checkBoxSnap.Checked;

				if (_bPostponeChanges && _dynamicIsDirty)
					checkBoxDynamic.Checked = _pendingDynamic;
				else
					checkBoxDynamic.Checked = _selProps.DynamicSelectionEnabled;

				bApplyChanges = true;
			}
			else
			{
				// Setting both references to null turns every change handler into a no-op.
				checkBoxInfoTips.Enabled = checkBoxSnap.Enabled = comboBoxTolerance.Enabled = checkBoxDynamic.Enabled = false;
				_mapProps = null;
				_selProps = null;
			}

		}

		/// <summary>
		/// Apply/Cancel pending changes.
		/// </summary>
		/// <param name="bApply">
		/// flag: true if changes need to be applied, false if they must be ignored
		/// </param>
		/// <param name="bDialogIsDismissed">
		/// flag: true if the properties dialog is dismissed, false otherwise
		/// </param>
		public override void ProcessPendingChanges(bool bApply, bool bDialogIsDismissed)
		{
			// Only values marked dirty are written. For example, if only snap was toggled, the
			// tolerance stays untouched.
			if (bApply)
			{
				if (_dynamicIsDirty)
					_selProps.DynamicSelectionEnabled = _pendingDynamic;

				if (_infoIsDirty)
					_mapProps.InfoTipsEnabled = _pendingInfo;

				if (_snapIsDirty)
					_mapProps.SnapEnabled = _pendingSnap;

				if (_toleranceIsDirty)
					_mapProps.SnapTolerance = _pendingTolerance;
			}

			// When the dialog stays open, the dirty flags are kept. A later apply then writes the
			// same values again, and Setup keeps showing them.
			if (bDialogIsDismissed)
			{
				_dynamicIsDirty  = false;
				_infoIsDirty     = false;
				_snapIsDirty     = false;
				_toleranceIsDirty    = false;
			}
		}

	#endregion

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapToolOptionsControl));
		this.checkBoxInfoTips = new System.Windows.Forms.CheckBox();
		this.checkBoxSnap = new System.Windows.Forms.CheckBox();
		this.labelTolerance = new System.Windows.Forms.Label();
		this.labelPixels = new System.Windows.Forms.Label();
		this.checkBoxDynamic = new System.Windows.Forms.CheckBox();
		this.comboBoxTolerance = new TeltaTro.Windows.Controls.NumericComboBox();
		this.SuspendLayout();
		// 
		// checkBoxInfoTips
		// 
		this.checkBoxInfoTips.AccessibleDescription = resources.GetString("checkBoxInfoTips.AccessibleDescription");
		this.checkBoxInfoTips.AccessibleName = resources.GetString("checkBoxInfoTips.AccessibleName");
		this.checkBoxInfoTips.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxInfoTips.Anchor")));
		this.checkBoxInfoTips.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxInfoTips.Appearance")));
		this.checkBoxInfoTips.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxInfoTips.BackgroundImage")));
		this.checkBoxInfoTips.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInfoTips.CheckAlign")));
		this.checkBoxInfoTips.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxInfoTips.Dock")));
		this.checkBoxInfoTips.Enabled = ((bool)(resources.GetObject("checkBoxInfoTips.Enabled")));
		this.checkBoxInfoTips.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxInfoTips.FlatStyle")));
		this.checkBoxInfoTips.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxInfoTips.Font")));
		this.checkBoxInfoTips.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxInfoTips.Image")));
		this.checkBoxInfoTips.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInfoTips.ImageAlign")));
		this.checkBoxInfoTips.ImageIndex = ((int)(resources.GetObject("checkBoxInfoTips.ImageIndex")));
		this.checkBoxInfoTips.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxInfoTips.ImeMode")));
		this.checkBoxInfoTips.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxInfoTips.Location")));
		this.checkBoxInfoTips.Name = "checkBoxInfoTips";
		this.checkBoxInfoTips.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxInfoTips.RightToLeft")));
		this.checkBoxInfoTips.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxInfoTips.Size")));
		this.checkBoxInfoTips.TabIndex = ((int)(resources.GetObject("checkBoxInfoTips.TabIndex")));
		this.checkBoxInfoTips.Text = resources.GetString("checkBoxInfoTips.Text");
		this.checkBoxInfoTips.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInfoTips.TextAlign")));
		this.checkBoxInfoTips.Visible = ((bool)(resources.GetObject("checkBoxInfoTips.Visible")));
		this.checkBoxInfoTips.CheckedChanged += new System.EventHandler(this.checkBoxInfoTips_CheckedChanged);
		// 
		// checkBoxSnap
		// 
		this.checkBoxSnap.AccessibleDescription = resources.GetString("checkBoxSnap.AccessibleDescription");
		this.checkBoxSnap.AccessibleName = resources.GetString("checkBoxSnap.AccessibleName");
		this.checkBoxSnap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSnap.Anchor")));
		this.checkBoxSnap.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSnap.Appearance")));
		this.checkBoxSnap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSnap.BackgroundImage")));
		this.checkBoxSnap.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSnap.CheckAlign")));
		this.checkBoxSnap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSnap.Dock")));
		this.checkBoxSnap.Enabled = ((bool)(resources.GetObject("checkBoxSnap.Enabled")));
		this.checkBoxSnap.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSnap.FlatStyle")));
		this.checkBoxSnap.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSnap.Font")));
		this.checkBoxSnap.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSnap.Image")));
		this.checkBoxSnap.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSnap.ImageAlign")));
		this.checkBoxSnap.ImageIndex = ((int)(resources.GetObject("checkBoxSnap.ImageIndex")));
		this.checkBoxSnap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSnap.ImeMode")));
		this.checkBoxSnap.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSnap.Location")));
		this.checkBoxSnap.Name = "checkBoxSnap";
		this.checkBoxSnap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSnap.RightToLeft")));
		this.checkBoxSnap.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSnap.Size")));
		this.checkBoxSnap.TabIndex = ((int)(resources.GetObject("checkBoxSnap.TabIndex")));
		this.checkBoxSnap.Text = resources.GetString("checkBoxSnap.Text");
		this.checkBoxSnap.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSnap.TextAlign")));
		this.checkBoxSnap.Visible = ((bool)(resources.GetObject("checkBoxSnap.Visible")));
		this.checkBoxSnap.CheckedChanged += new System.EventHandler(this.checkBoxSnap_CheckedChanged);
		// 
		// labelTolerance
		// 
		this.labelTolerance.AccessibleDescription = resources.GetString("labelTolerance.AccessibleDescription");
		this.labelTolerance.AccessibleName = resources.GetString("labelTolerance.AccessibleName");
		this.labelTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTolerance.Anchor")));
		this.labelTolerance.AutoSize = ((bool)(resources.GetObject("labelTolerance.AutoSize")));
		this.labelTolerance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTolerance.Dock")));
		this.labelTolerance.Enabled = ((bool)(resources.GetObject("labelTolerance.Enabled")));
		this.labelTolerance.Font = ((System.Drawing.Font)(resources.GetObject("labelTolerance.Font")));
		this.labelTolerance.Image = ((System.Drawing.Image)(resources.GetObject("labelTolerance.Image")));
		this.labelTolerance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTolerance.ImageAlign")));
		this.labelTolerance.ImageIndex = ((int)(resources.GetObject("labelTolerance.ImageIndex")));
		this.labelTolerance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTolerance.ImeMode")));
		this.labelTolerance.Location = ((System.Drawing.Point)(resources.GetObject("labelTolerance.Location")));
		this.labelTolerance.Name = "labelTolerance";
		this.labelTolerance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTolerance.RightToLeft")));
		this.labelTolerance.Size = ((System.Drawing.Size)(resources.GetObject("labelTolerance.Size")));
		this.labelTolerance.TabIndex = ((int)(resources.GetObject("labelTolerance.TabIndex")));
		this.labelTolerance.Text = resources.GetString("labelTolerance.Text");
		this.labelTolerance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTolerance.TextAlign")));
		this.labelTolerance.Visible = ((bool)(resources.GetObject("labelTolerance.Visible")));
		// 
		// labelPixels
		// 
		this.labelPixels.AccessibleDescription = resources.GetString("labelPixels.AccessibleDescription");
		this.labelPixels.AccessibleName = resources.GetString("labelPixels.AccessibleName");
		this.labelPixels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPixels.Anchor")));
		this.labelPixels.AutoSize = ((bool)(resources.GetObject("labelPixels.AutoSize")));
		this.labelPixels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPixels.Dock")));
		this.labelPixels.Enabled = ((bool)(resources.GetObject("labelPixels.Enabled")));
		this.labelPixels.Font = ((System.Drawing.Font)(resources.GetObject("labelPixels.Font")));
		this.labelPixels.Image = ((System.Drawing.Image)(resources.GetObject("labelPixels.Image")));
		this.labelPixels.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPixels.ImageAlign")));
		this.labelPixels.ImageIndex = ((int)(resources.GetObject("labelPixels.ImageIndex")));
		this.labelPixels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPixels.ImeMode")));
		this.labelPixels.Location = ((System.Drawing.Point)(resources.GetObject("labelPixels.Location")));
		this.labelPixels.Name = "labelPixels";
		this.labelPixels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPixels.RightToLeft")));
		this.labelPixels.Size = ((System.Drawing.Size)(resources.GetObject("labelPixels.Size")));
		this.labelPixels.TabIndex = ((int)(resources.GetObject("labelPixels.TabIndex")));
		this.labelPixels.Text = resources.GetString("labelPixels.Text");
		this.labelPixels.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPixels.TextAlign")));
		this.labelPixels.Visible = ((bool)(resources.GetObject("labelPixels.Visible")));
		// 
		// checkBoxDynamic
		// 
		this.checkBoxDynamic.AccessibleDescription = resources.GetString("checkBoxDynamic.AccessibleDescription");
		this.checkBoxDynamic.AccessibleName = resources.GetString("checkBoxDynamic.AccessibleName");
		this.checkBoxDynamic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDynamic.Anchor")));
		this.checkBoxDynamic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDynamic.Appearance")));
		this.checkBoxDynamic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDynamic.BackgroundImage")));
		this.checkBoxDynamic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDynamic.CheckAlign")));
		this.checkBoxDynamic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDynamic.Dock")));
		this.checkBoxDynamic.Enabled = ((bool)(resources.GetObject("checkBoxDynamic.Enabled")));
		this.checkBoxDynamic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDynamic.FlatStyle")));
		this.checkBoxDynamic.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDynamic.Font")));
		this.checkBoxDynamic.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDynamic.Image")));
		this.checkBoxDynamic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDynamic.ImageAlign")));
		this.checkBoxDynamic.ImageIndex = ((int)(resources.GetObject("checkBoxDynamic.ImageIndex")));
		this.checkBoxDynamic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDynamic.ImeMode")));
		this.checkBoxDynamic.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDynamic.Location")));
		this.checkBoxDynamic.Name = "checkBoxDynamic";
		this.checkBoxDynamic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDynamic.RightToLeft")));
		this.checkBoxDynamic.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDynamic.Size")));
		this.checkBoxDynamic.TabIndex = ((int)(resources.GetObject("checkBoxDynamic.TabIndex")));
		this.checkBoxDynamic.Text = resources.GetString("checkBoxDynamic.Text");
		this.checkBoxDynamic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDynamic.TextAlign")));
		this.checkBoxDynamic.Visible = ((bool)(resources.GetObject("checkBoxDynamic.Visible")));
		this.checkBoxDynamic.CheckedChanged += new System.EventHandler(this.checkBoxDynamic_CheckedChanged);
		// 
		// comboBoxTolerance
		// 
		this.comboBoxTolerance.AccessibleDescription = resources.GetString("comboBoxTolerance.AccessibleDescription");
		this.comboBoxTolerance.AccessibleName = resources.GetString("comboBoxTolerance.AccessibleName");
		this.comboBoxTolerance.AllowBlank = false;
		this.comboBoxTolerance.AllowFractions = false;
		this.comboBoxTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxTolerance.Anchor")));
		this.comboBoxTolerance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxTolerance.BackgroundImage")));
		this.comboBoxTolerance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxTolerance.Dock")));
		this.comboBoxTolerance.Enabled = ((bool)(resources.GetObject("comboBoxTolerance.Enabled")));
		this.comboBoxTolerance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxTolerance.Font")));
		this.comboBoxTolerance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxTolerance.ImeMode")));
		this.comboBoxTolerance.IntegralHeight = ((bool)(resources.GetObject("comboBoxTolerance.IntegralHeight")));
		this.comboBoxTolerance.ItemHeight = ((int)(resources.GetObject("comboBoxTolerance.ItemHeight")));
		this.comboBoxTolerance.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxTolerance.Location")));
		this.comboBoxTolerance.MaxDropDownItems = ((int)(resources.GetObject("comboBoxTolerance.MaxDropDownItems")));
		this.comboBoxTolerance.MaximumValue = 50D;
		this.comboBoxTolerance.MaxLength = ((int)(resources.GetObject("comboBoxTolerance.MaxLength")));
		this.comboBoxTolerance.MinimumValue = 0D;
		this.comboBoxTolerance.Name = "comboBoxTolerance";
		this.comboBoxTolerance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxTolerance.RightToLeft")));
		this.comboBoxTolerance.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxTolerance.Size")));
		this.comboBoxTolerance.TabIndex = ((int)(resources.GetObject("comboBoxTolerance.TabIndex")));
		this.comboBoxTolerance.Text = resources.GetString("comboBoxTolerance.Text");
		this.comboBoxTolerance.Value = 0D;
		this.comboBoxTolerance.Visible = ((bool)(resources.GetObject("comboBoxTolerance.Visible")));
		this.comboBoxTolerance.TextChanged += new System.EventHandler(this.comboBoxTolerance_TextChanged);
		// 
		// MapToolOptionsControl
		// 
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.Controls.Add(this.comboBoxTolerance);
		this.Controls.Add(this.checkBoxDynamic);
		this.Controls.Add(this.labelPixels);
		this.Controls.Add(this.labelTolerance);
		this.Controls.Add(this.checkBoxSnap);
		this.Controls.Add(this.checkBoxInfoTips);
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.Name = "MapToolOptionsControl";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		this.ResumeLayout(false);

	}
	#endregion

	#region Window event handler
	private void checkBoxInfoTips_CheckedChanged(object sender, System.EventArgs e)
	{
		if (bApplyChanges && _mapProps != null)
		{
			if (_bPostponeChanges)
			{
				_pendingInfo	= checkBoxInfoTips.Checked;
				_infoIsDirty	= true;
			}
			else
				_mapProps.InfoTipsEnabled = checkBoxInfoTips.Checked;
		}
	}

	private void checkBoxSnap_CheckedChanged(object sender, System.EventArgs e)
	{
		if (bApplyChanges && _mapProps != null)
		{
			if (_bPostponeChanges)
			{
				_pendingSnap		= checkBoxSnap.Checked;
				_snapIsDirty		= true;
			}
			else
				_mapProps.SnapEnabled = checkBoxSnap.Checked;

			// This runs only when the guard passes. While Setup is filling the controls, the same
			// enabling is done inside Setup itself.
			comboBoxTolerance.Enabled = labelTolerance.Enabled = labelPixels.Enabled = checkBoxSnap.Checked;
		}
	}

	private void checkBoxDynamic_CheckedChanged(object sender, System.EventArgs e)
	{
		if (bApplyChanges && _selProps != null)
		{
			if (_bPostponeChanges)
			{
				_pendingDynamic		= checkBoxDynamic.Checked;
				_dynamicIsDirty		= true;
			}
			else
				_selProps.DynamicSelectionEnabled = checkBoxDynamic.Checked;
		}
	}

	private void comboBoxTolerance_TextChanged(object sender, System.EventArgs e)
	{
		if (bApplyChanges && _mapProps != null)
		{
			if (_bPostponeChanges)
			{
				// The value is truncated to short. Because fractions are disallowed and the range
				// is 0 to 50, a value of 10 becomes 10.
				_pendingTolerance	= (short)comboBoxTolerance.Value;
				_toleranceIsDirty	= true;
			}
			else
				_mapProps.SnapTolerance	= (short)comboBoxTolerance.Value;
		}
	}
	#endregion
}
}
