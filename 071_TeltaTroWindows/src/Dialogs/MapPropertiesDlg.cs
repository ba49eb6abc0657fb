/*
 * Shows a map's display settings and a separate MapProperties object across three tabs, and writes
 * the user's choices back to them. On Load, UpdateControls copies values from the Map, its
 * MapControl and the MapProperties into the controls, then the last remembered tab is reselected.
 * OK and Apply both run UpdateFields, which writes the controls back to those same objects. The
 * coordinate system button only stores a picked CoordSys in _csys and raises _projectionChanged;
 * the map receives it later, in UpdateFields. ApplyCoordSys rebuilds the coordinate unit choices
 * and decides which distance-type radio buttons are usable for the system's type.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using TeltaTro.Mapping;
using TeltaTro.Windows;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Summary description for MapPropertiesDlg.
	/// </summary>
	public class MapPropertiesDlg : TeltaTro.Windows.StandardDialog
	{
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.HelpButton buttonHelp;
		private TeltaTro.Windows.Controls.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabWindow;
		private System.Windows.Forms.TabPage tabMap;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDistanceArea;
		private TeltaTro.Windows.Controls.GroupBox groupBoxWhenResizing;
		private TeltaTro.Windows.Controls.GroupBox groupBoxClipRegion;
		private TeltaTro.Windows.Controls.Label labelRotation;
		private TeltaTro.Windows.Controls.CheckBox checkBoxAutoscroll;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDisplayCoordinates;
		private TeltaTro.Windows.Controls.GroupBox groupBoxDisplayInStatusBar;
		private TeltaTro.Windows.Controls.CheckBox checkBoxScrollBars;
		private System.Windows.Forms.TabPage tabCoords;
		private TeltaTro.Windows.Controls.Button buttonCoordSys;
		private TeltaTro.Windows.Controls.GroupBox groupBoxUnits;
		private TeltaTro.Windows.Controls.Label labelCoordinateUnits;
		private TeltaTro.Windows.Controls.Label labelDistanceUnits;
		private TeltaTro.Windows.Controls.Label labelAreaUnits;
		private TeltaTro.Windows.Controls.Label labelDeg;
		private TeltaTro.Windows.Controls.RadioButton radioButtonFitMap;
		private TeltaTro.Windows.Controls.RadioButton radioButtonPreserveScale;
		private TeltaTro.Windows.Controls.RadioButton radioButtonSpherical;
		private TeltaTro.Windows.Controls.RadioButton radioButtonCartesian;
		private TeltaTro.Windows.Controls.RadioButton radioButtonWindowsAllObjects;
		private TeltaTro.Windows.Controls.RadioButton radioButtonWindowsNoPoints;
		private TeltaTro.Windows.Controls.RadioButton radioButtonEraseOutside;
		private TeltaTro.Windows.Controls.RadioButton radioButtonDegreesDecimal;
		private TeltaTro.Windows.Controls.RadioButton radioButtonMilitaryGrid;
		private TeltaTro.Windows.Controls.RadioButton radioButtonZoom;
		private TeltaTro.Windows.Controls.RadioButton radioButtonMapScale;
		private TeltaTro.Windows.Controls.RadioButton radioButtonCursor;
		/// <summary>
		/// Taken from the MapControl in the second constructor or the MapControl setter; with the
		/// parameterless constructor it stays null, and UpdateControls and UpdateFields then skip
		/// every map setting.
		/// </summary>
		private TeltaTro.Mapping.Map _map;
		private TeltaTro.Windows.Controls.MapControl _mapControl;
		private TeltaTro.Windows.Controls.DistanceUnitsComboBox comboBoxDistance;
		private TeltaTro.Windows.Controls.AreaUnitsComboBox comboBoxArea;
		/// <summary>
		/// The system last passed to ApplyCoordSys: the map's display system read at load, or one
		/// chosen in the picker. It reaches the map only when _projectionChanged is set.
		/// </summary>
		private TeltaTro.Geometry.CoordSys _csys;
		private TeltaTro.Windows.Controls.NumericComboBox comboBoxRotation;
		private TeltaTro.Windows.Controls.GroupBox groupBoxMouseWheel;
		private TeltaTro.Windows.Controls.Label labelMouseWheelTool;
		private TeltaTro.Windows.Controls.Button buttonApply;
		private TeltaTro.Windows.Controls.ComboBox comboBoxMiddleButtonTool;
		private TeltaTro.Windows.Controls.CheckBox checkBoxMiddleMouse;
		private TeltaTro.Windows.Controls.DistanceUnitsComboBox comboBoxCoordinate;
		private TeltaTro.Windows.Controls.RadioButton radioButtonDms;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Cleared in Load and set only when the picker returns a different system. It is not
		/// cleared by UpdateFields, so each later Apply or OK sets the display system again and
		/// invalidates the map again.
		/// </summary>
		private bool _projectionChanged = false;
		/// <summary>
		/// Static, so it is shared by every instance of the dialog. It is stored only on OK and
		/// restored in Load, so reopening shows the tab that was selected at the last OK; Cancel
		/// and Apply leave it unchanged.
		/// </summary>
		private static int _ActiveTab = 0;

		/// <summary>
		/// Null with the parameterless constructor, in which case the coordinate, status bar, unit,
		/// distance type and clipping settings are neither shown from it nor saved to it.
		/// </summary>
		private TeltaTro.Windows.MapProperties _mapProperties = null;

		/// <summary>
		/// Class constructor
		/// </summary>
		public MapPropertiesDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Setup must follow InitializeComponent because it uses the controls that method
			// creates.
			Setup();
		}

		/// <summary>
		/// Class constructor with parameters
		/// </summary>
		/// <param name="mapControl">The MapControl containing the Map to be presented
		/// in the user interface</param>
		/// <param name="mapProperties">The MapProperties object containing
		/// map information presented in the user interface</param>
		public MapPropertiesDlg(MapControl mapControl, MapProperties mapProperties)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this._mapControl = mapControl;
			// mapControl must not be null here, since its Map is read immediately.
			this._map = mapControl.Map;
			this._mapProperties = mapProperties;
			// The fields are set before Setup, but they are first read in Load, so the controls
			// are filled only when the dialog is shown.
			Setup();
		}

		/// <summary>
		/// Put any control set up stuff in here
		/// </summary>
		private void Setup()
		{
			// All three pages take the tab control's page colour rather than a colour from the
			// resources.
			this.tabMap.BackColor = tabControl1.GetPageColor();
			this.tabCoords.BackColor = tabControl1.GetPageColor();
			this.tabWindow.BackColor = tabControl1.GetPageColor();

			// Fills the rotation choices; the accepted range of -360 to 360 was set in
			// InitializeComponent.
			this.comboBoxRotation.PopulateWithRotationAngles();
			this.comboBoxDistance.Setup();
			this.comboBoxArea.Setup();
		}

		/// <summary>
		/// The MapControl property allows the developer to set the map control at run time.
		/// </summary>
		public MapControl MapControl
		{
			set
			{
				this._mapControl = value;
				// Keeps _map in step with the control. A null value throws here, and a change made
				// after Load does not refresh the controls until the next Load.
				this._map = this._mapControl.Map;
			}
			get
			{
				return this._mapControl;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapPropertiesDlg));
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.buttonHelp = new TeltaTro.Windows.Controls.HelpButton();
			this.tabControl1 = new TeltaTro.Windows.Controls.TabControl();
			this.tabMap = new System.Windows.Forms.TabPage();
			this.groupBoxMouseWheel = new TeltaTro.Windows.Controls.GroupBox();
			this.checkBoxMiddleMouse = new TeltaTro.Windows.Controls.CheckBox();
			this.comboBoxMiddleButtonTool = new TeltaTro.Windows.Controls.ComboBox();
			this.labelMouseWheelTool = new TeltaTro.Windows.Controls.Label();
			this.comboBoxRotation = new TeltaTro.Windows.Controls.NumericComboBox();
			this.labelDeg = new TeltaTro.Windows.Controls.Label();
			this.checkBoxAutoscroll = new TeltaTro.Windows.Controls.CheckBox();
			this.labelRotation = new TeltaTro.Windows.Controls.Label();
			this.groupBoxClipRegion = new TeltaTro.Windows.Controls.GroupBox();
			this.radioButtonEraseOutside = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonWindowsNoPoints = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonWindowsAllObjects = new TeltaTro.Windows.Controls.RadioButton();
			this.groupBoxWhenResizing = new TeltaTro.Windows.Controls.GroupBox();
			this.radioButtonPreserveScale = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonFitMap = new TeltaTro.Windows.Controls.RadioButton();
			this.groupBoxDistanceArea = new TeltaTro.Windows.Controls.GroupBox();
			this.radioButtonCartesian = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonSpherical = new TeltaTro.Windows.Controls.RadioButton();
			this.tabCoords = new System.Windows.Forms.TabPage();
			this.groupBoxUnits = new TeltaTro.Windows.Controls.GroupBox();
			this.comboBoxCoordinate = new TeltaTro.Windows.Controls.DistanceUnitsComboBox();
			this.comboBoxArea = new TeltaTro.Windows.Controls.AreaUnitsComboBox();
			this.comboBoxDistance = new TeltaTro.Windows.Controls.DistanceUnitsComboBox();
			this.labelAreaUnits = new TeltaTro.Windows.Controls.Label();
			this.labelDistanceUnits = new TeltaTro.Windows.Controls.Label();
			this.labelCoordinateUnits = new TeltaTro.Windows.Controls.Label();
			this.buttonCoordSys = new TeltaTro.Windows.Controls.Button();
			this.groupBoxDisplayCoordinates = new TeltaTro.Windows.Controls.GroupBox();
			this.radioButtonMilitaryGrid = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonDms = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonDegreesDecimal = new TeltaTro.Windows.Controls.RadioButton();
			this.tabWindow = new System.Windows.Forms.TabPage();
			this.checkBoxScrollBars = new TeltaTro.Windows.Controls.CheckBox();
			this.groupBoxDisplayInStatusBar = new TeltaTro.Windows.Controls.GroupBox();
			this.radioButtonCursor = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonMapScale = new TeltaTro.Windows.Controls.RadioButton();
			this.radioButtonZoom = new TeltaTro.Windows.Controls.RadioButton();
			this.buttonApply = new TeltaTro.Windows.Controls.Button();
			this.tabControl1.SuspendLayout();
			this.tabMap.SuspendLayout();
			this.groupBoxMouseWheel.SuspendLayout();
			this.groupBoxClipRegion.SuspendLayout();
			this.groupBoxWhenResizing.SuspendLayout();
			this.groupBoxDistanceArea.SuspendLayout();
			this.tabCoords.SuspendLayout();
			this.groupBoxUnits.SuspendLayout();
			this.groupBoxDisplayCoordinates.SuspendLayout();
			this.tabWindow.SuspendLayout();
			this.groupBoxDisplayInStatusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			this.buttonAccept.AccessibleDescription = ((string)(resources.GetObject("buttonAccept.AccessibleDescription")));
			this.buttonAccept.AccessibleName = ((string)(resources.GetObject("buttonAccept.AccessibleName")));
			this.buttonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAccept.Anchor")));
			this.buttonAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAccept.BackgroundImage")));
			this.buttonAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAccept.Dock")));
			this.buttonAccept.Enabled = ((bool)(resources.GetObject("buttonAccept.Enabled")));
			this.buttonAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAccept.FlatStyle")));
			this.buttonAccept.Font = ((System.Drawing.Font)(resources.GetObject("buttonAccept.Font")));
			this.buttonAccept.Image = ((System.Drawing.Image)(resources.GetObject("buttonAccept.Image")));
			this.buttonAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.ImageAlign")));
			this.buttonAccept.ImageIndex = ((int)(resources.GetObject("buttonAccept.ImageIndex")));
			this.buttonAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAccept.ImeMode")));
			this.buttonAccept.Location = ((System.Drawing.Point)(resources.GetObject("buttonAccept.Location")));
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAccept.RightToLeft")));
			this.buttonAccept.Size = ((System.Drawing.Size)(resources.GetObject("buttonAccept.Size")));
			this.buttonAccept.TabIndex = ((int)(resources.GetObject("buttonAccept.TabIndex")));
			this.buttonAccept.Text = resources.GetString("buttonAccept.Text");
			this.buttonAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAccept.TextAlign")));
			this.buttonAccept.Visible = ((bool)(resources.GetObject("buttonAccept.Visible")));
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
			this.buttonCancel.AccessibleName = ((string)(resources.GetObject("buttonCancel.AccessibleName")));
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.AccessibleDescription = ((string)(resources.GetObject("buttonHelp.AccessibleDescription")));
			this.buttonHelp.AccessibleName = ((string)(resources.GetObject("buttonHelp.AccessibleName")));
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelp.Anchor")));
			this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
			this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelp.Dock")));
			this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
			this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
			this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
			this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
			this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelp.ImeMode")));
			this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelp.RightToLeft")));
			this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
			this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
			this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
			this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
			this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
			// 
			// tabControl1
			// 
			this.tabControl1.AccessibleDescription = ((string)(resources.GetObject("tabControl1.AccessibleDescription")));
			this.tabControl1.AccessibleName = ((string)(resources.GetObject("tabControl1.AccessibleName")));
			this.tabControl1.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl1.Alignment")));
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl1.Anchor")));
			this.tabControl1.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl1.Appearance")));
			this.tabControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl1.BackgroundImage")));
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabMap,
																					  this.tabCoords,
																					  this.tabWindow});
			this.tabControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl1.Dock")));
			this.tabControl1.Enabled = ((bool)(resources.GetObject("tabControl1.Enabled")));
			this.tabControl1.Font = ((System.Drawing.Font)(resources.GetObject("tabControl1.Font")));
			this.tabControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl1.ImeMode")));
			this.tabControl1.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl1.ItemSize")));
			this.tabControl1.Location = ((System.Drawing.Point)(resources.GetObject("tabControl1.Location")));
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl1.Padding")));
			this.tabControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl1.RightToLeft")));
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.ShowToolTips = ((bool)(resources.GetObject("tabControl1.ShowToolTips")));
			this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
			this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
			this.tabControl1.Text = resources.GetString("tabControl1.Text");
			this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
			// 
			// tabMap
			// 
			this.tabMap.AccessibleDescription = ((string)(resources.GetObject("tabMap.AccessibleDescription")));
			this.tabMap.AccessibleName = ((string)(resources.GetObject("tabMap.AccessibleName")));
			this.tabMap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabMap.Anchor")));
			this.tabMap.AutoScroll = ((bool)(resources.GetObject("tabMap.AutoScroll")));
			this.tabMap.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabMap.AutoScrollMargin")));
			this.tabMap.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabMap.AutoScrollMinSize")));
			this.tabMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabMap.BackgroundImage")));
			this.tabMap.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.groupBoxMouseWheel,
																				 this.comboBoxRotation,
																				 this.labelDeg,
																				 this.checkBoxAutoscroll,
																				 this.labelRotation,
																				 this.groupBoxClipRegion,
																				 this.groupBoxWhenResizing,
																				 this.groupBoxDistanceArea});
			this.tabMap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabMap.Dock")));
			this.tabMap.Enabled = ((bool)(resources.GetObject("tabMap.Enabled")));
			this.tabMap.Font = ((System.Drawing.Font)(resources.GetObject("tabMap.Font")));
			this.tabMap.ImageIndex = ((int)(resources.GetObject("tabMap.ImageIndex")));
			this.tabMap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabMap.ImeMode")));
			this.tabMap.Location = ((System.Drawing.Point)(resources.GetObject("tabMap.Location")));
			this.tabMap.Name = "tabMap";
			this.tabMap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabMap.RightToLeft")));
			this.tabMap.Size = ((System.Drawing.Size)(resources.GetObject("tabMap.Size")));
			this.tabMap.TabIndex = ((int)(resources.GetObject("tabMap.TabIndex")));
			this.tabMap.Text = resources.GetString("tabMap.Text");
			this.tabMap.ToolTipText = resources.GetString("tabMap.ToolTipText");
			this.tabMap.Visible = ((bool)(resources.GetObject("tabMap.Visible")));
			// 
			// groupBoxMouseWheel
			// 
			this.groupBoxMouseWheel.AccessibleDescription = ((string)(resources.GetObject("groupBoxMouseWheel.AccessibleDescription")));
			this.groupBoxMouseWheel.AccessibleName = ((string)(resources.GetObject("groupBoxMouseWheel.AccessibleName")));
			this.groupBoxMouseWheel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxMouseWheel.Anchor")));
			this.groupBoxMouseWheel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxMouseWheel.BackgroundImage")));
			this.groupBoxMouseWheel.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.checkBoxMiddleMouse,
																							  this.comboBoxMiddleButtonTool,
																							  this.labelMouseWheelTool});
			this.groupBoxMouseWheel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxMouseWheel.Dock")));
			this.groupBoxMouseWheel.Enabled = ((bool)(resources.GetObject("groupBoxMouseWheel.Enabled")));
			this.groupBoxMouseWheel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxMouseWheel.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxMouseWheel.Font")));
			this.groupBoxMouseWheel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxMouseWheel.ImeMode")));
			this.groupBoxMouseWheel.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxMouseWheel.Location")));
			this.groupBoxMouseWheel.Name = "groupBoxMouseWheel";
			this.groupBoxMouseWheel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxMouseWheel.RightToLeft")));
			this.groupBoxMouseWheel.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxMouseWheel.Size")));
			this.groupBoxMouseWheel.TabIndex = ((int)(resources.GetObject("groupBoxMouseWheel.TabIndex")));
			this.groupBoxMouseWheel.TabStop = false;
			this.groupBoxMouseWheel.Text = resources.GetString("groupBoxMouseWheel.Text");
			this.groupBoxMouseWheel.Visible = ((bool)(resources.GetObject("groupBoxMouseWheel.Visible")));
			// 
			// checkBoxMiddleMouse
			// 
			this.checkBoxMiddleMouse.AccessibleDescription = ((string)(resources.GetObject("checkBoxMiddleMouse.AccessibleDescription")));
			this.checkBoxMiddleMouse.AccessibleName = ((string)(resources.GetObject("checkBoxMiddleMouse.AccessibleName")));
			this.checkBoxMiddleMouse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxMiddleMouse.Anchor")));
			this.checkBoxMiddleMouse.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxMiddleMouse.Appearance")));
			this.checkBoxMiddleMouse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxMiddleMouse.BackgroundImage")));
			this.checkBoxMiddleMouse.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMiddleMouse.CheckAlign")));
			this.checkBoxMiddleMouse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxMiddleMouse.Dock")));
			this.checkBoxMiddleMouse.Enabled = ((bool)(resources.GetObject("checkBoxMiddleMouse.Enabled")));
			this.checkBoxMiddleMouse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxMiddleMouse.FlatStyle")));
			this.checkBoxMiddleMouse.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxMiddleMouse.Font")));
			this.checkBoxMiddleMouse.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxMiddleMouse.Image")));
			this.checkBoxMiddleMouse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMiddleMouse.ImageAlign")));
			this.checkBoxMiddleMouse.ImageIndex = ((int)(resources.GetObject("checkBoxMiddleMouse.ImageIndex")));
			this.checkBoxMiddleMouse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxMiddleMouse.ImeMode")));
			this.checkBoxMiddleMouse.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxMiddleMouse.Location")));
			this.checkBoxMiddleMouse.Name = "checkBoxMiddleMouse";
			this.checkBoxMiddleMouse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxMiddleMouse.RightToLeft")));
			this.checkBoxMiddleMouse.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxMiddleMouse.Size")));
			this.checkBoxMiddleMouse.TabIndex = ((int)(resources.GetObject("checkBoxMiddleMouse.TabIndex")));
			this.checkBoxMiddleMouse.Text = resources.GetString("checkBoxMiddleMouse.Text");
			this.checkBoxMiddleMouse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMiddleMouse.TextAlign")));
			this.checkBoxMiddleMouse.Visible = ((bool)(resources.GetObject("checkBoxMiddleMouse.Visible")));
			// 
			// comboBoxMiddleButtonTool
			// 
			this.comboBoxMiddleButtonTool.AccessibleDescription = ((string)(resources.GetObject("comboBoxMiddleButtonTool.AccessibleDescription")));
			this.comboBoxMiddleButtonTool.AccessibleName = ((string)(resources.GetObject("comboBoxMiddleButtonTool.AccessibleName")));
			this.comboBoxMiddleButtonTool.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxMiddleButtonTool.Anchor")));
			this.comboBoxMiddleButtonTool.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxMiddleButtonTool.BackgroundImage")));
			this.comboBoxMiddleButtonTool.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxMiddleButtonTool.Dock")));
			this.comboBoxMiddleButtonTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMiddleButtonTool.Enabled = ((bool)(resources.GetObject("comboBoxMiddleButtonTool.Enabled")));
			this.comboBoxMiddleButtonTool.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxMiddleButtonTool.Font")));
			this.comboBoxMiddleButtonTool.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxMiddleButtonTool.ImeMode")));
			this.comboBoxMiddleButtonTool.IntegralHeight = ((bool)(resources.GetObject("comboBoxMiddleButtonTool.IntegralHeight")));
			this.comboBoxMiddleButtonTool.ItemHeight = ((int)(resources.GetObject("comboBoxMiddleButtonTool.ItemHeight")));
			this.comboBoxMiddleButtonTool.Items.AddRange(new object[] {
																		  resources.GetString("comboBoxMiddleButtonTool.Items.Items"),
																		  resources.GetString("comboBoxMiddleButtonTool.Items.Items1"),
																		  resources.GetString("comboBoxMiddleButtonTool.Items.Items2")});
			this.comboBoxMiddleButtonTool.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxMiddleButtonTool.Location")));
			this.comboBoxMiddleButtonTool.MaxDropDownItems = ((int)(resources.GetObject("comboBoxMiddleButtonTool.MaxDropDownItems")));
			this.comboBoxMiddleButtonTool.MaxLength = ((int)(resources.GetObject("comboBoxMiddleButtonTool.MaxLength")));
			this.comboBoxMiddleButtonTool.Name = "comboBoxMiddleButtonTool";
			this.comboBoxMiddleButtonTool.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxMiddleButtonTool.RightToLeft")));
			this.comboBoxMiddleButtonTool.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxMiddleButtonTool.Size")));
			this.comboBoxMiddleButtonTool.TabIndex = ((int)(resources.GetObject("comboBoxMiddleButtonTool.TabIndex")));
			this.comboBoxMiddleButtonTool.Text = resources.GetString("comboBoxMiddleButtonTool.Text");
			this.comboBoxMiddleButtonTool.Visible = ((bool)(resources.GetObject("comboBoxMiddleButtonTool.Visible")));
			// 
			// labelMouseWheelTool
			// 
			this.labelMouseWheelTool.AccessibleDescription = ((string)(resources.GetObject("labelMouseWheelTool.AccessibleDescription")));
			this.labelMouseWheelTool.AccessibleName = ((string)(resources.GetObject("labelMouseWheelTool.AccessibleName")));
			this.labelMouseWheelTool.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMouseWheelTool.Anchor")));
			this.labelMouseWheelTool.AutoSize = ((bool)(resources.GetObject("labelMouseWheelTool.AutoSize")));
			this.labelMouseWheelTool.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMouseWheelTool.Dock")));
			this.labelMouseWheelTool.Enabled = ((bool)(resources.GetObject("labelMouseWheelTool.Enabled")));
			this.labelMouseWheelTool.Font = ((System.Drawing.Font)(resources.GetObject("labelMouseWheelTool.Font")));
			this.labelMouseWheelTool.Image = ((System.Drawing.Image)(resources.GetObject("labelMouseWheelTool.Image")));
			this.labelMouseWheelTool.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMouseWheelTool.ImageAlign")));
			this.labelMouseWheelTool.ImageIndex = ((int)(resources.GetObject("labelMouseWheelTool.ImageIndex")));
			this.labelMouseWheelTool.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMouseWheelTool.ImeMode")));
			this.labelMouseWheelTool.Location = ((System.Drawing.Point)(resources.GetObject("labelMouseWheelTool.Location")));
			this.labelMouseWheelTool.Name = "labelMouseWheelTool";
			this.labelMouseWheelTool.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMouseWheelTool.RightToLeft")));
			this.labelMouseWheelTool.Size = ((System.Drawing.Size)(resources.GetObject("labelMouseWheelTool.Size")));
			this.labelMouseWheelTool.TabIndex = ((int)(resources.GetObject("labelMouseWheelTool.TabIndex")));
			this.labelMouseWheelTool.Text = resources.GetString("labelMouseWheelTool.Text");
			this.labelMouseWheelTool.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMouseWheelTool.TextAlign")));
			this.labelMouseWheelTool.Visible = ((bool)(resources.GetObject("labelMouseWheelTool.Visible")));
			// 
			// comboBoxRotation
			// 
			this.comboBoxRotation.AccessibleDescription = ((string)(resources.GetObject("comboBoxRotation.AccessibleDescription")));
			this.comboBoxRotation.AccessibleName = ((string)(resources.GetObject("comboBoxRotation.AccessibleName")));
			this.comboBoxRotation.AllowBlank = false;
			this.comboBoxRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxRotation.Anchor")));
			this.comboBoxRotation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxRotation.BackgroundImage")));
			this.comboBoxRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxRotation.Dock")));
			this.comboBoxRotation.Enabled = ((bool)(resources.GetObject("comboBoxRotation.Enabled")));
			this.comboBoxRotation.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxRotation.Font")));
			this.comboBoxRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxRotation.ImeMode")));
			this.comboBoxRotation.IntegralHeight = ((bool)(resources.GetObject("comboBoxRotation.IntegralHeight")));
			this.comboBoxRotation.ItemHeight = ((int)(resources.GetObject("comboBoxRotation.ItemHeight")));
			this.comboBoxRotation.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxRotation.Location")));
			this.comboBoxRotation.MaxDropDownItems = ((int)(resources.GetObject("comboBoxRotation.MaxDropDownItems")));
			this.comboBoxRotation.MaximumValue = 360;
			this.comboBoxRotation.MaxLength = ((int)(resources.GetObject("comboBoxRotation.MaxLength")));
			this.comboBoxRotation.MinimumValue = -360;
			this.comboBoxRotation.Name = "comboBoxRotation";
			this.comboBoxRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxRotation.RightToLeft")));
			this.comboBoxRotation.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxRotation.Size")));
			this.comboBoxRotation.TabIndex = ((int)(resources.GetObject("comboBoxRotation.TabIndex")));
			this.comboBoxRotation.Text = resources.GetString("comboBoxRotation.Text");
			this.comboBoxRotation.Value = 0;
			this.comboBoxRotation.Visible = ((bool)(resources.GetObject("comboBoxRotation.Visible")));
			// 
			// labelDeg
			// 
			this.labelDeg.AccessibleDescription = ((string)(resources.GetObject("labelDeg.AccessibleDescription")));
			this.labelDeg.AccessibleName = ((string)(resources.GetObject("labelDeg.AccessibleName")));
			this.labelDeg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDeg.Anchor")));
			this.labelDeg.AutoSize = ((bool)(resources.GetObject("labelDeg.AutoSize")));
			this.labelDeg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDeg.Dock")));
			this.labelDeg.Enabled = ((bool)(resources.GetObject("labelDeg.Enabled")));
			this.labelDeg.Font = ((System.Drawing.Font)(resources.GetObject("labelDeg.Font")));
			this.labelDeg.Image = ((System.Drawing.Image)(resources.GetObject("labelDeg.Image")));
			this.labelDeg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDeg.ImageAlign")));
			this.labelDeg.ImageIndex = ((int)(resources.GetObject("labelDeg.ImageIndex")));
			this.labelDeg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDeg.ImeMode")));
			this.labelDeg.Location = ((System.Drawing.Point)(resources.GetObject("labelDeg.Location")));
			this.labelDeg.Name = "labelDeg";
			this.labelDeg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDeg.RightToLeft")));
			this.labelDeg.Size = ((System.Drawing.Size)(resources.GetObject("labelDeg.Size")));
			this.labelDeg.TabIndex = ((int)(resources.GetObject("labelDeg.TabIndex")));
			this.labelDeg.Text = resources.GetString("labelDeg.Text");
			this.labelDeg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDeg.TextAlign")));
			this.labelDeg.Visible = ((bool)(resources.GetObject("labelDeg.Visible")));
			// 
			// checkBoxAutoscroll
			// 
			this.checkBoxAutoscroll.AccessibleDescription = ((string)(resources.GetObject("checkBoxAutoscroll.AccessibleDescription")));
			this.checkBoxAutoscroll.AccessibleName = ((string)(resources.GetObject("checkBoxAutoscroll.AccessibleName")));
			this.checkBoxAutoscroll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxAutoscroll.Anchor")));
			this.checkBoxAutoscroll.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxAutoscroll.Appearance")));
			this.checkBoxAutoscroll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoscroll.BackgroundImage")));
			this.checkBoxAutoscroll.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutoscroll.CheckAlign")));
			this.checkBoxAutoscroll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxAutoscroll.Dock")));
			this.checkBoxAutoscroll.Enabled = ((bool)(resources.GetObject("checkBoxAutoscroll.Enabled")));
			this.checkBoxAutoscroll.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxAutoscroll.FlatStyle")));
			this.checkBoxAutoscroll.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxAutoscroll.Font")));
			this.checkBoxAutoscroll.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxAutoscroll.Image")));
			this.checkBoxAutoscroll.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutoscroll.ImageAlign")));
			this.checkBoxAutoscroll.ImageIndex = ((int)(resources.GetObject("checkBoxAutoscroll.ImageIndex")));
			this.checkBoxAutoscroll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxAutoscroll.ImeMode")));
			this.checkBoxAutoscroll.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxAutoscroll.Location")));
			this.checkBoxAutoscroll.Name = "checkBoxAutoscroll";
			this.checkBoxAutoscroll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxAutoscroll.RightToLeft")));
			this.checkBoxAutoscroll.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxAutoscroll.Size")));
			this.checkBoxAutoscroll.TabIndex = ((int)(resources.GetObject("checkBoxAutoscroll.TabIndex")));
			this.checkBoxAutoscroll.Text = resources.GetString("checkBoxAutoscroll.Text");
			this.checkBoxAutoscroll.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxAutoscroll.TextAlign")));
			this.checkBoxAutoscroll.Visible = ((bool)(resources.GetObject("checkBoxAutoscroll.Visible")));
			// 
			// labelRotation
			// 
			this.labelRotation.AccessibleDescription = ((string)(resources.GetObject("labelRotation.AccessibleDescription")));
			this.labelRotation.AccessibleName = ((string)(resources.GetObject("labelRotation.AccessibleName")));
			this.labelRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRotation.Anchor")));
			this.labelRotation.AutoSize = ((bool)(resources.GetObject("labelRotation.AutoSize")));
			this.labelRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelRotation.Dock")));
			this.labelRotation.Enabled = ((bool)(resources.GetObject("labelRotation.Enabled")));
			this.labelRotation.Font = ((System.Drawing.Font)(resources.GetObject("labelRotation.Font")));
			this.labelRotation.Image = ((System.Drawing.Image)(resources.GetObject("labelRotation.Image")));
			this.labelRotation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRotation.ImageAlign")));
			this.labelRotation.ImageIndex = ((int)(resources.GetObject("labelRotation.ImageIndex")));
			this.labelRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelRotation.ImeMode")));
			this.labelRotation.Location = ((System.Drawing.Point)(resources.GetObject("labelRotation.Location")));
			this.labelRotation.Name = "labelRotation";
			this.labelRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelRotation.RightToLeft")));
			this.labelRotation.Size = ((System.Drawing.Size)(resources.GetObject("labelRotation.Size")));
			this.labelRotation.TabIndex = ((int)(resources.GetObject("labelRotation.TabIndex")));
			this.labelRotation.Text = resources.GetString("labelRotation.Text");
			this.labelRotation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelRotation.TextAlign")));
			this.labelRotation.Visible = ((bool)(resources.GetObject("labelRotation.Visible")));
			// 
			// groupBoxClipRegion
			// 
			this.groupBoxClipRegion.AccessibleDescription = ((string)(resources.GetObject("groupBoxClipRegion.AccessibleDescription")));
			this.groupBoxClipRegion.AccessibleName = ((string)(resources.GetObject("groupBoxClipRegion.AccessibleName")));
			this.groupBoxClipRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxClipRegion.Anchor")));
			this.groupBoxClipRegion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxClipRegion.BackgroundImage")));
			this.groupBoxClipRegion.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.radioButtonEraseOutside,
																							  this.radioButtonWindowsNoPoints,
																							  this.radioButtonWindowsAllObjects});
			this.groupBoxClipRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxClipRegion.Dock")));
			this.groupBoxClipRegion.Enabled = ((bool)(resources.GetObject("groupBoxClipRegion.Enabled")));
			this.groupBoxClipRegion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxClipRegion.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxClipRegion.Font")));
			this.groupBoxClipRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxClipRegion.ImeMode")));
			this.groupBoxClipRegion.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxClipRegion.Location")));
			this.groupBoxClipRegion.Name = "groupBoxClipRegion";
			this.groupBoxClipRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxClipRegion.RightToLeft")));
			this.groupBoxClipRegion.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxClipRegion.Size")));
			this.groupBoxClipRegion.TabIndex = ((int)(resources.GetObject("groupBoxClipRegion.TabIndex")));
			this.groupBoxClipRegion.TabStop = false;
			this.groupBoxClipRegion.Text = resources.GetString("groupBoxClipRegion.Text");
			this.groupBoxClipRegion.Visible = ((bool)(resources.GetObject("groupBoxClipRegion.Visible")));
			// 
			// radioButtonEraseOutside
			// 
			this.radioButtonEraseOutside.AccessibleDescription = ((string)(resources.GetObject("radioButtonEraseOutside.AccessibleDescription")));
			this.radioButtonEraseOutside.AccessibleName = ((string)(resources.GetObject("radioButtonEraseOutside.AccessibleName")));
			this.radioButtonEraseOutside.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonEraseOutside.Anchor")));
			this.radioButtonEraseOutside.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonEraseOutside.Appearance")));
			this.radioButtonEraseOutside.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonEraseOutside.BackgroundImage")));
			this.radioButtonEraseOutside.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonEraseOutside.CheckAlign")));
			this.radioButtonEraseOutside.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonEraseOutside.Dock")));
			this.radioButtonEraseOutside.Enabled = ((bool)(resources.GetObject("radioButtonEraseOutside.Enabled")));
			this.radioButtonEraseOutside.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonEraseOutside.FlatStyle")));
			this.radioButtonEraseOutside.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonEraseOutside.Font")));
			this.radioButtonEraseOutside.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonEraseOutside.Image")));
			this.radioButtonEraseOutside.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonEraseOutside.ImageAlign")));
			this.radioButtonEraseOutside.ImageIndex = ((int)(resources.GetObject("radioButtonEraseOutside.ImageIndex")));
			this.radioButtonEraseOutside.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonEraseOutside.ImeMode")));
			this.radioButtonEraseOutside.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonEraseOutside.Location")));
			this.radioButtonEraseOutside.Name = "radioButtonEraseOutside";
			this.radioButtonEraseOutside.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonEraseOutside.RightToLeft")));
			this.radioButtonEraseOutside.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonEraseOutside.Size")));
			this.radioButtonEraseOutside.TabIndex = ((int)(resources.GetObject("radioButtonEraseOutside.TabIndex")));
			this.radioButtonEraseOutside.Text = resources.GetString("radioButtonEraseOutside.Text");
			this.radioButtonEraseOutside.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonEraseOutside.TextAlign")));
			this.radioButtonEraseOutside.Visible = ((bool)(resources.GetObject("radioButtonEraseOutside.Visible")));
			// 
			// radioButtonWindowsNoPoints
			// 
			this.radioButtonWindowsNoPoints.AccessibleDescription = ((string)(resources.GetObject("radioButtonWindowsNoPoints.AccessibleDescription")));
			this.radioButtonWindowsNoPoints.AccessibleName = ((string)(resources.GetObject("radioButtonWindowsNoPoints.AccessibleName")));
			this.radioButtonWindowsNoPoints.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonWindowsNoPoints.Anchor")));
			this.radioButtonWindowsNoPoints.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonWindowsNoPoints.Appearance")));
			this.radioButtonWindowsNoPoints.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonWindowsNoPoints.BackgroundImage")));
			this.radioButtonWindowsNoPoints.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsNoPoints.CheckAlign")));
			this.radioButtonWindowsNoPoints.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonWindowsNoPoints.Dock")));
			this.radioButtonWindowsNoPoints.Enabled = ((bool)(resources.GetObject("radioButtonWindowsNoPoints.Enabled")));
			this.radioButtonWindowsNoPoints.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonWindowsNoPoints.FlatStyle")));
			this.radioButtonWindowsNoPoints.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonWindowsNoPoints.Font")));
			this.radioButtonWindowsNoPoints.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonWindowsNoPoints.Image")));
			this.radioButtonWindowsNoPoints.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsNoPoints.ImageAlign")));
			this.radioButtonWindowsNoPoints.ImageIndex = ((int)(resources.GetObject("radioButtonWindowsNoPoints.ImageIndex")));
			this.radioButtonWindowsNoPoints.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonWindowsNoPoints.ImeMode")));
			this.radioButtonWindowsNoPoints.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonWindowsNoPoints.Location")));
			this.radioButtonWindowsNoPoints.Name = "radioButtonWindowsNoPoints";
			this.radioButtonWindowsNoPoints.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonWindowsNoPoints.RightToLeft")));
			this.radioButtonWindowsNoPoints.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonWindowsNoPoints.Size")));
			this.radioButtonWindowsNoPoints.TabIndex = ((int)(resources.GetObject("radioButtonWindowsNoPoints.TabIndex")));
			this.radioButtonWindowsNoPoints.Text = resources.GetString("radioButtonWindowsNoPoints.Text");
			this.radioButtonWindowsNoPoints.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsNoPoints.TextAlign")));
			this.radioButtonWindowsNoPoints.Visible = ((bool)(resources.GetObject("radioButtonWindowsNoPoints.Visible")));
			// 
			// radioButtonWindowsAllObjects
			// 
			this.radioButtonWindowsAllObjects.AccessibleDescription = ((string)(resources.GetObject("radioButtonWindowsAllObjects.AccessibleDescription")));
			this.radioButtonWindowsAllObjects.AccessibleName = ((string)(resources.GetObject("radioButtonWindowsAllObjects.AccessibleName")));
			this.radioButtonWindowsAllObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonWindowsAllObjects.Anchor")));
			this.radioButtonWindowsAllObjects.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonWindowsAllObjects.Appearance")));
			this.radioButtonWindowsAllObjects.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonWindowsAllObjects.BackgroundImage")));
			this.radioButtonWindowsAllObjects.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsAllObjects.CheckAlign")));
			this.radioButtonWindowsAllObjects.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonWindowsAllObjects.Dock")));
			this.radioButtonWindowsAllObjects.Enabled = ((bool)(resources.GetObject("radioButtonWindowsAllObjects.Enabled")));
			this.radioButtonWindowsAllObjects.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonWindowsAllObjects.FlatStyle")));
			this.radioButtonWindowsAllObjects.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonWindowsAllObjects.Font")));
			this.radioButtonWindowsAllObjects.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonWindowsAllObjects.Image")));
			this.radioButtonWindowsAllObjects.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsAllObjects.ImageAlign")));
			this.radioButtonWindowsAllObjects.ImageIndex = ((int)(resources.GetObject("radioButtonWindowsAllObjects.ImageIndex")));
			this.radioButtonWindowsAllObjects.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonWindowsAllObjects.ImeMode")));
			this.radioButtonWindowsAllObjects.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonWindowsAllObjects.Location")));
			this.radioButtonWindowsAllObjects.Name = "radioButtonWindowsAllObjects";
			this.radioButtonWindowsAllObjects.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonWindowsAllObjects.RightToLeft")));
			this.radioButtonWindowsAllObjects.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonWindowsAllObjects.Size")));
			this.radioButtonWindowsAllObjects.TabIndex = ((int)(resources.GetObject("radioButtonWindowsAllObjects.TabIndex")));
			this.radioButtonWindowsAllObjects.Text = resources.GetString("radioButtonWindowsAllObjects.Text");
			this.radioButtonWindowsAllObjects.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonWindowsAllObjects.TextAlign")));
			this.radioButtonWindowsAllObjects.Visible = ((bool)(resources.GetObject("radioButtonWindowsAllObjects.Visible")));
			// 
			// groupBoxWhenResizing
			// 
			this.groupBoxWhenResizing.AccessibleDescription = ((string)(resources.GetObject("groupBoxWhenResizing.AccessibleDescription")));
			this.groupBoxWhenResizing.AccessibleName = ((string)(resources.GetObject("groupBoxWhenResizing.AccessibleName")));
			this.groupBoxWhenResizing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxWhenResizing.Anchor")));
			this.groupBoxWhenResizing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxWhenResizing.BackgroundImage")));
			this.groupBoxWhenResizing.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.radioButtonPreserveScale,
																							   this.radioButtonFitMap});
			this.groupBoxWhenResizing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxWhenResizing.Dock")));
			this.groupBoxWhenResizing.Enabled = ((bool)(resources.GetObject("groupBoxWhenResizing.Enabled")));
			this.groupBoxWhenResizing.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxWhenResizing.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxWhenResizing.Font")));
			this.groupBoxWhenResizing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxWhenResizing.ImeMode")));
			this.groupBoxWhenResizing.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxWhenResizing.Location")));
			this.groupBoxWhenResizing.Name = "groupBoxWhenResizing";
			this.groupBoxWhenResizing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxWhenResizing.RightToLeft")));
			this.groupBoxWhenResizing.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxWhenResizing.Size")));
			this.groupBoxWhenResizing.TabIndex = ((int)(resources.GetObject("groupBoxWhenResizing.TabIndex")));
			this.groupBoxWhenResizing.TabStop = false;
			this.groupBoxWhenResizing.Text = resources.GetString("groupBoxWhenResizing.Text");
			this.groupBoxWhenResizing.Visible = ((bool)(resources.GetObject("groupBoxWhenResizing.Visible")));
			// 
			// radioButtonPreserveScale
			// 
			this.radioButtonPreserveScale.AccessibleDescription = ((string)(resources.GetObject("radioButtonPreserveScale.AccessibleDescription")));
			this.radioButtonPreserveScale.AccessibleName = ((string)(resources.GetObject("radioButtonPreserveScale.AccessibleName")));
			this.radioButtonPreserveScale.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPreserveScale.Anchor")));
			this.radioButtonPreserveScale.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPreserveScale.Appearance")));
			this.radioButtonPreserveScale.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPreserveScale.BackgroundImage")));
			this.radioButtonPreserveScale.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPreserveScale.CheckAlign")));
			this.radioButtonPreserveScale.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPreserveScale.Dock")));
			this.radioButtonPreserveScale.Enabled = ((bool)(resources.GetObject("radioButtonPreserveScale.Enabled")));
			this.radioButtonPreserveScale.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPreserveScale.FlatStyle")));
			this.radioButtonPreserveScale.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPreserveScale.Font")));
			this.radioButtonPreserveScale.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPreserveScale.Image")));
			this.radioButtonPreserveScale.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPreserveScale.ImageAlign")));
			this.radioButtonPreserveScale.ImageIndex = ((int)(resources.GetObject("radioButtonPreserveScale.ImageIndex")));
			this.radioButtonPreserveScale.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPreserveScale.ImeMode")));
			this.radioButtonPreserveScale.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPreserveScale.Location")));
			this.radioButtonPreserveScale.Name = "radioButtonPreserveScale";
			this.radioButtonPreserveScale.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPreserveScale.RightToLeft")));
			this.radioButtonPreserveScale.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPreserveScale.Size")));
			this.radioButtonPreserveScale.TabIndex = ((int)(resources.GetObject("radioButtonPreserveScale.TabIndex")));
			this.radioButtonPreserveScale.Text = resources.GetString("radioButtonPreserveScale.Text");
			this.radioButtonPreserveScale.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPreserveScale.TextAlign")));
			this.radioButtonPreserveScale.Visible = ((bool)(resources.GetObject("radioButtonPreserveScale.Visible")));
			// 
			// radioButtonFitMap
			// 
			this.radioButtonFitMap.AccessibleDescription = ((string)(resources.GetObject("radioButtonFitMap.AccessibleDescription")));
			this.radioButtonFitMap.AccessibleName = ((string)(resources.GetObject("radioButtonFitMap.AccessibleName")));
			this.radioButtonFitMap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonFitMap.Anchor")));
			this.radioButtonFitMap.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonFitMap.Appearance")));
			this.radioButtonFitMap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonFitMap.BackgroundImage")));
			this.radioButtonFitMap.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonFitMap.CheckAlign")));
			this.radioButtonFitMap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonFitMap.Dock")));
			this.radioButtonFitMap.Enabled = ((bool)(resources.GetObject("radioButtonFitMap.Enabled")));
			this.radioButtonFitMap.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonFitMap.FlatStyle")));
			this.radioButtonFitMap.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonFitMap.Font")));
			this.radioButtonFitMap.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonFitMap.Image")));
			this.radioButtonFitMap.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonFitMap.ImageAlign")));
			this.radioButtonFitMap.ImageIndex = ((int)(resources.GetObject("radioButtonFitMap.ImageIndex")));
			this.radioButtonFitMap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonFitMap.ImeMode")));
			this.radioButtonFitMap.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonFitMap.Location")));
			this.radioButtonFitMap.Name = "radioButtonFitMap";
			this.radioButtonFitMap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonFitMap.RightToLeft")));
			this.radioButtonFitMap.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonFitMap.Size")));
			this.radioButtonFitMap.TabIndex = ((int)(resources.GetObject("radioButtonFitMap.TabIndex")));
			this.radioButtonFitMap.Text = resources.GetString("radioButtonFitMap.Text");
			this.radioButtonFitMap.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonFitMap.TextAlign")));
			this.radioButtonFitMap.Visible = ((bool)(resources.GetObject("radioButtonFitMap.Visible")));
			// 
			// groupBoxDistanceArea
			// 
			this.groupBoxDistanceArea.AccessibleDescription = ((string)(resources.GetObject("groupBoxDistanceArea.AccessibleDescription")));
			this.groupBoxDistanceArea.AccessibleName = ((string)(resources.GetObject("groupBoxDistanceArea.AccessibleName")));
			this.groupBoxDistanceArea.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDistanceArea.Anchor")));
			this.groupBoxDistanceArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDistanceArea.BackgroundImage")));
			this.groupBoxDistanceArea.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.radioButtonCartesian,
																							   this.radioButtonSpherical});
			this.groupBoxDistanceArea.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDistanceArea.Dock")));
			this.groupBoxDistanceArea.Enabled = ((bool)(resources.GetObject("groupBoxDistanceArea.Enabled")));
			this.groupBoxDistanceArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDistanceArea.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDistanceArea.Font")));
			this.groupBoxDistanceArea.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDistanceArea.ImeMode")));
			this.groupBoxDistanceArea.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDistanceArea.Location")));
			this.groupBoxDistanceArea.Name = "groupBoxDistanceArea";
			this.groupBoxDistanceArea.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDistanceArea.RightToLeft")));
			this.groupBoxDistanceArea.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDistanceArea.Size")));
			this.groupBoxDistanceArea.TabIndex = ((int)(resources.GetObject("groupBoxDistanceArea.TabIndex")));
			this.groupBoxDistanceArea.TabStop = false;
			this.groupBoxDistanceArea.Text = resources.GetString("groupBoxDistanceArea.Text");
			this.groupBoxDistanceArea.Visible = ((bool)(resources.GetObject("groupBoxDistanceArea.Visible")));
			// 
			// radioButtonCartesian
			// 
			this.radioButtonCartesian.AccessibleDescription = ((string)(resources.GetObject("radioButtonCartesian.AccessibleDescription")));
			this.radioButtonCartesian.AccessibleName = ((string)(resources.GetObject("radioButtonCartesian.AccessibleName")));
			this.radioButtonCartesian.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonCartesian.Anchor")));
			this.radioButtonCartesian.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonCartesian.Appearance")));
			this.radioButtonCartesian.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonCartesian.BackgroundImage")));
			this.radioButtonCartesian.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonCartesian.CheckAlign")));
			this.radioButtonCartesian.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonCartesian.Dock")));
			this.radioButtonCartesian.Enabled = ((bool)(resources.GetObject("radioButtonCartesian.Enabled")));
			this.radioButtonCartesian.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonCartesian.FlatStyle")));
			this.radioButtonCartesian.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonCartesian.Font")));
			this.radioButtonCartesian.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonCartesian.Image")));
			this.radioButtonCartesian.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonCartesian.ImageAlign")));
			this.radioButtonCartesian.ImageIndex = ((int)(resources.GetObject("radioButtonCartesian.ImageIndex")));
			this.radioButtonCartesian.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonCartesian.ImeMode")));
			this.radioButtonCartesian.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonCartesian.Location")));
			this.radioButtonCartesian.Name = "radioButtonCartesian";
			this.radioButtonCartesian.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonCartesian.RightToLeft")));
			this.radioButtonCartesian.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonCartesian.Size")));
			this.radioButtonCartesian.TabIndex = ((int)(resources.GetObject("radioButtonCartesian.TabIndex")));
			this.radioButtonCartesian.Text = resources.GetString("radioButtonCartesian.Text");
			this.radioButtonCartesian.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonCartesian.TextAlign")));
			this.radioButtonCartesian.Visible = ((bool)(resources.GetObject("radioButtonCartesian.Visible")));
			// 
			// radioButtonSpherical
			// 
			this.radioButtonSpherical.AccessibleDescription = ((string)(resources.GetObject("radioButtonSpherical.AccessibleDescription")));
			this.radioButtonSpherical.AccessibleName = ((string)(resources.GetObject("radioButtonSpherical.AccessibleName")));
			this.radioButtonSpherical.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSpherical.Anchor")));
			this.radioButtonSpherical.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSpherical.Appearance")));
			this.radioButtonSpherical.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSpherical.BackgroundImage")));
			this.radioButtonSpherical.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpherical.CheckAlign")));
			this.radioButtonSpherical.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSpherical.Dock")));
			this.radioButtonSpherical.Enabled = ((bool)(resources.GetObject("radioButtonSpherical.Enabled")));
			this.radioButtonSpherical.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSpherical.FlatStyle")));
			this.radioButtonSpherical.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSpherical.Font")));
			this.radioButtonSpherical.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSpherical.Image")));
			this.radioButtonSpherical.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpherical.ImageAlign")));
			this.radioButtonSpherical.ImageIndex = ((int)(resources.GetObject("radioButtonSpherical.ImageIndex")));
			this.radioButtonSpherical.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSpherical.ImeMode")));
			this.radioButtonSpherical.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSpherical.Location")));
			this.radioButtonSpherical.Name = "radioButtonSpherical";
			this.radioButtonSpherical.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSpherical.RightToLeft")));
			this.radioButtonSpherical.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSpherical.Size")));
			this.radioButtonSpherical.TabIndex = ((int)(resources.GetObject("radioButtonSpherical.TabIndex")));
			this.radioButtonSpherical.Text = resources.GetString("radioButtonSpherical.Text");
			this.radioButtonSpherical.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSpherical.TextAlign")));
			this.radioButtonSpherical.Visible = ((bool)(resources.GetObject("radioButtonSpherical.Visible")));
			// 
			// tabCoords
			// 
			this.tabCoords.AccessibleDescription = ((string)(resources.GetObject("tabCoords.AccessibleDescription")));
			this.tabCoords.AccessibleName = ((string)(resources.GetObject("tabCoords.AccessibleName")));
			this.tabCoords.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabCoords.Anchor")));
			this.tabCoords.AutoScroll = ((bool)(resources.GetObject("tabCoords.AutoScroll")));
			this.tabCoords.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabCoords.AutoScrollMargin")));
			this.tabCoords.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabCoords.AutoScrollMinSize")));
			this.tabCoords.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabCoords.BackgroundImage")));
			this.tabCoords.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.groupBoxUnits,
																					this.buttonCoordSys,
																					this.groupBoxDisplayCoordinates});
			this.tabCoords.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabCoords.Dock")));
			this.tabCoords.Enabled = ((bool)(resources.GetObject("tabCoords.Enabled")));
			this.tabCoords.Font = ((System.Drawing.Font)(resources.GetObject("tabCoords.Font")));
			this.tabCoords.ImageIndex = ((int)(resources.GetObject("tabCoords.ImageIndex")));
			this.tabCoords.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabCoords.ImeMode")));
			this.tabCoords.Location = ((System.Drawing.Point)(resources.GetObject("tabCoords.Location")));
			this.tabCoords.Name = "tabCoords";
			this.tabCoords.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabCoords.RightToLeft")));
			this.tabCoords.Size = ((System.Drawing.Size)(resources.GetObject("tabCoords.Size")));
			this.tabCoords.TabIndex = ((int)(resources.GetObject("tabCoords.TabIndex")));
			this.tabCoords.Text = resources.GetString("tabCoords.Text");
			this.tabCoords.ToolTipText = resources.GetString("tabCoords.ToolTipText");
			this.tabCoords.Visible = ((bool)(resources.GetObject("tabCoords.Visible")));
			// 
			// groupBoxUnits
			// 
			this.groupBoxUnits.AccessibleDescription = ((string)(resources.GetObject("groupBoxUnits.AccessibleDescription")));
			this.groupBoxUnits.AccessibleName = ((string)(resources.GetObject("groupBoxUnits.AccessibleName")));
			this.groupBoxUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxUnits.Anchor")));
			this.groupBoxUnits.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxUnits.BackgroundImage")));
			this.groupBoxUnits.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.comboBoxCoordinate,
																						this.comboBoxArea,
																						this.comboBoxDistance,
																						this.labelAreaUnits,
																						this.labelDistanceUnits,
																						this.labelCoordinateUnits});
			this.groupBoxUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxUnits.Dock")));
			this.groupBoxUnits.Enabled = ((bool)(resources.GetObject("groupBoxUnits.Enabled")));
			this.groupBoxUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxUnits.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxUnits.Font")));
			this.groupBoxUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxUnits.ImeMode")));
			this.groupBoxUnits.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxUnits.Location")));
			this.groupBoxUnits.Name = "groupBoxUnits";
			this.groupBoxUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxUnits.RightToLeft")));
			this.groupBoxUnits.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxUnits.Size")));
			this.groupBoxUnits.TabIndex = ((int)(resources.GetObject("groupBoxUnits.TabIndex")));
			this.groupBoxUnits.TabStop = false;
			this.groupBoxUnits.Text = resources.GetString("groupBoxUnits.Text");
			this.groupBoxUnits.Visible = ((bool)(resources.GetObject("groupBoxUnits.Visible")));
			// 
			// comboBoxCoordinate
			// 
			this.comboBoxCoordinate.AccessibleDescription = ((string)(resources.GetObject("comboBoxCoordinate.AccessibleDescription")));
			this.comboBoxCoordinate.AccessibleName = ((string)(resources.GetObject("comboBoxCoordinate.AccessibleName")));
			this.comboBoxCoordinate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxCoordinate.Anchor")));
			this.comboBoxCoordinate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxCoordinate.BackgroundImage")));
			this.comboBoxCoordinate.DistanceUnit = TeltaTro.Geometry.DistanceUnit.Meter;
			this.comboBoxCoordinate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxCoordinate.Dock")));
			this.comboBoxCoordinate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCoordinate.Enabled = ((bool)(resources.GetObject("comboBoxCoordinate.Enabled")));
			this.comboBoxCoordinate.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxCoordinate.Font")));
			this.comboBoxCoordinate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxCoordinate.ImeMode")));
			this.comboBoxCoordinate.IntegralHeight = ((bool)(resources.GetObject("comboBoxCoordinate.IntegralHeight")));
			this.comboBoxCoordinate.ItemHeight = ((int)(resources.GetObject("comboBoxCoordinate.ItemHeight")));
			this.comboBoxCoordinate.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxCoordinate.Location")));
			this.comboBoxCoordinate.MaxDropDownItems = ((int)(resources.GetObject("comboBoxCoordinate.MaxDropDownItems")));
			this.comboBoxCoordinate.MaxLength = ((int)(resources.GetObject("comboBoxCoordinate.MaxLength")));
			this.comboBoxCoordinate.Name = "comboBoxCoordinate";
			this.comboBoxCoordinate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxCoordinate.RightToLeft")));
			this.comboBoxCoordinate.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxCoordinate.Size")));
			this.comboBoxCoordinate.TabIndex = ((int)(resources.GetObject("comboBoxCoordinate.TabIndex")));
			this.comboBoxCoordinate.Text = resources.GetString("comboBoxCoordinate.Text");
			this.comboBoxCoordinate.Visible = ((bool)(resources.GetObject("comboBoxCoordinate.Visible")));
			// 
			// comboBoxArea
			// 
			this.comboBoxArea.AccessibleDescription = ((string)(resources.GetObject("comboBoxArea.AccessibleDescription")));
			this.comboBoxArea.AccessibleName = ((string)(resources.GetObject("comboBoxArea.AccessibleName")));
			this.comboBoxArea.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxArea.Anchor")));
			this.comboBoxArea.AreaUnit = TeltaTro.Geometry.AreaUnit.SquareMile;
			this.comboBoxArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxArea.BackgroundImage")));
			this.comboBoxArea.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxArea.Dock")));
			this.comboBoxArea.Enabled = ((bool)(resources.GetObject("comboBoxArea.Enabled")));
			this.comboBoxArea.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxArea.Font")));
			this.comboBoxArea.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxArea.ImeMode")));
			this.comboBoxArea.IntegralHeight = ((bool)(resources.GetObject("comboBoxArea.IntegralHeight")));
			this.comboBoxArea.ItemHeight = ((int)(resources.GetObject("comboBoxArea.ItemHeight")));
			this.comboBoxArea.Items.AddRange(new object[] {
															  resources.GetString("comboBoxArea.Items.Items")});
			this.comboBoxArea.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxArea.Location")));
			this.comboBoxArea.MaxDropDownItems = ((int)(resources.GetObject("comboBoxArea.MaxDropDownItems")));
			this.comboBoxArea.MaxLength = ((int)(resources.GetObject("comboBoxArea.MaxLength")));
			this.comboBoxArea.Name = "comboBoxArea";
			this.comboBoxArea.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxArea.RightToLeft")));
			this.comboBoxArea.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxArea.Size")));
			this.comboBoxArea.TabIndex = ((int)(resources.GetObject("comboBoxArea.TabIndex")));
			this.comboBoxArea.Text = resources.GetString("comboBoxArea.Text");
			this.comboBoxArea.Visible = ((bool)(resources.GetObject("comboBoxArea.Visible")));
			// 
			// comboBoxDistance
			// 
			this.comboBoxDistance.AccessibleDescription = ((string)(resources.GetObject("comboBoxDistance.AccessibleDescription")));
			this.comboBoxDistance.AccessibleName = ((string)(resources.GetObject("comboBoxDistance.AccessibleName")));
			this.comboBoxDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxDistance.Anchor")));
			this.comboBoxDistance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxDistance.BackgroundImage")));
			this.comboBoxDistance.DistanceUnit = TeltaTro.Geometry.DistanceUnit.Meter;
			this.comboBoxDistance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxDistance.Dock")));
			this.comboBoxDistance.Enabled = ((bool)(resources.GetObject("comboBoxDistance.Enabled")));
			this.comboBoxDistance.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxDistance.Font")));
			this.comboBoxDistance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxDistance.ImeMode")));
			this.comboBoxDistance.IntegralHeight = ((bool)(resources.GetObject("comboBoxDistance.IntegralHeight")));
			this.comboBoxDistance.ItemHeight = ((int)(resources.GetObject("comboBoxDistance.ItemHeight")));
			this.comboBoxDistance.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxDistance.Location")));
			this.comboBoxDistance.MaxDropDownItems = ((int)(resources.GetObject("comboBoxDistance.MaxDropDownItems")));
			this.comboBoxDistance.MaxLength = ((int)(resources.GetObject("comboBoxDistance.MaxLength")));
			this.comboBoxDistance.Name = "comboBoxDistance";
			this.comboBoxDistance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxDistance.RightToLeft")));
			this.comboBoxDistance.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxDistance.Size")));
			this.comboBoxDistance.TabIndex = ((int)(resources.GetObject("comboBoxDistance.TabIndex")));
			this.comboBoxDistance.Text = resources.GetString("comboBoxDistance.Text");
			this.comboBoxDistance.Visible = ((bool)(resources.GetObject("comboBoxDistance.Visible")));
			// 
			// labelAreaUnits
			// 
			this.labelAreaUnits.AccessibleDescription = ((string)(resources.GetObject("labelAreaUnits.AccessibleDescription")));
			this.labelAreaUnits.AccessibleName = ((string)(resources.GetObject("labelAreaUnits.AccessibleName")));
			this.labelAreaUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelAreaUnits.Anchor")));
			this.labelAreaUnits.AutoSize = ((bool)(resources.GetObject("labelAreaUnits.AutoSize")));
			this.labelAreaUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelAreaUnits.Dock")));
			this.labelAreaUnits.Enabled = ((bool)(resources.GetObject("labelAreaUnits.Enabled")));
			this.labelAreaUnits.Font = ((System.Drawing.Font)(resources.GetObject("labelAreaUnits.Font")));
			this.labelAreaUnits.Image = ((System.Drawing.Image)(resources.GetObject("labelAreaUnits.Image")));
			this.labelAreaUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAreaUnits.ImageAlign")));
			this.labelAreaUnits.ImageIndex = ((int)(resources.GetObject("labelAreaUnits.ImageIndex")));
			this.labelAreaUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelAreaUnits.ImeMode")));
			this.labelAreaUnits.Location = ((System.Drawing.Point)(resources.GetObject("labelAreaUnits.Location")));
			this.labelAreaUnits.Name = "labelAreaUnits";
			this.labelAreaUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelAreaUnits.RightToLeft")));
			this.labelAreaUnits.Size = ((System.Drawing.Size)(resources.GetObject("labelAreaUnits.Size")));
			this.labelAreaUnits.TabIndex = ((int)(resources.GetObject("labelAreaUnits.TabIndex")));
			this.labelAreaUnits.Text = resources.GetString("labelAreaUnits.Text");
			this.labelAreaUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelAreaUnits.TextAlign")));
			this.labelAreaUnits.Visible = ((bool)(resources.GetObject("labelAreaUnits.Visible")));
			// 
			// labelDistanceUnits
			// 
			this.labelDistanceUnits.AccessibleDescription = ((string)(resources.GetObject("labelDistanceUnits.AccessibleDescription")));
			this.labelDistanceUnits.AccessibleName = ((string)(resources.GetObject("labelDistanceUnits.AccessibleName")));
			this.labelDistanceUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDistanceUnits.Anchor")));
			this.labelDistanceUnits.AutoSize = ((bool)(resources.GetObject("labelDistanceUnits.AutoSize")));
			this.labelDistanceUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDistanceUnits.Dock")));
			this.labelDistanceUnits.Enabled = ((bool)(resources.GetObject("labelDistanceUnits.Enabled")));
			this.labelDistanceUnits.Font = ((System.Drawing.Font)(resources.GetObject("labelDistanceUnits.Font")));
			this.labelDistanceUnits.Image = ((System.Drawing.Image)(resources.GetObject("labelDistanceUnits.Image")));
			this.labelDistanceUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDistanceUnits.ImageAlign")));
			this.labelDistanceUnits.ImageIndex = ((int)(resources.GetObject("labelDistanceUnits.ImageIndex")));
			this.labelDistanceUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDistanceUnits.ImeMode")));
			this.labelDistanceUnits.Location = ((System.Drawing.Point)(resources.GetObject("labelDistanceUnits.Location")));
			this.labelDistanceUnits.Name = "labelDistanceUnits";
			this.labelDistanceUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDistanceUnits.RightToLeft")));
			this.labelDistanceUnits.Size = ((System.Drawing.Size)(resources.GetObject("labelDistanceUnits.Size")));
			this.labelDistanceUnits.TabIndex = ((int)(resources.GetObject("labelDistanceUnits.TabIndex")));
			this.labelDistanceUnits.Text = resources.GetString("labelDistanceUnits.Text");
			this.labelDistanceUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDistanceUnits.TextAlign")));
			this.labelDistanceUnits.Visible = ((bool)(resources.GetObject("labelDistanceUnits.Visible")));
			// 
			// labelCoordinateUnits
			// 
			this.labelCoordinateUnits.AccessibleDescription = ((string)(resources.GetObject("labelCoordinateUnits.AccessibleDescription")));
			this.labelCoordinateUnits.AccessibleName = ((string)(resources.GetObject("labelCoordinateUnits.AccessibleName")));
			this.labelCoordinateUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCoordinateUnits.Anchor")));
			this.labelCoordinateUnits.AutoSize = ((bool)(resources.GetObject("labelCoordinateUnits.AutoSize")));
			this.labelCoordinateUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCoordinateUnits.Dock")));
			this.labelCoordinateUnits.Enabled = ((bool)(resources.GetObject("labelCoordinateUnits.Enabled")));
			this.labelCoordinateUnits.Font = ((System.Drawing.Font)(resources.GetObject("labelCoordinateUnits.Font")));
			this.labelCoordinateUnits.Image = ((System.Drawing.Image)(resources.GetObject("labelCoordinateUnits.Image")));
			this.labelCoordinateUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCoordinateUnits.ImageAlign")));
			this.labelCoordinateUnits.ImageIndex = ((int)(resources.GetObject("labelCoordinateUnits.ImageIndex")));
			this.labelCoordinateUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCoordinateUnits.ImeMode")));
			this.labelCoordinateUnits.Location = ((System.Drawing.Point)(resources.GetObject("labelCoordinateUnits.Location")));
			this.labelCoordinateUnits.Name = "labelCoordinateUnits";
			this.labelCoordinateUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCoordinateUnits.RightToLeft")));
			this.labelCoordinateUnits.Size = ((System.Drawing.Size)(resources.GetObject("labelCoordinateUnits.Size")));
			this.labelCoordinateUnits.TabIndex = ((int)(resources.GetObject("labelCoordinateUnits.TabIndex")));
			this.labelCoordinateUnits.Text = resources.GetString("labelCoordinateUnits.Text");
			this.labelCoordinateUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCoordinateUnits.TextAlign")));
			this.labelCoordinateUnits.Visible = ((bool)(resources.GetObject("labelCoordinateUnits.Visible")));
			// 
			// buttonCoordSys
			// 
			this.buttonCoordSys.AccessibleDescription = ((string)(resources.GetObject("buttonCoordSys.AccessibleDescription")));
			this.buttonCoordSys.AccessibleName = ((string)(resources.GetObject("buttonCoordSys.AccessibleName")));
			this.buttonCoordSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCoordSys.Anchor")));
			this.buttonCoordSys.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCoordSys.BackgroundImage")));
			this.buttonCoordSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCoordSys.Dock")));
			this.buttonCoordSys.Enabled = ((bool)(resources.GetObject("buttonCoordSys.Enabled")));
			this.buttonCoordSys.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCoordSys.FlatStyle")));
			this.buttonCoordSys.Font = ((System.Drawing.Font)(resources.GetObject("buttonCoordSys.Font")));
			this.buttonCoordSys.Image = ((System.Drawing.Image)(resources.GetObject("buttonCoordSys.Image")));
			this.buttonCoordSys.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCoordSys.ImageAlign")));
			this.buttonCoordSys.ImageIndex = ((int)(resources.GetObject("buttonCoordSys.ImageIndex")));
			this.buttonCoordSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCoordSys.ImeMode")));
			this.buttonCoordSys.Location = ((System.Drawing.Point)(resources.GetObject("buttonCoordSys.Location")));
			this.buttonCoordSys.Name = "buttonCoordSys";
			this.buttonCoordSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCoordSys.RightToLeft")));
			this.buttonCoordSys.Size = ((System.Drawing.Size)(resources.GetObject("buttonCoordSys.Size")));
			this.buttonCoordSys.TabIndex = ((int)(resources.GetObject("buttonCoordSys.TabIndex")));
			this.buttonCoordSys.Text = resources.GetString("buttonCoordSys.Text");
			this.buttonCoordSys.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCoordSys.TextAlign")));
			this.buttonCoordSys.Visible = ((bool)(resources.GetObject("buttonCoordSys.Visible")));
			this.buttonCoordSys.Click += new System.EventHandler(this.buttonCoordSys_Click);
			// 
			// groupBoxDisplayCoordinates
			// 
			this.groupBoxDisplayCoordinates.AccessibleDescription = ((string)(resources.GetObject("groupBoxDisplayCoordinates.AccessibleDescription")));
			this.groupBoxDisplayCoordinates.AccessibleName = ((string)(resources.GetObject("groupBoxDisplayCoordinates.AccessibleName")));
			this.groupBoxDisplayCoordinates.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDisplayCoordinates.Anchor")));
			this.groupBoxDisplayCoordinates.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDisplayCoordinates.BackgroundImage")));
			this.groupBoxDisplayCoordinates.Controls.AddRange(new System.Windows.Forms.Control[] {
																									 this.radioButtonMilitaryGrid,
																									 this.radioButtonDms,
																									 this.radioButtonDegreesDecimal});
			this.groupBoxDisplayCoordinates.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDisplayCoordinates.Dock")));
			this.groupBoxDisplayCoordinates.Enabled = ((bool)(resources.GetObject("groupBoxDisplayCoordinates.Enabled")));
			this.groupBoxDisplayCoordinates.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDisplayCoordinates.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDisplayCoordinates.Font")));
			this.groupBoxDisplayCoordinates.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDisplayCoordinates.ImeMode")));
			this.groupBoxDisplayCoordinates.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDisplayCoordinates.Location")));
			this.groupBoxDisplayCoordinates.Name = "groupBoxDisplayCoordinates";
			this.groupBoxDisplayCoordinates.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDisplayCoordinates.RightToLeft")));
			this.groupBoxDisplayCoordinates.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDisplayCoordinates.Size")));
			this.groupBoxDisplayCoordinates.TabIndex = ((int)(resources.GetObject("groupBoxDisplayCoordinates.TabIndex")));
			this.groupBoxDisplayCoordinates.TabStop = false;
			this.groupBoxDisplayCoordinates.Text = resources.GetString("groupBoxDisplayCoordinates.Text");
			this.groupBoxDisplayCoordinates.Visible = ((bool)(resources.GetObject("groupBoxDisplayCoordinates.Visible")));
			// 
			// radioButtonMilitaryGrid
			// 
			this.radioButtonMilitaryGrid.AccessibleDescription = ((string)(resources.GetObject("radioButtonMilitaryGrid.AccessibleDescription")));
			this.radioButtonMilitaryGrid.AccessibleName = ((string)(resources.GetObject("radioButtonMilitaryGrid.AccessibleName")));
			this.radioButtonMilitaryGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMilitaryGrid.Anchor")));
			this.radioButtonMilitaryGrid.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMilitaryGrid.Appearance")));
			this.radioButtonMilitaryGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMilitaryGrid.BackgroundImage")));
			this.radioButtonMilitaryGrid.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMilitaryGrid.CheckAlign")));
			this.radioButtonMilitaryGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMilitaryGrid.Dock")));
			this.radioButtonMilitaryGrid.Enabled = ((bool)(resources.GetObject("radioButtonMilitaryGrid.Enabled")));
			this.radioButtonMilitaryGrid.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMilitaryGrid.FlatStyle")));
			this.radioButtonMilitaryGrid.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMilitaryGrid.Font")));
			this.radioButtonMilitaryGrid.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMilitaryGrid.Image")));
			this.radioButtonMilitaryGrid.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMilitaryGrid.ImageAlign")));
			this.radioButtonMilitaryGrid.ImageIndex = ((int)(resources.GetObject("radioButtonMilitaryGrid.ImageIndex")));
			this.radioButtonMilitaryGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMilitaryGrid.ImeMode")));
			this.radioButtonMilitaryGrid.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMilitaryGrid.Location")));
			this.radioButtonMilitaryGrid.Name = "radioButtonMilitaryGrid";
			this.radioButtonMilitaryGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMilitaryGrid.RightToLeft")));
			this.radioButtonMilitaryGrid.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMilitaryGrid.Size")));
			this.radioButtonMilitaryGrid.TabIndex = ((int)(resources.GetObject("radioButtonMilitaryGrid.TabIndex")));
			this.radioButtonMilitaryGrid.Text = resources.GetString("radioButtonMilitaryGrid.Text");
			this.radioButtonMilitaryGrid.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMilitaryGrid.TextAlign")));
			this.radioButtonMilitaryGrid.Visible = ((bool)(resources.GetObject("radioButtonMilitaryGrid.Visible")));
			// 
			// radioButtonDms
			// 
			this.radioButtonDms.AccessibleDescription = ((string)(resources.GetObject("radioButtonDms.AccessibleDescription")));
			this.radioButtonDms.AccessibleName = ((string)(resources.GetObject("radioButtonDms.AccessibleName")));
			this.radioButtonDms.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDms.Anchor")));
			this.radioButtonDms.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDms.Appearance")));
			this.radioButtonDms.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDms.BackgroundImage")));
			this.radioButtonDms.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDms.CheckAlign")));
			this.radioButtonDms.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDms.Dock")));
			this.radioButtonDms.Enabled = ((bool)(resources.GetObject("radioButtonDms.Enabled")));
			this.radioButtonDms.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDms.FlatStyle")));
			this.radioButtonDms.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDms.Font")));
			this.radioButtonDms.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDms.Image")));
			this.radioButtonDms.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDms.ImageAlign")));
			this.radioButtonDms.ImageIndex = ((int)(resources.GetObject("radioButtonDms.ImageIndex")));
			this.radioButtonDms.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDms.ImeMode")));
			this.radioButtonDms.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDms.Location")));
			this.radioButtonDms.Name = "radioButtonDms";
			this.radioButtonDms.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDms.RightToLeft")));
			this.radioButtonDms.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDms.Size")));
			this.radioButtonDms.TabIndex = ((int)(resources.GetObject("radioButtonDms.TabIndex")));
			this.radioButtonDms.Text = resources.GetString("radioButtonDms.Text");
			this.radioButtonDms.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDms.TextAlign")));
			this.radioButtonDms.Visible = ((bool)(resources.GetObject("radioButtonDms.Visible")));
			// 
			// radioButtonDegreesDecimal
			// 
			this.radioButtonDegreesDecimal.AccessibleDescription = ((string)(resources.GetObject("radioButtonDegreesDecimal.AccessibleDescription")));
			this.radioButtonDegreesDecimal.AccessibleName = ((string)(resources.GetObject("radioButtonDegreesDecimal.AccessibleName")));
			this.radioButtonDegreesDecimal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonDegreesDecimal.Anchor")));
			this.radioButtonDegreesDecimal.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonDegreesDecimal.Appearance")));
			this.radioButtonDegreesDecimal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonDegreesDecimal.BackgroundImage")));
			this.radioButtonDegreesDecimal.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDegreesDecimal.CheckAlign")));
			this.radioButtonDegreesDecimal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonDegreesDecimal.Dock")));
			this.radioButtonDegreesDecimal.Enabled = ((bool)(resources.GetObject("radioButtonDegreesDecimal.Enabled")));
			this.radioButtonDegreesDecimal.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonDegreesDecimal.FlatStyle")));
			this.radioButtonDegreesDecimal.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonDegreesDecimal.Font")));
			this.radioButtonDegreesDecimal.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonDegreesDecimal.Image")));
			this.radioButtonDegreesDecimal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDegreesDecimal.ImageAlign")));
			this.radioButtonDegreesDecimal.ImageIndex = ((int)(resources.GetObject("radioButtonDegreesDecimal.ImageIndex")));
			this.radioButtonDegreesDecimal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonDegreesDecimal.ImeMode")));
			this.radioButtonDegreesDecimal.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonDegreesDecimal.Location")));
			this.radioButtonDegreesDecimal.Name = "radioButtonDegreesDecimal";
			this.radioButtonDegreesDecimal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonDegreesDecimal.RightToLeft")));
			this.radioButtonDegreesDecimal.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonDegreesDecimal.Size")));
			this.radioButtonDegreesDecimal.TabIndex = ((int)(resources.GetObject("radioButtonDegreesDecimal.TabIndex")));
			this.radioButtonDegreesDecimal.Text = resources.GetString("radioButtonDegreesDecimal.Text");
			this.radioButtonDegreesDecimal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonDegreesDecimal.TextAlign")));
			this.radioButtonDegreesDecimal.Visible = ((bool)(resources.GetObject("radioButtonDegreesDecimal.Visible")));
			// 
			// tabWindow
			// 
			this.tabWindow.AccessibleDescription = ((string)(resources.GetObject("tabWindow.AccessibleDescription")));
			this.tabWindow.AccessibleName = ((string)(resources.GetObject("tabWindow.AccessibleName")));
			this.tabWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabWindow.Anchor")));
			this.tabWindow.AutoScroll = ((bool)(resources.GetObject("tabWindow.AutoScroll")));
			this.tabWindow.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabWindow.AutoScrollMargin")));
			this.tabWindow.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabWindow.AutoScrollMinSize")));
			this.tabWindow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabWindow.BackgroundImage")));
			this.tabWindow.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.checkBoxScrollBars,
																					this.groupBoxDisplayInStatusBar});
			this.tabWindow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabWindow.Dock")));
			this.tabWindow.Enabled = ((bool)(resources.GetObject("tabWindow.Enabled")));
			this.tabWindow.Font = ((System.Drawing.Font)(resources.GetObject("tabWindow.Font")));
			this.tabWindow.ImageIndex = ((int)(resources.GetObject("tabWindow.ImageIndex")));
			this.tabWindow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabWindow.ImeMode")));
			this.tabWindow.Location = ((System.Drawing.Point)(resources.GetObject("tabWindow.Location")));
			this.tabWindow.Name = "tabWindow";
			this.tabWindow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabWindow.RightToLeft")));
			this.tabWindow.Size = ((System.Drawing.Size)(resources.GetObject("tabWindow.Size")));
			this.tabWindow.TabIndex = ((int)(resources.GetObject("tabWindow.TabIndex")));
			this.tabWindow.Text = resources.GetString("tabWindow.Text");
			this.tabWindow.ToolTipText = resources.GetString("tabWindow.ToolTipText");
			this.tabWindow.Visible = ((bool)(resources.GetObject("tabWindow.Visible")));
			// 
			// checkBoxScrollBars
			// 
			this.checkBoxScrollBars.AccessibleDescription = ((string)(resources.GetObject("checkBoxScrollBars.AccessibleDescription")));
			this.checkBoxScrollBars.AccessibleName = ((string)(resources.GetObject("checkBoxScrollBars.AccessibleName")));
			this.checkBoxScrollBars.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxScrollBars.Anchor")));
			this.checkBoxScrollBars.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxScrollBars.Appearance")));
			this.checkBoxScrollBars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxScrollBars.BackgroundImage")));
			this.checkBoxScrollBars.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxScrollBars.CheckAlign")));
			this.checkBoxScrollBars.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxScrollBars.Dock")));
			this.checkBoxScrollBars.Enabled = ((bool)(resources.GetObject("checkBoxScrollBars.Enabled")));
			this.checkBoxScrollBars.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxScrollBars.FlatStyle")));
			this.checkBoxScrollBars.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxScrollBars.Font")));
			this.checkBoxScrollBars.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxScrollBars.Image")));
			this.checkBoxScrollBars.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxScrollBars.ImageAlign")));
			this.checkBoxScrollBars.ImageIndex = ((int)(resources.GetObject("checkBoxScrollBars.ImageIndex")));
			this.checkBoxScrollBars.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxScrollBars.ImeMode")));
			this.checkBoxScrollBars.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxScrollBars.Location")));
			this.checkBoxScrollBars.Name = "checkBoxScrollBars";
			this.checkBoxScrollBars.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxScrollBars.RightToLeft")));
			this.checkBoxScrollBars.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxScrollBars.Size")));
			this.checkBoxScrollBars.TabIndex = ((int)(resources.GetObject("checkBoxScrollBars.TabIndex")));
			this.checkBoxScrollBars.Text = resources.GetString("checkBoxScrollBars.Text");
			this.checkBoxScrollBars.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxScrollBars.TextAlign")));
			this.checkBoxScrollBars.Visible = ((bool)(resources.GetObject("checkBoxScrollBars.Visible")));
			// 
			// groupBoxDisplayInStatusBar
			// 
			this.groupBoxDisplayInStatusBar.AccessibleDescription = ((string)(resources.GetObject("groupBoxDisplayInStatusBar.AccessibleDescription")));
			this.groupBoxDisplayInStatusBar.AccessibleName = ((string)(resources.GetObject("groupBoxDisplayInStatusBar.AccessibleName")));
			this.groupBoxDisplayInStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxDisplayInStatusBar.Anchor")));
			this.groupBoxDisplayInStatusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxDisplayInStatusBar.BackgroundImage")));
			this.groupBoxDisplayInStatusBar.Controls.AddRange(new System.Windows.Forms.Control[] {
																									 this.radioButtonCursor,
																									 this.radioButtonMapScale,
																									 this.radioButtonZoom});
			this.groupBoxDisplayInStatusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxDisplayInStatusBar.Dock")));
			this.groupBoxDisplayInStatusBar.Enabled = ((bool)(resources.GetObject("groupBoxDisplayInStatusBar.Enabled")));
			this.groupBoxDisplayInStatusBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxDisplayInStatusBar.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxDisplayInStatusBar.Font")));
			this.groupBoxDisplayInStatusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxDisplayInStatusBar.ImeMode")));
			this.groupBoxDisplayInStatusBar.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxDisplayInStatusBar.Location")));
			this.groupBoxDisplayInStatusBar.Name = "groupBoxDisplayInStatusBar";
			this.groupBoxDisplayInStatusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxDisplayInStatusBar.RightToLeft")));
			this.groupBoxDisplayInStatusBar.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxDisplayInStatusBar.Size")));
			this.groupBoxDisplayInStatusBar.TabIndex = ((int)(resources.GetObject("groupBoxDisplayInStatusBar.TabIndex")));
			this.groupBoxDisplayInStatusBar.TabStop = false;
			this.groupBoxDisplayInStatusBar.Text = resources.GetString("groupBoxDisplayInStatusBar.Text");
			this.groupBoxDisplayInStatusBar.Visible = ((bool)(resources.GetObject("groupBoxDisplayInStatusBar.Visible")));
			// 
			// radioButtonCursor
			// 
			this.radioButtonCursor.AccessibleDescription = ((string)(resources.GetObject("radioButtonCursor.AccessibleDescription")));
			this.radioButtonCursor.AccessibleName = ((string)(resources.GetObject("radioButtonCursor.AccessibleName")));
			this.radioButtonCursor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonCursor.Anchor")));
			this.radioButtonCursor.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonCursor.Appearance")));
			this.radioButtonCursor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonCursor.BackgroundImage")));
			this.radioButtonCursor.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonCursor.CheckAlign")));
			this.radioButtonCursor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonCursor.Dock")));
			this.radioButtonCursor.Enabled = ((bool)(resources.GetObject("radioButtonCursor.Enabled")));
			this.radioButtonCursor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonCursor.FlatStyle")));
			this.radioButtonCursor.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonCursor.Font")));
			this.radioButtonCursor.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonCursor.Image")));
			this.radioButtonCursor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonCursor.ImageAlign")));
			this.radioButtonCursor.ImageIndex = ((int)(resources.GetObject("radioButtonCursor.ImageIndex")));
			this.radioButtonCursor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonCursor.ImeMode")));
			this.radioButtonCursor.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonCursor.Location")));
			this.radioButtonCursor.Name = "radioButtonCursor";
			this.radioButtonCursor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonCursor.RightToLeft")));
			this.radioButtonCursor.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonCursor.Size")));
			this.radioButtonCursor.TabIndex = ((int)(resources.GetObject("radioButtonCursor.TabIndex")));
			this.radioButtonCursor.Text = resources.GetString("radioButtonCursor.Text");
			this.radioButtonCursor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonCursor.TextAlign")));
			this.radioButtonCursor.Visible = ((bool)(resources.GetObject("radioButtonCursor.Visible")));
			// 
			// radioButtonMapScale
			// 
			this.radioButtonMapScale.AccessibleDescription = ((string)(resources.GetObject("radioButtonMapScale.AccessibleDescription")));
			this.radioButtonMapScale.AccessibleName = ((string)(resources.GetObject("radioButtonMapScale.AccessibleName")));
			this.radioButtonMapScale.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMapScale.Anchor")));
			this.radioButtonMapScale.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMapScale.Appearance")));
			this.radioButtonMapScale.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMapScale.BackgroundImage")));
			this.radioButtonMapScale.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMapScale.CheckAlign")));
			this.radioButtonMapScale.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMapScale.Dock")));
			this.radioButtonMapScale.Enabled = ((bool)(resources.GetObject("radioButtonMapScale.Enabled")));
			this.radioButtonMapScale.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMapScale.FlatStyle")));
			this.radioButtonMapScale.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMapScale.Font")));
			this.radioButtonMapScale.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMapScale.Image")));
			this.radioButtonMapScale.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMapScale.ImageAlign")));
			this.radioButtonMapScale.ImageIndex = ((int)(resources.GetObject("radioButtonMapScale.ImageIndex")));
			this.radioButtonMapScale.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMapScale.ImeMode")));
			this.radioButtonMapScale.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMapScale.Location")));
			this.radioButtonMapScale.Name = "radioButtonMapScale";
			this.radioButtonMapScale.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMapScale.RightToLeft")));
			this.radioButtonMapScale.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMapScale.Size")));
			this.radioButtonMapScale.TabIndex = ((int)(resources.GetObject("radioButtonMapScale.TabIndex")));
			this.radioButtonMapScale.Text = resources.GetString("radioButtonMapScale.Text");
			this.radioButtonMapScale.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMapScale.TextAlign")));
			this.radioButtonMapScale.Visible = ((bool)(resources.GetObject("radioButtonMapScale.Visible")));
			// 
			// radioButtonZoom
			// 
			this.radioButtonZoom.AccessibleDescription = ((string)(resources.GetObject("radioButtonZoom.AccessibleDescription")));
			this.radioButtonZoom.AccessibleName = ((string)(resources.GetObject("radioButtonZoom.AccessibleName")));
			this.radioButtonZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonZoom.Anchor")));
			this.radioButtonZoom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonZoom.Appearance")));
			this.radioButtonZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonZoom.BackgroundImage")));
			this.radioButtonZoom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonZoom.CheckAlign")));
			this.radioButtonZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonZoom.Dock")));
			this.radioButtonZoom.Enabled = ((bool)(resources.GetObject("radioButtonZoom.Enabled")));
			this.radioButtonZoom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonZoom.FlatStyle")));
			this.radioButtonZoom.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonZoom.Font")));
			this.radioButtonZoom.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonZoom.Image")));
			this.radioButtonZoom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonZoom.ImageAlign")));
			this.radioButtonZoom.ImageIndex = ((int)(resources.GetObject("radioButtonZoom.ImageIndex")));
			this.radioButtonZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonZoom.ImeMode")));
			this.radioButtonZoom.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonZoom.Location")));
			this.radioButtonZoom.Name = "radioButtonZoom";
			this.radioButtonZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonZoom.RightToLeft")));
			this.radioButtonZoom.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonZoom.Size")));
			this.radioButtonZoom.TabIndex = ((int)(resources.GetObject("radioButtonZoom.TabIndex")));
			this.radioButtonZoom.Text = resources.GetString("radioButtonZoom.Text");
			this.radioButtonZoom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonZoom.TextAlign")));
			this.radioButtonZoom.Visible = ((bool)(resources.GetObject("radioButtonZoom.Visible")));
			// 
			// buttonApply
			// 
			this.buttonApply.AccessibleDescription = ((string)(resources.GetObject("buttonApply.AccessibleDescription")));
			this.buttonApply.AccessibleName = ((string)(resources.GetObject("buttonApply.AccessibleName")));
			this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonApply.Anchor")));
			this.buttonApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonApply.BackgroundImage")));
			this.buttonApply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonApply.Dock")));
			this.buttonApply.Enabled = ((bool)(resources.GetObject("buttonApply.Enabled")));
			this.buttonApply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonApply.FlatStyle")));
			this.buttonApply.Font = ((System.Drawing.Font)(resources.GetObject("buttonApply.Font")));
			this.buttonApply.Image = ((System.Drawing.Image)(resources.GetObject("buttonApply.Image")));
			this.buttonApply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.ImageAlign")));
			this.buttonApply.ImageIndex = ((int)(resources.GetObject("buttonApply.ImageIndex")));
			this.buttonApply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonApply.ImeMode")));
			this.buttonApply.Location = ((System.Drawing.Point)(resources.GetObject("buttonApply.Location")));
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonApply.RightToLeft")));
			this.buttonApply.Size = ((System.Drawing.Size)(resources.GetObject("buttonApply.Size")));
			this.buttonApply.TabIndex = ((int)(resources.GetObject("buttonApply.TabIndex")));
			this.buttonApply.Text = resources.GetString("buttonApply.Text");
			this.buttonApply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.TextAlign")));
			this.buttonApply.Visible = ((bool)(resources.GetObject("buttonApply.Visible")));
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// MapPropertiesDlg
			// 
			this.AcceptButton = this.buttonAccept;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonApply,
																		  this.tabControl1,
																		  this.buttonHelp,
																		  this.buttonCancel,
																		  this.buttonAccept});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MapPropertiesDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.MapPropertiesDlg_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabMap.ResumeLayout(false);
			this.groupBoxMouseWheel.ResumeLayout(false);
			this.groupBoxClipRegion.ResumeLayout(false);
			this.groupBoxWhenResizing.ResumeLayout(false);
			this.groupBoxDistanceArea.ResumeLayout(false);
			this.tabCoords.ResumeLayout(false);
			this.groupBoxUnits.ResumeLayout(false);
			this.groupBoxDisplayCoordinates.ResumeLayout(false);
			this.tabWindow.ResumeLayout(false);
			this.groupBoxDisplayInStatusBar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			// The modal dialog closes only after this handler returns, so UpdateFields still runs
			// and writes the fields back first.
			this.DialogResult = DialogResult.OK;
			UpdateFields();
			_ActiveTab = tabControl1.SelectedIndex;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back, but settings already saved with Apply remain on the map and
			// properties.
			this.DialogResult = DialogResult.Cancel;
		}
		/// <summary>
		/// Call this to set the controls to reflect the data in the map 
		/// or mapproperties object that the user has just supplied
		/// </summary>
		protected void UpdateControls()
		{
			if(this._map != null)
			{
				// A ResizeMethod other than these two leaves both radio buttons unchecked, and
				// UpdateFields then saves PreserveScale.
				if(this._map.ResizeMethod == Mapping.ResizeMethod.PreserveScale)
				{
					radioButtonPreserveScale.Checked = true;
				}
				else if(this._map.ResizeMethod == Mapping.ResizeMethod.PreserveZoom)
				{
					radioButtonFitMap.Checked = true;
				}
				comboBoxRotation.Value = this._map.Rotation;

				// While the display coordinate system is read-only, the rotation box is disabled;
				// its value is still shown.
				comboBoxRotation.Enabled = !this._map.IsDisplayCoordSysReadOnly;
				MouseWheelSupport wheelSupport = this.MapControl.MouseWheelSupport;

				// Both ZoomScroll and Zoom tick the box. Saving writes back only Zoom or
				// None, so an existing ZoomScroll becomes Zoom after OK.
				switch(wheelSupport.MouseWheelBehavior)
					{
					case Mapping.MouseWheelBehavior.ZoomScroll:
						checkBoxMiddleMouse.Checked = true;
						break;
					case Mapping.MouseWheelBehavior.Zoom:
						checkBoxMiddleMouse.Checked = true;
						break;
					default :
						checkBoxMiddleMouse.Checked = false;
						break;
					}
				// Combo index 0 stands for no tool or any unrecognised name, 1 for ZoomIn and 2
				// for Pan. UpdateFields uses the same mapping, so the resource items must stay in
				// this order.
				switch(this.MapControl.Tools.MiddleButtonTool)
				{
					case "ZoomIn" :
						this.comboBoxMiddleButtonTool.SelectedIndex = 1;
						break;
					case "Pan" :
						this.comboBoxMiddleButtonTool.SelectedIndex = 2;
						break;
					default :
						this.comboBoxMiddleButtonTool.SelectedIndex = 0;
						break;
				}

				// This runs before the MapProperties block so that the coordinate unit list exists
				// before the stored unit is selected. It also decides which distance-type buttons
				// are enabled, and the block below checks one only if both are enabled.
				ApplyCoordSys(_map.GetDisplayCoordSys());
			}
			
			if(this._mapProperties != null)
			{
				// Any value other than decimal degrees or degrees-minutes-seconds selects the
				// military grid button.
				if(this._mapProperties.CoordinateDisplay == CoordinateDisplay.DegreesDecimal)
				{
					radioButtonDegreesDecimal.Checked = true;
				}
				else if(this._mapProperties.CoordinateDisplay == CoordinateDisplay.DegreesMinutesSeconds)
				{
					radioButtonDms.Checked = true;
				}
				else
				{
					radioButtonMilitaryGrid.Checked = true;
				}

				// Any value other than Zoom or Cursor selects the map scale button.
				if(this._mapProperties.StatusBarDisplay == StatusBarDisplay.Zoom)
				{
					radioButtonZoom.Checked = true;
				}
				else if(this._mapProperties.StatusBarDisplay == StatusBarDisplay.Cursor)
				{
					radioButtonCursor.Checked = true;
				}
				else
				{
					radioButtonMapScale.Checked = true;
				}

				this.checkBoxScrollBars.Checked = this._mapProperties.ScrollBars;
				this.checkBoxAutoscroll.Checked = this._mapProperties.AutoScroll;

				this.comboBoxArea.AreaUnit = this._mapProperties.AreaUnit;
				this.comboBoxDistance.DistanceUnit = this._mapProperties.DistanceUnit;
				this.comboBoxCoordinate.DistanceUnit = this._mapProperties.CoordinateUnit;

				// For a LongLat system Cartesian is disabled, so the stored DistanceType is
				// ignored and the Spherical button that ApplyCoordSys checked stays selected.
				if(this.radioButtonSpherical.Enabled && this.radioButtonCartesian.Enabled)
				{
					if(this._mapProperties.DistanceType == DistanceType.Spherical)
					{
						this.radioButtonSpherical.Checked = true;
					}
					else
					{
						this.radioButtonCartesian.Checked = true;
					}
				}

				// Anything other than EraseOutside or device clipping of all objects selects the
				// no-points option.
				if(this._mapProperties.RegionClippingMethod == RegionClippingMethod.EraseOutside)
				{
					radioButtonEraseOutside.Checked = true;
				}
				else if(this._mapProperties.RegionClippingMethod == RegionClippingMethod.WindowsDeviceClippingAll)
				{
					radioButtonWindowsAllObjects.Checked = true;
				}
				else
				{
					radioButtonWindowsNoPoints.Checked = true;
				}
			}
		}

		/// <summary>
		/// If the coordinate system of the selected map changes, we need to update the coordinate
		/// system component of the CoordinateUnits combo box.
		/// </summary>
		/// <param name="csys"></param>
		protected void ApplyCoordSys(CoordSys csys)
		{
			// A null system leaves _csys and the current unit list untouched.
			if(csys == null)
			{
				return;
			}

			this._csys = csys;

			this.comboBoxCoordinate.Items.Clear();
			this.comboBoxCoordinate.BeginUpdate();

			// A NonEarth system allows only Cartesian and gets the full unit list; no item is
			// selected here, so the coordinate unit combo may be left without a selection.
			if(this._csys.Type == CoordSysType.NonEarth)
			{
				radioButtonCartesian.Enabled = true;
				this.radioButtonCartesian.Checked = true;
				this.radioButtonSpherical.Enabled = false;

				this.comboBoxCoordinate.Setup();

			}
			else if(this._csys.Type == CoordSysType.LongLat)
			{
				this.radioButtonSpherical.Enabled = true;
				this.radioButtonSpherical.Checked = true;
				this.radioButtonCartesian.Enabled = false;
				// Long/lat coordinates are offered only in degrees, and that single entry is
				// selected.
				this.comboBoxCoordinate.Setup(new DistanceUnit[1] { DistanceUnit.Degree});
				this.comboBoxCoordinate.SelectedIndex = 0;
			}
			else
			{
				this.radioButtonSpherical.Enabled = true;
				this.radioButtonCartesian.Enabled = true;
				// For a projected system, both degrees and the projection's own unit are offered,
				// and index 1 selects the projection unit. For example, a system in meters gives
				// [Degree, Meter] with Meter selected.
				this.comboBoxCoordinate.Setup(new DistanceUnit[2] {DistanceUnit.Degree , this._csys.Units});
				this.comboBoxCoordinate.SelectedIndex = 1;
			}
			this.comboBoxCoordinate.EndUpdate();
		}

		/// <summary>
		/// Call this to update the map or MapProperties object after the
		/// user selects OK.
		/// </summary>
		protected void UpdateFields()
		{
			if(this._map != null)
			{
				// Every state other than FitMap, including neither button checked, saves
				// PreserveScale.
				if(radioButtonFitMap.Checked)
				{
					this._map.ResizeMethod = ResizeMethod.PreserveZoom;
				}
				else
				{
					//Use PreserveScale as the default otherwise
					this._map.ResizeMethod = ResizeMethod.PreserveScale;
				}
				// Rotation is assigned only when it differs, so the map's setter runs only on a
				// real change.
				if (this._map.Rotation != this.comboBoxRotation.Value)
				{
					this._map.Rotation = this.comboBoxRotation.Value;
				}
				// A new display system is applied only after the picker changed it, and only if
				// one is held.
				if (this._projectionChanged && this._csys != null)
				{
					this._map.SetDisplayCoordSys(this._csys);
				}
				MouseWheelSupport wheelSupport = this.MapControl.MouseWheelSupport;
				if (this.checkBoxMiddleMouse.Checked)
				{
					wheelSupport.MouseWheelBehavior = Mapping.MouseWheelBehavior.Zoom;					
				}
				else
				{
					wheelSupport.MouseWheelBehavior = Mapping.MouseWheelBehavior.None;	
				}
				// This reverses the index mapping used in UpdateControls; index 0, or no selection
				// at -1, clears the middle-button tool with null.
				switch(this.comboBoxMiddleButtonTool.SelectedIndex)
				{
					case 1 :
						this.MapControl.Tools.MiddleButtonTool = "ZoomIn";
						break;
					case 2 :
						this.MapControl.Tools.MiddleButtonTool = "Pan";
						break;
					default :
						this.MapControl.Tools.MiddleButtonTool = null;
						break;
				}
				// Assigns the edited wheel settings back through the control's property so that
				// the control receives them.
				this.MapControl.MouseWheelSupport = wheelSupport;
				
				if(_projectionChanged == true)
				{
					// Redraws the map in its new projection; it is not redrawn after other
					// changes.
					this._map.Invalidate();
				}
			}
			
			if(this._mapProperties != null)
			{
				if(this.radioButtonDegreesDecimal.Checked)
				{
					this._mapProperties.CoordinateDisplay = TeltaTro.Windows.CoordinateDisplay.DegreesDecimal;
				}
				else if(this.radioButtonDms.Checked)
				{
					this._mapProperties.CoordinateDisplay = TeltaTro.Windows.CoordinateDisplay.DegreesMinutesSeconds;
				}
				else
				{	
					//Use MGRS as the default otherwise
					this._mapProperties.CoordinateDisplay = TeltaTro.Windows.CoordinateDisplay.MilitaryGridReference;
				}

				if(this.radioButtonZoom.Checked)
				{
					this._mapProperties.StatusBarDisplay = TeltaTro.Windows.StatusBarDisplay.Zoom;
				}
				else if(this.radioButtonCursor.Checked)
				{
					this._mapProperties.StatusBarDisplay = TeltaTro.Windows.StatusBarDisplay.Cursor;
				}
				else
				{	
					//Use Scale as default otherwise
					this._mapProperties.StatusBarDisplay = TeltaTro.Windows.StatusBarDisplay.Scale;
				}

				this._mapProperties.ScrollBars = this.checkBoxScrollBars.Checked;
				this._mapProperties.AutoScroll = this.checkBoxAutoscroll.Checked;

				// An index of -1 means nothing is selected, and the stored unit is kept rather
				// than overwritten. The same check applies to the two unit combos below.
				if(this.comboBoxArea.SelectedIndex != -1)
				{
					this._mapProperties.AreaUnit = this.comboBoxArea.AreaUnit;
				}

				if(this.comboBoxDistance.SelectedIndex != -1)
				{
					this._mapProperties.DistanceUnit = this.comboBoxDistance.DistanceUnit;
				}

				if(this.comboBoxCoordinate.SelectedIndex != -1)
				{
					this._mapProperties.CoordinateUnit = this.comboBoxCoordinate.DistanceUnit;
				}

				// Any state other than Spherical checked, including both buttons disabled, saves
				// Cartesian.
				if(this.radioButtonSpherical.Checked)
				{
					this._mapProperties.DistanceType = DistanceType.Spherical;
				}
				else
				{
					this._mapProperties.DistanceType = DistanceType.Cartesian;
				}

				if(this.radioButtonEraseOutside.Checked)
				{
					this._mapProperties.RegionClippingMethod = RegionClippingMethod.EraseOutside;
				}
				else if(this.radioButtonWindowsAllObjects.Checked)
				{
					this._mapProperties.RegionClippingMethod = RegionClippingMethod.WindowsDeviceClippingAll;
				}
				else
				{
					this._mapProperties.RegionClippingMethod = RegionClippingMethod.WindowsDeviceClippingNoPoints;
				}
			}
		}

		/// <summary>
		/// Runs on each showing. It clears the pending projection flag, fills the controls from the
		/// objects, and then restores the remembered tab.
		/// </summary>
		private void MapPropertiesDlg_Load(object sender, System.EventArgs e)
		{
			this._projectionChanged = false;

			this.UpdateControls();
			this.tabControl1.SelectedIndex = _ActiveTab;
		}

		private void buttonCoordSys_Click(object sender, System.EventArgs e)
		{
			//Check if Map Control is readonly. This will block changes to the Display CoordSys.			
			if(this._map.IsDisplayCoordSysReadOnly)
			{
				//If this is the case the DisplayCoordinateSystem should not be changed
				//Instead a message is place in the dialog to tells the user that the display
				//coordinate system can not be changed and what the current display coordinate
				//system is.
				string strTemp = this.Resources.GetString("DisplayCSysReadOnly.Msg1") +" "+
								 this.Resources.GetString("DisplayCSysReadOnly.Msg2");
				// Stays empty if the name lookup throws either of the two caught exceptions, so
				// the message is shown without a system name.
				string strCoordSysName = ""; 
					try 
					{
						strCoordSysName = TeltaTro.Engine.Session.Current.CoordSysFactory.CoordSysName(_csys);
					}
						catch(System.ArgumentOutOfRangeException){}
						catch (TeltaTro.Engine.ResourceNotFoundException){}				  
				// string.Format puts the system name into the placeholder of the combined resource
				// text.
				strTemp = string.Format(strTemp, strCoordSysName);
				TeltaTro.Windows.MessageBox.Show(strTemp );
			}
			else
			{
				//Check if the display coordinate system can be changed 
				//Display CoordinateSystem of the Map is not Read Only, open
				//dislog to allow user to set the CoordSys
				CoordSysPickerDlg csysPicker = new CoordSysPickerDlg();
				// Preselects the current system in the picker.
				csysPicker.SelectedCoordSys = _csys;
				if(csysPicker.ShowDialog(this) == DialogResult.OK)
				{
					TeltaTro.Geometry.CoordSys csysNew = csysPicker.SelectedCoordSys;
					// Choosing the same system, as judged by CoordSys's != operator, changes
					// nothing and does not mark the projection as changed.
					if(csysNew != _csys)
					{
						this.ApplyCoordSys(csysNew);
						this._projectionChanged = true;
					}
				}
			}
		}


		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Saves the settings without closing the dialog; the remembered tab is not updated.
			UpdateFields();
		}
	}
}
