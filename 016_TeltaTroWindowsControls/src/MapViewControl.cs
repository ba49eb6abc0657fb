/*
 * Shows a map's zoom, scale, center X/Y and rotation in editable fields and writes edits back to
 * the map. Setup reads the map into the m_ fields, picks the zoom and coordinate units (custom map
 * properties can override them) and fills the text boxes. TextChanged handlers then mark fields as
 * changed and valid or invalid, and zoom and scale recompute each other as they are typed. Apply,
 * or the Leave, Enter and combo handlers when ApplyImmediately is on, runs the validators and then
 * ApplySettings, which pushes unit choices into custom properties and calls SetView on Map, and on
 * OriginalMap when it is a different map. Several flags suppress the handlers while the control
 * writes its own text.
 */
using System;
using System.Resources;

using System.Windows.Forms;
using System.ComponentModel;

using Controls = TeltaTro.Windows.Controls;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A Windows Forms user control which allows viewing the current map view parameters (center, zoom, rotation)
	/// and changing the map accordingly.
	/// </summary>
	public class MapViewControl : PropertiesUserControl
	{
		/// <summary>
		/// Initializes a new MapViewControl.
		/// </summary>
		public MapViewControl()
		{
			InitializeComponent();
			Category = PropertiesCategory.View;
			// The rotation combo is filled once here; Setup only updates its Value through
			// SetRotationText.
			comboBoxRotation.PopulateWithRotationAngles();
			checkBoxEnablePartialWSLoad.Enabled = true;
		}

		/// <summary>
		/// Sets a value indicating whether to show the Apply button. Defaults to true.
		/// </summary>
		public bool ShowApplyButton
		{
			get { return this.buttonApply.Visible; }
			set { this.buttonApply.Visible = value; }
		}

		/// <summary>
		/// Validity flags are set by the TextChanged handlers from a parse attempt and read by the
		/// Validate methods; they start true so an untouched control passes CheckValues.
		/// </summary>
		bool _bZoomValid = true;
		bool _bScaleValid = true;
		bool _bXValid = true;
		bool _bYValid = true;
		bool _bRotationValid = true;

		/// <summary>
		/// Changed flags are set by every TextChanged event, including ones caused by the control's
		/// own setters. They are cleared after a refresh or an apply, and ApplySettings uses them
		/// to decide whether to set the view and rotation.
		/// </summary>
		bool _bZoomChanged;
		bool _bScaleChanged;
		bool _bXChanged;
		bool _bYChanged;
		bool _bRotationChanged;

		bool _bShowUnitComboBoxes; 

		/// <summary>
		/// Digit budgets for GetDecimalPlaces: scale shows about 3 significant digits and zoom
		/// about 4. The coordinate budget of 7 is used only for units without a fixed rule in
		/// SetCoordDecimals.
		/// </summary>
		int _scaleDigits = 3;
		int _zoomDigits = 4;
		int _coordDigits = 7;
		int _coordDecimals = 5;
		
		/// <summary>
		/// Raised while the control selects combo items itself, so the unit handlers neither
		/// convert m_Zoom nor store a custom property for a selection the user did not make.
		/// </summary>
		bool _bIgnoreChanges;
		/// <summary>
		/// During CheckValues these two let only the first invalid field show a message box and
		/// take focus.
		/// </summary>
		bool _bValidatingEntireControl;
		bool _bValidateEntireControlFailed;
		
		/// <summary>
		/// Off only inside SetZoomText and SetScaleText, so writing formatted text does not
		/// re-trigger the zoom/scale recomputation.
		/// </summary>
		bool _bRespondToTextChanges = true;

		/// <summary>
		/// Same field as the ApplyImmediately property.
		/// </summary>
		bool _bApplyChangesImmediately;
		
		/// <summary>
		/// Unit choices made while ApplyImmediately is off are held here and written to
		/// Map.CustomProperties by the next ApplySettings.
		/// </summary>
		bool _bApplyPendingZoomUnit;
		bool _bApplyPendingCoordUnit;
		TeltaTro.Geometry.DistanceUnit _pendingZoomUnit = DistanceUnit.Meter;
		TeltaTro.Geometry.DistanceUnit _pendingCoordUnit = DistanceUnit.Meter;

		/// <summary>
		/// Keys under which the chosen units are stored in the map's custom properties; Setup reads
		/// them back, so the choice persists with the map.
		/// </summary>
		const string PROP_NAME_ZOOMUNIT = "TeltaTro.Windows.Controls.ZoomUnit";
		const string PROP_NAME_XYUNIT = "TeltaTro.Windows.Controls.CoordUnit";

		/// <summary>
		/// Sets a value indicating whether to show the zoom unit and coordinate unit combo boxes.
		/// If true, show the combo boxes and hide the unit labels, if false show the labels. Defaults to false.
		/// </summary>
		public bool ShowUnitComboBoxes
		{
			get { return _bShowUnitComboBoxes; }
			set
			{
				_bShowUnitComboBoxes = value;
				// The chained assignment keeps both combos visible or hidden together, and the two
				// unit labels always take the opposite state.
				this.comboBoxZoomUnit.Visible = this.comboBoxXYUnit.Visible = value;
				this.labelZoomUnit.Visible = this.labelXCoordUnit.Visible = !value;
			}
		}

		/// <summary>
		/// Apply changes immediately (when text box loses focus or value in combo box is changed.  Default is false.
		/// </summary>
		public bool ApplyImmediately
		{
			get { return _bApplyChangesImmediately; }
			set { _bApplyChangesImmediately = value; }
		}

		/// <summary>
		/// Validates all the values in this control and returns a value indicating if they are all valid
		/// </summary>
		/// <returns>True if all values are valid, false otherwise</returns>
		public bool CheckValues()
		{
			// The Validate methods use this flag to report only the first failure of this pass.
			_bValidatingEntireControl = true;
			_bValidateEntireControlFailed = false;
			
			bool bAllValuesValid;
			// The validators are combined with non-short-circuit &=, so every one runs: in
			// immediate mode each invalid field is reverted, not just the first one.
			bool bTemp = this.ValidateZoom();
			bTemp &= this.ValidateScale();
			bTemp &= this.ValidateX();
			bTemp &= this.ValidateY();
			bTemp &= this.ValidateRotation();

			bAllValuesValid = bTemp;
			_bValidatingEntireControl = false;
			
			return bAllValuesValid;
		}

		/// <summary>
		/// Validate the values in this control and if every value is valid, apply the changed
		/// values to the map.
		/// </summary>
		/// <returns>True if at least one value was applied, false otherwise</returns>
		public bool Apply()
		{
			// Returns true whenever every field validates, even if nothing was edited;
			// ApplySettings then reapplies only what the changed flags select.
			if (this.CheckValues())
			{
				this.ApplySettings();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Coordinate system in which X/Y are shown and passed to SetView; either the display
		/// system or the fixed one built in ApplyCooordinateUnit.
		/// </summary>
		TeltaTro.Geometry.CoordSys m_NumCoordSys;
		/// <summary>
		/// Null when coordinates are shown in display-system units; otherwise used to convert the
		/// map center into m_NumCoordSys.
		/// </summary>
		TeltaTro.Geometry.CoordinateTransform m_Transformer;
		/// <summary>
		/// Working copies of the view values: zoom is in _mapZoomUnit and X/Y in m_NumCoordSys
		/// units. The TextChanged handlers keep zoom and scale current; X, Y and rotation are read
		/// from the controls only when applying.
		/// </summary>
		double m_Zoom;
		double m_MapScale;
		double m_Rotation;
		double m_XCoord;
		double m_YCoord;
		/// <summary>
		/// Reentrancy guards: while zoom writes the scale text, the scale handler must not write
		/// zoom back, and the reverse.
		/// </summary>
		bool m_ZoomChanging;
		bool m_ScaleChanging;
		TeltaTro.Geometry.DistanceUnit _mapZoomUnit = DistanceUnit.Meter;
		string m_MapUnits = "";
		string m_CoordUnits = "";

		/// <summary>
		/// Initializes the MapViewControl with values from the current map
		/// </summary>
		/// <param name="obj">a feature viewer</param>
		public override void Setup(object obj)
		{
			// obj is only type-checked; all values are read from the inherited Map member, and
			// non-Map objects leave the control untouched.
			if(obj == null)
				return;

			if(obj is TeltaTro.Mapping.Map)
			{
				// A fresh Setup drops any unit choices that were pending from an earlier session
				// of the control.
				_bApplyPendingZoomUnit = false;
				_bApplyPendingCoordUnit = false;
				m_NumCoordSys = Map.GetDisplayCoordSys();
				TeltaTro.Geometry.DistanceUnit du = m_NumCoordSys.Units;

				//Get the map custom properties.  If the property does not already exist, then use system settings
				//if the property exists, then use it
				if (Map.CustomProperties.ContainsKey(PROP_NAME_XYUNIT))
				{
					try
					{
						// Unboxing a stored value of another type throws InvalidCastException,
						// which is caught below so the display-system units stay in use.
						TeltaTro.Geometry.DistanceUnit duProp = (TeltaTro.Geometry.DistanceUnit)Map.CustomProperties[PROP_NAME_XYUNIT];
						// only use the property if it is lon/lat and the map is not in a non-earth coord sys
						if (duProp == DistanceUnit.Degree && m_NumCoordSys.Type != CoordSysType.NonEarth)
							du = duProp;
					}
					catch(System.InvalidCastException)
					{
						//ignore
					}
				}
				// This sets m_NumCoordSys and m_Transformer, so it must run before the center is
				// read below.
				ApplyCooordinateUnit(du);

				m_CoordUnits = TeltaTro.Geometry.CoordSys.DistanceUnitAbbreviation(m_NumCoordSys.Units);

				m_Zoom = Map.Zoom.Value;
				DistanceUnit mapZoomUnit = Map.Zoom.Unit;
				if(Map.CustomProperties.ContainsKey(PROP_NAME_ZOOMUNIT))
				{
					try
					{
						// If the cast fails, mapZoomUnit keeps Map.Zoom.Unit and m_Zoom keeps the
						// raw value, so the value and unit still match.
						mapZoomUnit = (TeltaTro.Geometry.DistanceUnit)Map.CustomProperties[PROP_NAME_ZOOMUNIT];
						//Need to calculate based on what units are our coordinate system units.
						m_Zoom = TeltaTro.Geometry.CoordSys.ConvertDistanceUnits(mapZoomUnit, Map.Zoom.Value, Map.Zoom.Unit);

					}
					catch(System.InvalidCastException)
					{
						//Ignore
					}
				}
				// Besides setting the label and zoom text, this runs textBoxZoom_TextChanged,
				// which recomputes m_MapScale; the next line then replaces that with the map's own
				// scale.
				ApplyZoomUnit(mapZoomUnit);
				
				m_MapScale = Map.Scale;
				
				DPoint dpCenter = Map.Center;
				if (this.m_Transformer != null)
					dpCenter = this.m_Transformer.CoordSys2ToCoordSys1( dpCenter );
				m_XCoord = dpCenter.x;
				m_YCoord = dpCenter.y;
				
				m_Rotation = Map.Rotation;
				
				if(this.ShowUnitComboBoxes)
				{
					// Setup and item selection below raise SelectedIndexChanged, which would
					// otherwise store properties or convert the zoom. ApplyCooordinateUnit still
					// runs from the XY handler, but it only rereads the center from the map.
					_bIgnoreChanges = true;
					comboBoxZoomUnit.Setup();
					comboBoxXYUnit.Items.Clear();
					comboBoxXYUnit.BeginUpdate();
					// Geographic maps list all units but are locked. Non-earth maps offer only
					// their own units. Projected maps offer Degree plus their native units. Any
					// remaining system already in degrees offers Degree alone.
					if (Map.GetDisplayCoordSys().Type == CoordSysType.Geographic)
					{
						comboBoxXYUnit.Setup();
						comboBoxXYUnit.DistanceUnit = m_NumCoordSys.Units;
						comboBoxXYUnit.Enabled = false;
					}
					else if (Map.GetDisplayCoordSys().Type == CoordSysType.NonEarth)
					{
						comboBoxXYUnit.Setup(new DistanceUnit[] {Map.GetDisplayCoordSys().Units});
						comboBoxXYUnit.SelectedIndex = 0;
					}
					else if (Map.GetDisplayCoordSys().Units != DistanceUnit.Degree)
					{
						comboBoxXYUnit.Setup(new DistanceUnit[] { DistanceUnit.Degree, Map.GetDisplayCoordSys().Units });
						comboBoxXYUnit.DistanceUnit = m_NumCoordSys.Units;
					}
					else
					{
						comboBoxXYUnit.Setup(new DistanceUnit[] { DistanceUnit.Degree });
						comboBoxXYUnit.SelectedIndex = 0;
					}
					comboBoxXYUnit.EndUpdate();
					
					_bIgnoreChanges = false;
				}

				//Recalculate the number of decimals for coordinates, based on the size and units.
				SetCoordDecimals();
				
				// Pushes the m_ values into the controls and resets the validity and changed
				// flags.
				UpdateDialogControls(true);

			}

		}

		/// <summary>
		/// The zoom width converted to miles sets a base precision: under 0.1 mile gives 3, under 5
		/// gives 2, under 250 gives 1, otherwise 0. Example: a 3-mile zoom in degrees gives 2+2 = 4
		/// decimals. Meters or yards show 0 decimals unless the zoom is under 0.1 mile, which gives
		/// 1.
		/// </summary>
		void SetCoordDecimals()
		{
			Distance distZoom = Map.Zoom;
			double mileZoom = TeltaTro.Geometry.CoordSys.ConvertDistanceUnits(
				DistanceUnit.Mile, distZoom.Value, distZoom.Unit);
			short minDigits = 0;
			if (mileZoom<0.1 ) minDigits = 3; else if (mileZoom<5){minDigits = 2;} else if (mileZoom<250){minDigits = 1;}
			//Determine the number of coordinate decimals based on the zoom level/scale
			if(m_NumCoordSys.Units == DistanceUnit.Degree)
			{
				_coordDecimals = 2 + minDigits;
			}
			else if(m_NumCoordSys.Units == DistanceUnit.Meter || m_NumCoordSys.Units == DistanceUnit.Yard)
			{
				// show no decimals for meters/yards
				_coordDecimals = 0;
				// minDigits is 3 only below 0.1 mile, so only the closest zooms get a decimal
				// here.
				if(minDigits <= 2)
					return;
				_coordDecimals++; // show one decimal for the smallest zooms
			}
			else if (m_NumCoordSys.Units==DistanceUnit.Centimeter||
				m_NumCoordSys.Units==DistanceUnit.Millimeter||
				m_NumCoordSys.Units==DistanceUnit.SurveyFoot||
				m_NumCoordSys.Units==DistanceUnit.Foot||
				m_NumCoordSys.Units==DistanceUnit.Inch)
			{
				// show no decimals for these linear units
				_coordDecimals = 0;
			}
			else
			{
				// for other units, need to use the size of X/Y
				_coordDecimals = Math.Max( GetDecimalPlaces(m_XCoord, _coordDigits), 
					GetDecimalPlaces(m_YCoord, _coordDigits) );
			}
		}
		/// <summary>
		/// Updates the dialog controls with the dialog member variables
		/// </summary>
		void UpdateDialogControls(bool setValues)
		{
			// true copies the m_ fields into the controls; false reads X, Y, rotation and the
			// checkbox back from the controls. Zoom and scale are not read because the TextChanged
			// handlers already keep m_Zoom and m_MapScale current.
			if(setValues)
			{
				//Set the labels
				this.labelZoomUnit.Text = m_MapUnits;
				this.labelXCoordUnit.Text = m_CoordUnits;

				//Since setting the selected zoom unit will fire a changed event, we need to ignore our own changes.
				//Note: these will also get reset a little further below
				_bIgnoreChanges = true;
				// Selecting a combo item raises SelectedIndexChanged, which would otherwise
				// convert m_Zoom or store a custom property.
				this.comboBoxZoomUnit.DistanceUnit = this._mapZoomUnit;
				this.comboBoxXYUnit.DistanceUnit = this.m_NumCoordSys.Units;
				_bIgnoreChanges = false;

				//Set the text fields
				this.SetZoomText();
				// Setting each text raises that box's TextChanged handler, which marks the field
				// as changed. The zoom and scale handlers skip recomputing because these setters
				// turn _bRespondToTextChanges off. The flag resets below undo those marks.
				this.SetScaleText();
				this.SetXText();
				this.SetYText();
				this.SetRotationText();

				//Indicate that the text fields are valid
				_bZoomValid = _bScaleValid = _bXValid = _bYValid = _bRotationValid = true;

				//Indicate that the text fields have not changed
				_bZoomChanged = _bScaleChanged = _bXChanged = _bYChanged = _bRotationChanged = false;
				// The checkbox mirrors a session-wide setting rather than a property of the map.
				checkBoxEnablePartialWSLoad.Checked = TeltaTro.Engine.Session.Current.PartialWSLoadingEnabled;
			}
			else
			{
				// Both boxes must hold parseable text here; the "N" strings the setters write can
				// be parsed because Double.Parse accepts group separators by default.
				this.m_XCoord = Double.Parse(this.textBoxXCoord.Text);
				this.m_YCoord = Double.Parse(this.textBoxYCoord.Text);
				this.m_Rotation = this.comboBoxRotation.Value;
				TeltaTro.Engine.Session.Current.PartialWSLoadingEnabled = checkBoxEnablePartialWSLoad.Checked;
			}
		}
		
		#region Component Designer Generated Code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private System.Windows.Forms.Label labelZoom;
		private System.Windows.Forms.Label labelMapScale;
		private System.Windows.Forms.Label labelZoomUnit;
		private System.Windows.Forms.Label labelCenterOfWindow;
		private TeltaTro.Windows.Controls.NumericTextBox textBoxZoom;
		private TeltaTro.Windows.Controls.NumericTextBox textBoxMapScale;
		private TeltaTro.Windows.Controls.NumericTextBox textBoxXCoord;
		private System.Windows.Forms.Label labelXCoordUnit;
		private System.Windows.Forms.Label labelXCoord;
		private TeltaTro.Windows.Controls.NumericTextBox textBoxYCoord;
		private System.Windows.Forms.Label labelYCoord;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Label labelRotation;
		private System.Windows.Forms.Label labelDeg;
    private System.Windows.Forms.Label label1;
    private TeltaTro.Windows.Controls.NumericComboBox comboBoxRotation;
    private DistanceUnitsComboBox comboBoxZoomUnit;
    private DistanceUnitsComboBox comboBoxXYUnit;
	private CheckBox checkBoxEnablePartialWSLoad;

		/// <summary>
		/// Initializes the component
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Controls.MapViewControl));
			labelZoom = new Label();
			labelMapScale = new Label();
			labelCenterOfWindow = new Label();
			textBoxZoom = new TeltaTro.Windows.Controls.NumericTextBox();
			textBoxMapScale = new TeltaTro.Windows.Controls.NumericTextBox();
			labelXCoord = new Label();
			textBoxXCoord = new TeltaTro.Windows.Controls.NumericTextBox();
			textBoxYCoord = new TeltaTro.Windows.Controls.NumericTextBox();
			labelYCoord = new Label();
			labelZoomUnit = new Label();
			labelXCoordUnit = new Label();
			buttonApply = new Button();
			labelRotation = new Label();
			labelDeg = new Label();
			label1 = new Label();
			comboBoxRotation = new Controls.NumericComboBox();
			comboBoxZoomUnit = new DistanceUnitsComboBox();
			comboBoxXYUnit = new DistanceUnitsComboBox();
			checkBoxEnablePartialWSLoad = new CheckBox();
			this.SuspendLayout();
			// 
			// labelZoom
			// 
			labelZoom.AccessibleDescription = resources.GetString("labelZoom.AccessibleDescription");
			labelZoom.AccessibleName = resources.GetString("labelZoom.AccessibleName");
			labelZoom.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelZoom.Anchor"));
			labelZoom.AutoSize = (bool)(resources.GetObject("labelZoom.AutoSize"));
			labelZoom.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelZoom.Dock"));
			labelZoom.Enabled = (bool)(resources.GetObject("labelZoom.Enabled"));
			labelZoom.Font = (System.Drawing.Font)(resources.GetObject("labelZoom.Font"));
			labelZoom.Image = (System.Drawing.Image)(resources.GetObject("labelZoom.Image"));
			labelZoom.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelZoom.ImageAlign"));
			labelZoom.ImageIndex = (int)(resources.GetObject("labelZoom.ImageIndex"));
			labelZoom.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelZoom.ImeMode"));
			labelZoom.Location = (System.Drawing.Point)(resources.GetObject("labelZoom.Location"));
			labelZoom.Name = "labelZoom";
			labelZoom.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelZoom.RightToLeft"));
			labelZoom.Size = (System.Drawing.Size)(resources.GetObject("labelZoom.Size"));
			labelZoom.TabIndex = (int)(resources.GetObject("labelZoom.TabIndex"));
			labelZoom.Text = resources.GetString("labelZoom.Text");
			labelZoom.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelZoom.TextAlign"));
			labelZoom.Visible = (bool)(resources.GetObject("labelZoom.Visible"));
			// 
			// labelMapScale
			// 
			labelMapScale.AccessibleDescription = resources.GetString("labelMapScale.AccessibleDescription");
			labelMapScale.AccessibleName = resources.GetString("labelMapScale.AccessibleName");
			labelMapScale.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMapScale.Anchor"));
			labelMapScale.AutoSize = (bool)(resources.GetObject("labelMapScale.AutoSize"));
			labelMapScale.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelMapScale.Dock"));
			labelMapScale.Enabled = (bool)(resources.GetObject("labelMapScale.Enabled"));
			labelMapScale.Font = (System.Drawing.Font)(resources.GetObject("labelMapScale.Font"));
			labelMapScale.Image = (System.Drawing.Image)(resources.GetObject("labelMapScale.Image"));
			labelMapScale.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelMapScale.ImageAlign"));
			labelMapScale.ImageIndex = (int)(resources.GetObject("labelMapScale.ImageIndex"));
			labelMapScale.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelMapScale.ImeMode"));
			labelMapScale.Location = (System.Drawing.Point)(resources.GetObject("labelMapScale.Location"));
			labelMapScale.Name = "labelMapScale";
			labelMapScale.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelMapScale.RightToLeft"));
			labelMapScale.Size = (System.Drawing.Size)(resources.GetObject("labelMapScale.Size"));
			labelMapScale.TabIndex = (int)(resources.GetObject("labelMapScale.TabIndex"));
			labelMapScale.Text = resources.GetString("labelMapScale.Text");
			labelMapScale.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelMapScale.TextAlign"));
			labelMapScale.Visible = (bool)(resources.GetObject("labelMapScale.Visible"));
			// 
			// labelCenterOfWindow
			// 
			labelCenterOfWindow.AccessibleDescription = resources.GetString("labelCenterOfWindow.AccessibleDescription");
			labelCenterOfWindow.AccessibleName = resources.GetString("labelCenterOfWindow.AccessibleName");
			labelCenterOfWindow.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCenterOfWindow.Anchor"));
			labelCenterOfWindow.AutoSize = (bool)(resources.GetObject("labelCenterOfWindow.AutoSize"));
			labelCenterOfWindow.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelCenterOfWindow.Dock"));
			labelCenterOfWindow.Enabled = (bool)(resources.GetObject("labelCenterOfWindow.Enabled"));
			labelCenterOfWindow.Font = (System.Drawing.Font)(resources.GetObject("labelCenterOfWindow.Font"));
			labelCenterOfWindow.Image = (System.Drawing.Image)(resources.GetObject("labelCenterOfWindow.Image"));
			labelCenterOfWindow.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelCenterOfWindow.ImageAlign"));
			labelCenterOfWindow.ImageIndex = (int)(resources.GetObject("labelCenterOfWindow.ImageIndex"));
			labelCenterOfWindow.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelCenterOfWindow.ImeMode"));
			labelCenterOfWindow.Location = (System.Drawing.Point)(resources.GetObject("labelCenterOfWindow.Location"));
			labelCenterOfWindow.Name = "labelCenterOfWindow";
			labelCenterOfWindow.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelCenterOfWindow.RightToLeft"));
			labelCenterOfWindow.Size = (System.Drawing.Size)(resources.GetObject("labelCenterOfWindow.Size"));
			labelCenterOfWindow.TabIndex = (int)(resources.GetObject("labelCenterOfWindow.TabIndex"));
			labelCenterOfWindow.Text = resources.GetString("labelCenterOfWindow.Text");
			labelCenterOfWindow.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelCenterOfWindow.TextAlign"));
			labelCenterOfWindow.Visible = (bool)(resources.GetObject("labelCenterOfWindow.Visible"));
			// 
			// textBoxZoom
			// 
			textBoxZoom.AccessibleDescription = resources.GetString("textBoxZoom.AccessibleDescription");
			textBoxZoom.AccessibleName = resources.GetString("textBoxZoom.AccessibleName");
			textBoxZoom.AllowBlank = true;
			textBoxZoom.AllowNegative = true;
			textBoxZoom.AllowZero = true;
			textBoxZoom.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxZoom.Anchor"));
			textBoxZoom.AutoSize = (bool)(resources.GetObject("textBoxZoom.AutoSize"));
			textBoxZoom.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxZoom.BackgroundImage"));
			textBoxZoom.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxZoom.Dock"));
			textBoxZoom.Enabled = (bool)(resources.GetObject("textBoxZoom.Enabled"));
			textBoxZoom.ErrorMsg = "";
			textBoxZoom.Font = (System.Drawing.Font)(resources.GetObject("textBoxZoom.Font"));
			textBoxZoom.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxZoom.ImeMode"));
			textBoxZoom.IsValid = true;
			textBoxZoom.Location = (System.Drawing.Point)(resources.GetObject("textBoxZoom.Location"));
			textBoxZoom.MaxLength = (int)(resources.GetObject("textBoxZoom.MaxLength"));
			textBoxZoom.MaxValue = 0;
			textBoxZoom.MinValue = 0;
			textBoxZoom.Multiline = (bool)(resources.GetObject("textBoxZoom.Multiline"));
			textBoxZoom.Name = "textBoxZoom";
			textBoxZoom.PasswordChar = (char)(resources.GetObject("textBoxZoom.PasswordChar"));
			textBoxZoom.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxZoom.RightToLeft"));
			textBoxZoom.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxZoom.ScrollBars"));
			textBoxZoom.Size = (System.Drawing.Size)(resources.GetObject("textBoxZoom.Size"));
			textBoxZoom.TabIndex = (int)(resources.GetObject("textBoxZoom.TabIndex"));
			textBoxZoom.Text = resources.GetString("textBoxZoom.Text");
			textBoxZoom.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxZoom.TextAlign"));
			textBoxZoom.UseMinMaxRange = false;
			textBoxZoom.Visible = (bool)(resources.GetObject("textBoxZoom.Visible"));
			textBoxZoom.WordWrap = (bool)(resources.GetObject("textBoxZoom.WordWrap"));
			textBoxZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxZoom_KeyPress);
			textBoxZoom.TextChanged += new System.EventHandler(this.textBoxZoom_TextChanged);
			textBoxZoom.Leave += new System.EventHandler(this.textBoxZoom_Leave);
			// 
			// textBoxMapScale
			// 
			textBoxMapScale.AccessibleDescription = resources.GetString("textBoxMapScale.AccessibleDescription");
			textBoxMapScale.AccessibleName = resources.GetString("textBoxMapScale.AccessibleName");
			textBoxMapScale.AllowBlank = true;
			textBoxMapScale.AllowNegative = true;
			textBoxMapScale.AllowZero = true;
			textBoxMapScale.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxMapScale.Anchor"));
			textBoxMapScale.AutoSize = (bool)(resources.GetObject("textBoxMapScale.AutoSize"));
			textBoxMapScale.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxMapScale.BackgroundImage"));
			textBoxMapScale.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxMapScale.Dock"));
			textBoxMapScale.Enabled = (bool)(resources.GetObject("textBoxMapScale.Enabled"));
			textBoxMapScale.ErrorMsg = "";
			textBoxMapScale.Font = (System.Drawing.Font)(resources.GetObject("textBoxMapScale.Font"));
			textBoxMapScale.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxMapScale.ImeMode"));
			textBoxMapScale.IsValid = true;
			textBoxMapScale.Location = (System.Drawing.Point)(resources.GetObject("textBoxMapScale.Location"));
			textBoxMapScale.MaxLength = (int)(resources.GetObject("textBoxMapScale.MaxLength"));
			textBoxMapScale.MaxValue = 0;
			textBoxMapScale.MinValue = 0;
			textBoxMapScale.Multiline = (bool)(resources.GetObject("textBoxMapScale.Multiline"));
			textBoxMapScale.Name = "textBoxMapScale";
			textBoxMapScale.PasswordChar = (char)(resources.GetObject("textBoxMapScale.PasswordChar"));
			textBoxMapScale.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxMapScale.RightToLeft"));
			textBoxMapScale.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxMapScale.ScrollBars"));
			textBoxMapScale.Size = (System.Drawing.Size)(resources.GetObject("textBoxMapScale.Size"));
			textBoxMapScale.TabIndex = (int)(resources.GetObject("textBoxMapScale.TabIndex"));
			textBoxMapScale.Text = resources.GetString("textBoxMapScale.Text");
			textBoxMapScale.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxMapScale.TextAlign"));
			textBoxMapScale.UseMinMaxRange = false;
			textBoxMapScale.Visible = (bool)(resources.GetObject("textBoxMapScale.Visible"));
			textBoxMapScale.WordWrap = (bool)(resources.GetObject("textBoxMapScale.WordWrap"));
			textBoxMapScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMapScale_KeyPress);
			textBoxMapScale.TextChanged += new System.EventHandler(this.textBoxMapScale_TextChanged);
			textBoxMapScale.Leave += new System.EventHandler(this.textBoxMapScale_Leave);
			// 
			// labelXCoord
			// 
			labelXCoord.AccessibleDescription = resources.GetString("labelXCoord.AccessibleDescription");
			labelXCoord.AccessibleName = resources.GetString("labelXCoord.AccessibleName");
			labelXCoord.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelXCoord.Anchor"));
			labelXCoord.AutoSize = (bool)(resources.GetObject("labelXCoord.AutoSize"));
			labelXCoord.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelXCoord.Dock"));
			labelXCoord.Enabled = (bool)(resources.GetObject("labelXCoord.Enabled"));
			labelXCoord.Font = (System.Drawing.Font)(resources.GetObject("labelXCoord.Font"));
			labelXCoord.Image = (System.Drawing.Image)(resources.GetObject("labelXCoord.Image"));
			labelXCoord.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelXCoord.ImageAlign"));
			labelXCoord.ImageIndex = (int)(resources.GetObject("labelXCoord.ImageIndex"));
			labelXCoord.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelXCoord.ImeMode"));
			labelXCoord.Location = (System.Drawing.Point)(resources.GetObject("labelXCoord.Location"));
			labelXCoord.Name = "labelXCoord";
			labelXCoord.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelXCoord.RightToLeft"));
			labelXCoord.Size = (System.Drawing.Size)(resources.GetObject("labelXCoord.Size"));
			labelXCoord.TabIndex = (int)(resources.GetObject("labelXCoord.TabIndex"));
			labelXCoord.Text = resources.GetString("labelXCoord.Text");
			labelXCoord.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelXCoord.TextAlign"));
			labelXCoord.Visible = (bool)(resources.GetObject("labelXCoord.Visible"));
			// 
			// textBoxXCoord
			// 
			textBoxXCoord.AccessibleDescription = resources.GetString("textBoxXCoord.AccessibleDescription");
			textBoxXCoord.AccessibleName = resources.GetString("textBoxXCoord.AccessibleName");
			textBoxXCoord.AllowBlank = true;
			textBoxXCoord.AllowNegative = true;
			textBoxXCoord.AllowZero = true;
			textBoxXCoord.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxXCoord.Anchor"));
			textBoxXCoord.AutoSize = (bool)(resources.GetObject("textBoxXCoord.AutoSize"));
			textBoxXCoord.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxXCoord.BackgroundImage"));
			textBoxXCoord.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxXCoord.Dock"));
			textBoxXCoord.Enabled = (bool)(resources.GetObject("textBoxXCoord.Enabled"));
			textBoxXCoord.ErrorMsg = "";
			textBoxXCoord.Font = (System.Drawing.Font)(resources.GetObject("textBoxXCoord.Font"));
			textBoxXCoord.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxXCoord.ImeMode"));
			textBoxXCoord.IsValid = true;
			textBoxXCoord.Location = (System.Drawing.Point)(resources.GetObject("textBoxXCoord.Location"));
			textBoxXCoord.MaxLength = (int)(resources.GetObject("textBoxXCoord.MaxLength"));
			textBoxXCoord.MaxValue = 0;
			textBoxXCoord.MinValue = 0;
			textBoxXCoord.Multiline = (bool)(resources.GetObject("textBoxXCoord.Multiline"));
			textBoxXCoord.Name = "textBoxXCoord";
			textBoxXCoord.PasswordChar = (char)(resources.GetObject("textBoxXCoord.PasswordChar"));
			textBoxXCoord.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxXCoord.RightToLeft"));
			textBoxXCoord.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxXCoord.ScrollBars"));
			textBoxXCoord.Size = (System.Drawing.Size)(resources.GetObject("textBoxXCoord.Size"));
			textBoxXCoord.TabIndex = (int)(resources.GetObject("textBoxXCoord.TabIndex"));
			textBoxXCoord.Text = resources.GetString("textBoxXCoord.Text");
			textBoxXCoord.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxXCoord.TextAlign"));
			textBoxXCoord.UseMinMaxRange = false;
			textBoxXCoord.Visible = (bool)(resources.GetObject("textBoxXCoord.Visible"));
			textBoxXCoord.WordWrap = (bool)(resources.GetObject("textBoxXCoord.WordWrap"));
			textBoxXCoord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXCoord_KeyPress);
			textBoxXCoord.TextChanged += new System.EventHandler(this.textBoxXCoord_TextChanged);
			textBoxXCoord.Leave += new System.EventHandler(this.textBoxXCoord_Leave);
			// 
			// textBoxYCoord
			// 
			textBoxYCoord.AccessibleDescription = resources.GetString("textBoxYCoord.AccessibleDescription");
			textBoxYCoord.AccessibleName = resources.GetString("textBoxYCoord.AccessibleName");
			textBoxYCoord.AllowBlank = true;
			textBoxYCoord.AllowNegative = true;
			textBoxYCoord.AllowZero = true;
			textBoxYCoord.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxYCoord.Anchor"));
			textBoxYCoord.AutoSize = (bool)(resources.GetObject("textBoxYCoord.AutoSize"));
			textBoxYCoord.BackgroundImage = (System.Drawing.Image)(resources.GetObject("textBoxYCoord.BackgroundImage"));
			textBoxYCoord.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("textBoxYCoord.Dock"));
			textBoxYCoord.Enabled = (bool)(resources.GetObject("textBoxYCoord.Enabled"));
			textBoxYCoord.ErrorMsg = "";
			textBoxYCoord.Font = (System.Drawing.Font)(resources.GetObject("textBoxYCoord.Font"));
			textBoxYCoord.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("textBoxYCoord.ImeMode"));
			textBoxYCoord.IsValid = true;
			textBoxYCoord.Location = (System.Drawing.Point)(resources.GetObject("textBoxYCoord.Location"));
			textBoxYCoord.MaxLength = (int)(resources.GetObject("textBoxYCoord.MaxLength"));
			textBoxYCoord.MaxValue = 0;
			textBoxYCoord.MinValue = 0;
			textBoxYCoord.Multiline = (bool)(resources.GetObject("textBoxYCoord.Multiline"));
			textBoxYCoord.Name = "textBoxYCoord";
			textBoxYCoord.PasswordChar = (char)(resources.GetObject("textBoxYCoord.PasswordChar"));
			textBoxYCoord.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxYCoord.RightToLeft"));
			textBoxYCoord.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxYCoord.ScrollBars"));
			textBoxYCoord.Size = (System.Drawing.Size)(resources.GetObject("textBoxYCoord.Size"));
			textBoxYCoord.TabIndex = (int)(resources.GetObject("textBoxYCoord.TabIndex"));
			textBoxYCoord.Text = resources.GetString("textBoxYCoord.Text");
			textBoxYCoord.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxYCoord.TextAlign"));
			textBoxYCoord.UseMinMaxRange = false;
			textBoxYCoord.Visible = (bool)(resources.GetObject("textBoxYCoord.Visible"));
			textBoxYCoord.WordWrap = (bool)(resources.GetObject("textBoxYCoord.WordWrap"));
			textBoxYCoord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxYCoord_KeyPress);
			textBoxYCoord.TextChanged += new System.EventHandler(this.textBoxYCoord_TextChanged);
			textBoxYCoord.Leave += new System.EventHandler(this.textBoxYCoord_Leave);
			// 
			// labelYCoord
			// 
			labelYCoord.AccessibleDescription = resources.GetString("labelYCoord.AccessibleDescription");
			labelYCoord.AccessibleName = resources.GetString("labelYCoord.AccessibleName");
			labelYCoord.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelYCoord.Anchor"));
			labelYCoord.AutoSize = (bool)(resources.GetObject("labelYCoord.AutoSize"));
			labelYCoord.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelYCoord.Dock"));
			labelYCoord.Enabled = (bool)(resources.GetObject("labelYCoord.Enabled"));
			labelYCoord.Font = (System.Drawing.Font)(resources.GetObject("labelYCoord.Font"));
			labelYCoord.Image = (System.Drawing.Image)(resources.GetObject("labelYCoord.Image"));
			labelYCoord.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelYCoord.ImageAlign"));
			labelYCoord.ImageIndex = (int)(resources.GetObject("labelYCoord.ImageIndex"));
			labelYCoord.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelYCoord.ImeMode"));
			labelYCoord.Location = (System.Drawing.Point)(resources.GetObject("labelYCoord.Location"));
			labelYCoord.Name = "labelYCoord";
			labelYCoord.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelYCoord.RightToLeft"));
			labelYCoord.Size = (System.Drawing.Size)(resources.GetObject("labelYCoord.Size"));
			labelYCoord.TabIndex = (int)(resources.GetObject("labelYCoord.TabIndex"));
			labelYCoord.Text = resources.GetString("labelYCoord.Text");
			labelYCoord.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelYCoord.TextAlign"));
			labelYCoord.Visible = (bool)(resources.GetObject("labelYCoord.Visible"));
			// 
			// labelZoomUnit
			// 
			labelZoomUnit.AccessibleDescription = resources.GetString("labelZoomUnit.AccessibleDescription");
			labelZoomUnit.AccessibleName = resources.GetString("labelZoomUnit.AccessibleName");
			labelZoomUnit.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelZoomUnit.Anchor"));
			labelZoomUnit.AutoSize = (bool)(resources.GetObject("labelZoomUnit.AutoSize"));
			labelZoomUnit.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelZoomUnit.Dock"));
			labelZoomUnit.Enabled = (bool)(resources.GetObject("labelZoomUnit.Enabled"));
			labelZoomUnit.Font = (System.Drawing.Font)(resources.GetObject("labelZoomUnit.Font"));
			labelZoomUnit.Image = (System.Drawing.Image)(resources.GetObject("labelZoomUnit.Image"));
			labelZoomUnit.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelZoomUnit.ImageAlign"));
			labelZoomUnit.ImageIndex = (int)(resources.GetObject("labelZoomUnit.ImageIndex"));
			labelZoomUnit.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelZoomUnit.ImeMode"));
			labelZoomUnit.Location = (System.Drawing.Point)(resources.GetObject("labelZoomUnit.Location"));
			labelZoomUnit.Name = "labelZoomUnit";
			labelZoomUnit.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelZoomUnit.RightToLeft"));
			labelZoomUnit.Size = (System.Drawing.Size)(resources.GetObject("labelZoomUnit.Size"));
			labelZoomUnit.TabIndex = (int)(resources.GetObject("labelZoomUnit.TabIndex"));
			labelZoomUnit.Text = resources.GetString("labelZoomUnit.Text");
			labelZoomUnit.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelZoomUnit.TextAlign"));
			labelZoomUnit.Visible = (bool)(resources.GetObject("labelZoomUnit.Visible"));
			// 
			// labelXCoordUnit
			// 
			labelXCoordUnit.AccessibleDescription = resources.GetString("labelXCoordUnit.AccessibleDescription");
			labelXCoordUnit.AccessibleName = resources.GetString("labelXCoordUnit.AccessibleName");
			labelXCoordUnit.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelXCoordUnit.Anchor"));
			labelXCoordUnit.AutoSize = (bool)(resources.GetObject("labelXCoordUnit.AutoSize"));
			labelXCoordUnit.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelXCoordUnit.Dock"));
			labelXCoordUnit.Enabled = (bool)(resources.GetObject("labelXCoordUnit.Enabled"));
			labelXCoordUnit.Font = (System.Drawing.Font)(resources.GetObject("labelXCoordUnit.Font"));
			labelXCoordUnit.Image = (System.Drawing.Image)(resources.GetObject("labelXCoordUnit.Image"));
			labelXCoordUnit.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelXCoordUnit.ImageAlign"));
			labelXCoordUnit.ImageIndex = (int)(resources.GetObject("labelXCoordUnit.ImageIndex"));
			labelXCoordUnit.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelXCoordUnit.ImeMode"));
			labelXCoordUnit.Location = (System.Drawing.Point)(resources.GetObject("labelXCoordUnit.Location"));
			labelXCoordUnit.Name = "labelXCoordUnit";
			labelXCoordUnit.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelXCoordUnit.RightToLeft"));
			labelXCoordUnit.Size = (System.Drawing.Size)(resources.GetObject("labelXCoordUnit.Size"));
			labelXCoordUnit.TabIndex = (int)(resources.GetObject("labelXCoordUnit.TabIndex"));
			labelXCoordUnit.Text = resources.GetString("labelXCoordUnit.Text");
			labelXCoordUnit.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelXCoordUnit.TextAlign"));
			labelXCoordUnit.Visible = (bool)(resources.GetObject("labelXCoordUnit.Visible"));
			// 
			// buttonApply
			// 
			buttonApply.AccessibleDescription = resources.GetString("buttonApply.AccessibleDescription");
			buttonApply.AccessibleName = resources.GetString("buttonApply.AccessibleName");
			buttonApply.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonApply.Anchor"));
			buttonApply.BackgroundImage = (System.Drawing.Image)(resources.GetObject("buttonApply.BackgroundImage"));
			buttonApply.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("buttonApply.Dock"));
			buttonApply.Enabled = (bool)(resources.GetObject("buttonApply.Enabled"));
			buttonApply.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("buttonApply.FlatStyle"));
			buttonApply.Font = (System.Drawing.Font)(resources.GetObject("buttonApply.Font"));
			buttonApply.Image = (System.Drawing.Image)(resources.GetObject("buttonApply.Image"));
			buttonApply.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.ImageAlign"));
			buttonApply.ImageIndex = (int)(resources.GetObject("buttonApply.ImageIndex"));
			buttonApply.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("buttonApply.ImeMode"));
			buttonApply.Location = (System.Drawing.Point)(resources.GetObject("buttonApply.Location"));
			buttonApply.Name = "buttonApply";
			buttonApply.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("buttonApply.RightToLeft"));
			buttonApply.Size = (System.Drawing.Size)(resources.GetObject("buttonApply.Size"));
			buttonApply.TabIndex = (int)(resources.GetObject("buttonApply.TabIndex"));
			buttonApply.Text = resources.GetString("buttonApply.Text");
			buttonApply.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.TextAlign"));
			buttonApply.Visible = (bool)(resources.GetObject("buttonApply.Visible"));
			buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// labelRotation
			// 
			labelRotation.AccessibleDescription = resources.GetString("labelRotation.AccessibleDescription");
			labelRotation.AccessibleName = resources.GetString("labelRotation.AccessibleName");
			labelRotation.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelRotation.Anchor"));
			labelRotation.AutoSize = (bool)(resources.GetObject("labelRotation.AutoSize"));
			labelRotation.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelRotation.Dock"));
			labelRotation.Enabled = (bool)(resources.GetObject("labelRotation.Enabled"));
			labelRotation.Font = (System.Drawing.Font)(resources.GetObject("labelRotation.Font"));
			labelRotation.Image = (System.Drawing.Image)(resources.GetObject("labelRotation.Image"));
			labelRotation.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelRotation.ImageAlign"));
			labelRotation.ImageIndex = (int)(resources.GetObject("labelRotation.ImageIndex"));
			labelRotation.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelRotation.ImeMode"));
			labelRotation.Location = (System.Drawing.Point)(resources.GetObject("labelRotation.Location"));
			labelRotation.Name = "labelRotation";
			labelRotation.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelRotation.RightToLeft"));
			labelRotation.Size = (System.Drawing.Size)(resources.GetObject("labelRotation.Size"));
			labelRotation.TabIndex = (int)(resources.GetObject("labelRotation.TabIndex"));
			labelRotation.Text = resources.GetString("labelRotation.Text");
			labelRotation.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelRotation.TextAlign"));
			labelRotation.Visible = (bool)(resources.GetObject("labelRotation.Visible"));
			// 
			// labelDeg
			// 
			labelDeg.AccessibleDescription = resources.GetString("labelDeg.AccessibleDescription");
			labelDeg.AccessibleName = resources.GetString("labelDeg.AccessibleName");
			labelDeg.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDeg.Anchor"));
			labelDeg.AutoSize = (bool)(resources.GetObject("labelDeg.AutoSize"));
			labelDeg.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("labelDeg.Dock"));
			labelDeg.Enabled = (bool)(resources.GetObject("labelDeg.Enabled"));
			labelDeg.Font = (System.Drawing.Font)(resources.GetObject("labelDeg.Font"));
			labelDeg.Image = (System.Drawing.Image)(resources.GetObject("labelDeg.Image"));
			labelDeg.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelDeg.ImageAlign"));
			labelDeg.ImageIndex = (int)(resources.GetObject("labelDeg.ImageIndex"));
			labelDeg.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("labelDeg.ImeMode"));
			labelDeg.Location = (System.Drawing.Point)(resources.GetObject("labelDeg.Location"));
			labelDeg.Name = "labelDeg";
			labelDeg.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("labelDeg.RightToLeft"));
			labelDeg.Size = (System.Drawing.Size)(resources.GetObject("labelDeg.Size"));
			labelDeg.TabIndex = (int)(resources.GetObject("labelDeg.TabIndex"));
			labelDeg.Text = resources.GetString("labelDeg.Text");
			labelDeg.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("labelDeg.TextAlign"));
			labelDeg.Visible = (bool)(resources.GetObject("labelDeg.Visible"));
			// 
			// label1
			// 
			label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			label1.AccessibleName = resources.GetString("label1.AccessibleName");
			label1.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor"));
			label1.AutoSize = (bool)(resources.GetObject("label1.AutoSize"));
			label1.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock"));
			label1.Enabled = (bool)(resources.GetObject("label1.Enabled"));
			label1.Font = (System.Drawing.Font)(resources.GetObject("label1.Font"));
			label1.Image = (System.Drawing.Image)(resources.GetObject("label1.Image"));
			label1.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign"));
			label1.ImageIndex = (int)(resources.GetObject("label1.ImageIndex"));
			label1.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode"));
			label1.Location = (System.Drawing.Point)(resources.GetObject("label1.Location"));
			label1.Name = "label1";
			label1.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft"));
			label1.Size = (System.Drawing.Size)(resources.GetObject("label1.Size"));
			label1.TabIndex = (int)(resources.GetObject("label1.TabIndex"));
			label1.Text = resources.GetString("label1.Text");
			label1.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign"));
			label1.Visible = (bool)(resources.GetObject("label1.Visible"));
			// 
			// comboBoxRotation
			// 
			comboBoxRotation.AccessibleDescription = resources.GetString("comboBoxRotation.AccessibleDescription");
			comboBoxRotation.AccessibleName = resources.GetString("comboBoxRotation.AccessibleName");
			comboBoxRotation.AllowBlank = false;
			comboBoxRotation.AllowFractions = true;
			comboBoxRotation.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxRotation.Anchor"));
			comboBoxRotation.BackgroundImage = (System.Drawing.Image)(resources.GetObject("comboBoxRotation.BackgroundImage"));
			comboBoxRotation.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxRotation.Dock"));
			comboBoxRotation.Enabled = (bool)(resources.GetObject("comboBoxRotation.Enabled"));
			comboBoxRotation.Font = (System.Drawing.Font)(resources.GetObject("comboBoxRotation.Font"));
			comboBoxRotation.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxRotation.ImeMode"));
			comboBoxRotation.IntegralHeight = (bool)(resources.GetObject("comboBoxRotation.IntegralHeight"));
			comboBoxRotation.ItemHeight = (int)(resources.GetObject("comboBoxRotation.ItemHeight"));
			comboBoxRotation.Location = (System.Drawing.Point)(resources.GetObject("comboBoxRotation.Location"));
			comboBoxRotation.MaxDropDownItems = (int)(resources.GetObject("comboBoxRotation.MaxDropDownItems"));
			comboBoxRotation.MaximumValue = 360;
			comboBoxRotation.MaxLength = (int)(resources.GetObject("comboBoxRotation.MaxLength"));
			comboBoxRotation.MinimumValue = -360;
			comboBoxRotation.Name = "comboBoxRotation";
			comboBoxRotation.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxRotation.RightToLeft"));
			comboBoxRotation.Size = (System.Drawing.Size)(resources.GetObject("comboBoxRotation.Size"));
			comboBoxRotation.TabIndex = (int)(resources.GetObject("comboBoxRotation.TabIndex"));
			comboBoxRotation.Text = resources.GetString("comboBoxRotation.Text");
			comboBoxRotation.Value = 0;
			comboBoxRotation.Visible = (bool)(resources.GetObject("comboBoxRotation.Visible"));
			comboBoxRotation.TextChanged += new System.EventHandler(this.comboBoxRotation_TextChanged);
			// 
			// comboBoxZoomUnit
			// 
			comboBoxZoomUnit.AccessibleDescription = resources.GetString("comboBoxZoomUnit.AccessibleDescription");
			comboBoxZoomUnit.AccessibleName = resources.GetString("comboBoxZoomUnit.AccessibleName");
			comboBoxZoomUnit.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxZoomUnit.Anchor"));
			comboBoxZoomUnit.BackgroundImage = (System.Drawing.Image)(resources.GetObject("comboBoxZoomUnit.BackgroundImage"));
			comboBoxZoomUnit.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxZoomUnit.Dock"));
			comboBoxZoomUnit.Enabled = (bool)(resources.GetObject("comboBoxZoomUnit.Enabled"));
			comboBoxZoomUnit.Font = (System.Drawing.Font)(resources.GetObject("comboBoxZoomUnit.Font"));
			comboBoxZoomUnit.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxZoomUnit.ImeMode"));
			comboBoxZoomUnit.IntegralHeight = (bool)(resources.GetObject("comboBoxZoomUnit.IntegralHeight"));
			comboBoxZoomUnit.ItemHeight = (int)(resources.GetObject("comboBoxZoomUnit.ItemHeight"));
			comboBoxZoomUnit.Location = (System.Drawing.Point)(resources.GetObject("comboBoxZoomUnit.Location"));
			comboBoxZoomUnit.MaxDropDownItems = (int)(resources.GetObject("comboBoxZoomUnit.MaxDropDownItems"));
			comboBoxZoomUnit.MaxLength = (int)(resources.GetObject("comboBoxZoomUnit.MaxLength"));
			comboBoxZoomUnit.Name = "comboBoxZoomUnit";
			comboBoxZoomUnit.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxZoomUnit.RightToLeft"));
			comboBoxZoomUnit.Size = (System.Drawing.Size)(resources.GetObject("comboBoxZoomUnit.Size"));
			comboBoxZoomUnit.TabIndex = (int)(resources.GetObject("comboBoxZoomUnit.TabIndex"));
			comboBoxZoomUnit.Text = resources.GetString("comboBoxZoomUnit.Text");
			comboBoxZoomUnit.Visible = (bool)(resources.GetObject("comboBoxZoomUnit.Visible"));
			comboBoxZoomUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxZoomUnit_SelectedIndexChanged);
			// 
			// comboBoxXYUnit
			// 
			comboBoxXYUnit.AccessibleDescription = resources.GetString("comboBoxXYUnit.AccessibleDescription");
			comboBoxXYUnit.AccessibleName = resources.GetString("comboBoxXYUnit.AccessibleName");
			comboBoxXYUnit.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxXYUnit.Anchor"));
			comboBoxXYUnit.BackgroundImage = (System.Drawing.Image)(resources.GetObject("comboBoxXYUnit.BackgroundImage"));
			comboBoxXYUnit.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxXYUnit.Dock"));
			comboBoxXYUnit.Enabled = (bool)(resources.GetObject("comboBoxXYUnit.Enabled"));
			comboBoxXYUnit.Font = (System.Drawing.Font)(resources.GetObject("comboBoxXYUnit.Font"));
			comboBoxXYUnit.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxXYUnit.ImeMode"));
			comboBoxXYUnit.IntegralHeight = (bool)(resources.GetObject("comboBoxXYUnit.IntegralHeight"));
			comboBoxXYUnit.ItemHeight = (int)(resources.GetObject("comboBoxXYUnit.ItemHeight"));
			comboBoxXYUnit.Location = (System.Drawing.Point)(resources.GetObject("comboBoxXYUnit.Location"));
			comboBoxXYUnit.MaxDropDownItems = (int)(resources.GetObject("comboBoxXYUnit.MaxDropDownItems"));
			comboBoxXYUnit.MaxLength = (int)(resources.GetObject("comboBoxXYUnit.MaxLength"));
			comboBoxXYUnit.Name = "comboBoxXYUnit";
			comboBoxXYUnit.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxXYUnit.RightToLeft"));
			comboBoxXYUnit.Size = (System.Drawing.Size)(resources.GetObject("comboBoxXYUnit.Size"));
			comboBoxXYUnit.TabIndex = (int)(resources.GetObject("comboBoxXYUnit.TabIndex"));
			comboBoxXYUnit.Text = resources.GetString("comboBoxXYUnit.Text");
			comboBoxXYUnit.Visible = (bool)(resources.GetObject("comboBoxXYUnit.Visible"));
			comboBoxXYUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxXYUnit_SelectedIndexChanged);
			// 
			// checkBoxEnablePartialWSLoad
			// 
			checkBoxEnablePartialWSLoad.AccessibleDescription = resources.GetString("checkBoxEnablePartialWSLoad.AccessibleDescription");
			checkBoxEnablePartialWSLoad.AccessibleName = resources.GetString("checkBoxEnablePartialWSLoad.AccessibleName");
			checkBoxEnablePartialWSLoad.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxEnablePartialWSLoad.Anchor"));
			checkBoxEnablePartialWSLoad.Appearance = (System.Windows.Forms.Appearance)(resources.GetObject("checkBoxEnablePartialWSLoad.Appearance"));
			checkBoxEnablePartialWSLoad.BackgroundImage = (System.Drawing.Image)(resources.GetObject("checkBoxEnablePartialWSLoad.BackgroundImage"));
			checkBoxEnablePartialWSLoad.CheckAlign = (System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEnablePartialWSLoad.CheckAlign"));
			checkBoxEnablePartialWSLoad.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxEnablePartialWSLoad.Dock"));
			checkBoxEnablePartialWSLoad.Enabled = (bool)(resources.GetObject("checkBoxEnablePartialWSLoad.Enabled"));
			checkBoxEnablePartialWSLoad.FlatStyle = (System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxEnablePartialWSLoad.FlatStyle"));
			checkBoxEnablePartialWSLoad.Font = (System.Drawing.Font)(resources.GetObject("checkBoxEnablePartialWSLoad.Font"));
			checkBoxEnablePartialWSLoad.Image = (System.Drawing.Image)(resources.GetObject("checkBoxEnablePartialWSLoad.Image"));
			checkBoxEnablePartialWSLoad.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEnablePartialWSLoad.ImageAlign"));
			checkBoxEnablePartialWSLoad.ImageIndex = (int)(resources.GetObject("checkBoxEnablePartialWSLoad.ImageIndex"));
			checkBoxEnablePartialWSLoad.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxEnablePartialWSLoad.ImeMode"));
			checkBoxEnablePartialWSLoad.Location = (System.Drawing.Point)(resources.GetObject("checkBoxEnablePartialWSLoad.Location"));
			checkBoxEnablePartialWSLoad.Name = "checkBoxEnablePartialWSLoad";
			checkBoxEnablePartialWSLoad.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxEnablePartialWSLoad.RightToLeft"));
			checkBoxEnablePartialWSLoad.Size = (System.Drawing.Size)(resources.GetObject("checkBoxEnablePartialWSLoad.Size"));
			checkBoxEnablePartialWSLoad.TabIndex = (int)(resources.GetObject("checkBoxEnablePartialWSLoad.TabIndex"));
			checkBoxEnablePartialWSLoad.Text = resources.GetString("checkBoxEnablePartialWSLoad.Text");
			checkBoxEnablePartialWSLoad.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEnablePartialWSLoad.TextAlign"));
			checkBoxEnablePartialWSLoad.Visible = (bool)(resources.GetObject("checkBoxEnablePartialWSLoad.Visible"));
			checkBoxEnablePartialWSLoad.CheckedChanged += new System.EventHandler(this.checkBoxEnablePartialWSLoad_CheckedChanged);
			// 
			// MapViewControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = (bool)(resources.GetObject("$this.AutoScroll"));
			this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
			this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
			this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
			this.Controls.Add(comboBoxXYUnit);
			this.Controls.Add(comboBoxZoomUnit);
			this.Controls.Add(comboBoxRotation);
			this.Controls.Add(label1);
			this.Controls.Add(labelDeg);
			this.Controls.Add(labelRotation);
			this.Controls.Add(buttonApply);
			this.Controls.Add(labelXCoordUnit);
			this.Controls.Add(labelZoomUnit);
			this.Controls.Add(labelYCoord);
			this.Controls.Add(textBoxYCoord);
			this.Controls.Add(textBoxXCoord);
			this.Controls.Add(labelXCoord);
			this.Controls.Add(textBoxMapScale);
			this.Controls.Add(textBoxZoom);
			this.Controls.Add(labelCenterOfWindow);
			this.Controls.Add(labelMapScale);
			this.Controls.Add(labelZoom);
			this.Controls.Add(checkBoxEnablePartialWSLoad);
			this.Enabled = (bool)(resources.GetObject("$this.Enabled"));
			this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
			this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
			this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
			this.Name = "MapViewControl";
			this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
			this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
			this.ResumeLayout(false);

		}
		#endregion

		#region Private helper stuff. These methods aren't public because they generally
		// should not be called from outside this class

		//Called when the apply button is clicked, this method validates and applies all values
		void buttonApply_Click(object sender, System.EventArgs e)
		{
			// The return value is ignored; on failure CheckValues has already shown the message
			// and set focus.
			this.Apply();
		}

		private void checkBoxEnablePartialWSLoad_CheckedChanged(object sender, EventArgs e)
		{
			// Writes straight to the session on every toggle, independent of Apply or
			// ApplyImmediately.
			TeltaTro.Engine.Session.Current.PartialWSLoadingEnabled = checkBoxEnablePartialWSLoad.Checked;
		}
		
		/// <summary>
		/// Applies the settings from the dialog controls to the map.
		/// </summary>
		private void ApplySettings()
		{
			// Pending unit choices are stored first, so they persist even when no view value
			// changed.
			if(this._bApplyPendingZoomUnit)
			{
				Map.CustomProperties[PROP_NAME_ZOOMUNIT] = _pendingZoomUnit;
				_bApplyPendingZoomUnit = false;
			}
			if(this._bApplyPendingCoordUnit)
			{
				Map.CustomProperties[PROP_NAME_XYUNIT] = _pendingCoordUnit;
				_bApplyPendingCoordUnit = false;
			}
			//Now update all the numbers based on the text boxes.
			this.UpdateDialogControls(false);

			DPoint dpNewCenter = new DPoint(m_XCoord, m_YCoord);

			Distance distZoom = new Distance(m_Zoom, _mapZoomUnit);

			// Zoom, scale and center all go through one SetView call, so changing any one of them
			// resends all three.
			bool bApplyView = _bZoomChanged || _bXChanged || _bYChanged || _bScaleChanged;

			// Rotation is skipped for maps whose display coordinate system is read-only;
			// SetRotationText disables the combo in that case.
			if (_bRotationChanged && ! Map.IsDisplayCoordSysReadOnly)
			{
				Map.Rotation = m_Rotation;
				if (OriginalMap != null && OriginalMap != Map &&  ! OriginalMap.IsDisplayCoordSysReadOnly)
					OriginalMap.Rotation = m_Rotation;
			}

			// The center is passed in m_NumCoordSys, so coordinates typed in degrees for a
			// projected map are given to SetView with the matching system.
			if (bApplyView)
			{
				// make sure we use the correct coordinate system
				Map.SetView( dpNewCenter, m_NumCoordSys , distZoom);
				if (OriginalMap != null && OriginalMap!=Map)
					OriginalMap.SetView( dpNewCenter, m_NumCoordSys , distZoom);
			}
			// Clearing the flags means a repeated apply without edits does not call SetView or set
			// the rotation again.
			_bRotationChanged = _bScaleChanged = _bYChanged = _bXChanged = _bZoomChanged = false;
		}

		#region Validators

		void textBoxZoom_Leave(object sender, System.EventArgs e)
		{
			// Leaving an unedited box does nothing. Enter, handled below, applies even without an
			// edit.
			if(_bApplyChangesImmediately)
			{
				//apply changes if the zoom has changed and if the value is valid
				if(_bZoomChanged && this.ValidateZoom())
					ApplySettings();
			}
		}
		
		void textBoxZoom_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				if(_bApplyChangesImmediately && this.ValidateZoom())
					ApplySettings();
				
			}
		}
		
		/// <summary>
		/// In immediate mode an invalid zoom is reverted to the map's values along with scale,
		/// because the two are linked. Otherwise a message is shown and focus moves to the box, but
		/// during CheckValues only for the first failing field. Returns false in both cases.
		/// </summary>
		bool ValidateZoom()
		{
			//if zoom is not valid
			if(!_bZoomValid)
			{
				if(_bApplyChangesImmediately)
				{
					//reset all values to the old ones
					m_Zoom = Map.Zoom.Value;
					SetZoomText();
					_bZoomValid = true;
					_bZoomChanged = false;

					m_MapScale = Map.Scale;
					SetScaleText();
					_bScaleValid = true;
					_bScaleChanged = false;
				}
				else if(! _bValidatingEntireControl || (_bValidatingEntireControl && (! _bValidateEntireControlFailed)))
				{
					ShowNumericError(GetResources().GetString("ChangeViewDialog.ZoomFieldName"));
					this.textBoxZoom.Focus();
					_bValidateEntireControlFailed = true;
				}
				return false;
			}
			return true;
		}
		
		void SetZoomText()
		{
			// Blocks the recomputation in textBoxZoom_TextChanged; that handler still marks the
			// zoom as changed.
			_bRespondToTextChanges = false;

			textBoxZoom.Text = this.FormatWithSignificantDigits(this.m_Zoom, this._zoomDigits);
			
			_bRespondToTextChanges = true;
		}

		void SetScaleText()
		{
			_bRespondToTextChanges = false;

			textBoxMapScale.Text = this.FormatWithSignificantDigits(this.m_MapScale, this._scaleDigits);
			
			_bRespondToTextChanges = true;
		}

		void SetXText()
		{
			// X and Y use a fixed decimal count from SetCoordDecimals rather than a
			// significant-digit budget, so both boxes show the same precision.
			textBoxXCoord.Text = 
                this.m_XCoord.ToString("N" + _coordDecimals);
		}

		void SetYText()
		{
            this.textBoxYCoord.Text =
                this.m_YCoord.ToString("N" + _coordDecimals);
		}

		void SetRotationText()
		{
            comboBoxRotation.Enabled = !Map.IsDisplayCoordSysReadOnly;
			// Reads the map's rotation, not m_Rotation, so the combo always shows what the map
			// currently has.
			comboBoxRotation.Value = Map.Rotation;
		}

		// Formats a double for displaying in one of the text fields.  It limits the number of digits to _digits
		string FormatWithSignificantDigits(double val, int digits)
		{
			// Example: zoom 2.5 with 4 digits gives "N3", shown as "2.500"; scale 25000 with 3
			// digits gives "N0", shown as "25,000" in a culture using commas.
			return val.ToString("N" + this.GetDecimalPlaces(val, digits));
		}

		/// <summary>
		/// Decimal count is the digit budget minus the count of integer digits, with values under
		/// 0.1 and 0.01 getting one and two extra places. Examples with digits 7: 123456.7 gives 1
		/// and 4500000 gives 0. The count never goes below 0.
		/// </summary>
		int GetDecimalPlaces(double val, int digits)
		{
			//see how many decimal places after the point are shown to determine the total length of the string
			int decPlaces = 0;
			double d = Math.Abs(val);
			if(d < 0.01)
				decPlaces = digits + 2;
			else if(d < 0.1)
				decPlaces = digits + 1;
			else if(d < 1)
				decPlaces = digits;
			else if(d < 10)
				decPlaces = digits - 1;
			else if(d < 100)
				decPlaces = digits - 2;
			else if(d < 1000)
				decPlaces = digits - 3;
			else if(d < 10000)
				decPlaces = digits - 4;
			else if(d < 100000)
				decPlaces = digits - 5;
			else if(d < 1000000)
				decPlaces = digits - 6;
			else
				decPlaces = digits - 7;
			decPlaces = Math.Max(decPlaces, 0);

			return decPlaces;
		}

		void textBoxMapScale_Leave(object sender, System.EventArgs e)
		{
			if(_bApplyChangesImmediately)
			{
				//apply changes if the scale has changed and if the value is valid
				if(_bScaleChanged && this.ValidateScale())
					ApplySettings();
			}
		}

		void textBoxMapScale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				if(_bApplyChangesImmediately && this.ValidateScale())
					ApplySettings();
				
			}
		}

		void ShowNumericError(string fieldname)
		{
			MessageBox.Show(String.Format(GetResources().GetString("Dialog.FieldInvalidNumericFormat"), fieldname), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Mirrors ValidateZoom: an invalid scale reverts both zoom and scale in immediate mode, or
		/// reports an error once per CheckValues pass otherwise.
		/// </summary>
		bool ValidateScale()
		{
			//if scale is not valid
			if(!_bScaleValid)
			{
				if(_bApplyChangesImmediately)
				{
					//reset all values to the old ones
					m_Zoom = Map.Zoom.Value;
					SetZoomText();
					_bZoomValid = true;
					_bZoomChanged = false;

					m_MapScale = Map.Scale;
					SetScaleText();
					_bScaleValid = true;
					_bScaleChanged = false;
				}
				else if(! _bValidatingEntireControl || (_bValidatingEntireControl && (! _bValidateEntireControlFailed)))
				{
					ShowNumericError(GetResources().GetString("ChangeViewDialog.MapScaleFieldName"));
					this.textBoxMapScale.Focus();
					_bValidateEntireControlFailed = true;
				}
				return false;
			}
			return true;
		}

		bool ValidateX()
		{
			//if X is not valid
			if(!_bXValid)
			{
				// Rewrites the box from m_XCoord, which holds the last value read from the map or
				// applied.
				if(_bApplyChangesImmediately)
				{
					//reset all values to the old ones
					SetXText();
					_bXValid = true;
					_bXChanged = false;
				}
				else if(! _bValidatingEntireControl || (_bValidatingEntireControl && (! _bValidateEntireControlFailed)))
				{
					ShowNumericError(GetResources().GetString("ChangeViewDialog.XCoordFieldName"));
					this.textBoxXCoord.Focus();
					_bValidateEntireControlFailed = true;
				}
				return false;
			}
			return true;
		}
		
		bool ValidateY()
		{
			//if Y is not valid
			if(!_bYValid)
			{
				if(_bApplyChangesImmediately)
				{
					//reset all values to the old ones
					SetYText();
					_bYValid = true;
					_bYChanged = false;
				}
				else if(! _bValidatingEntireControl || (_bValidatingEntireControl && (! _bValidateEntireControlFailed)))
				{
					ShowNumericError(GetResources().GetString("ChangeViewDialog.YCoordFieldName"));
					this.textBoxYCoord.Focus();
					_bValidateEntireControlFailed = true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rotation has no error message; comboBoxRotation_TextChanged marks it valid on every
		/// edit.
		/// </summary>
		bool ValidateRotation()
		{
			//if rotation is not valid
			if(!_bRotationValid)
			{
				if(_bApplyChangesImmediately)
				{
					//reset all values to the old ones
					SetRotationText();
					_bRotationValid = true;
					_bRotationChanged = false;
				}
				return false;
			}
			return true;
		}

		void textBoxXCoord_Leave(object sender, System.EventArgs e)
		{
			if(_bApplyChangesImmediately)
			{
				//only check this if the value has changed
				if(_bXChanged)
				{
					if(this.ValidateX())
						ApplySettings();
				}
			}
		}

		void textBoxXCoord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				if(_bApplyChangesImmediately && this.ValidateX())
					ApplySettings();
				
			}
		}

		void textBoxYCoord_Leave(object sender, System.EventArgs e)
		{
			if(_bApplyChangesImmediately)
			{
				if(_bYChanged)
				{
					if(this.ValidateY())
						ApplySettings();
				}
			}
		}

		void textBoxYCoord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				if(_bApplyChangesImmediately && this.ValidateY())
					ApplySettings();
				
			}
		}

		#endregion //validators

		#region Handlers for the text changed events

		void textBoxZoom_TextChanged(object sender, System.EventArgs e)
		{
			// Set before the guard, so edits made by the control itself also count as changes.
			_bZoomChanged = true;
			// When the scale handler wrote this text, m_ScaleChanging is set and nothing is
			// recomputed, which stops zoom and scale from updating each other in a loop.
			if ( ! this.m_ScaleChanging && _bRespondToTextChanges)
			{
				string val = textBoxZoom.Text;
				try
				{
					double d = double.Parse(val);
					//zoom can never be less than or equal to 0
					if(d > 0)
					{
						//Critical for this variable to be blocked. Prevents the zoom text from being
						//updated with its own value.
						this.m_ZoomChanging = true;

                        // Scale follows from the zoom distance, the map's pixel width and its
                        // horizontal DPI; the assignment to textBoxMapScale.Text runs the scale
                        // handler at once, which only marks scale as changed because
                        // m_ZoomChanging is set.
                        double scale = TeltaTro.Mapping.Map.ScaleFromZoom(
                            new Distance(d, this._mapZoomUnit), Map.Size.Width, Map.DpiX);
                        textBoxMapScale.Text = FormatWithSignificantDigits(scale, this._scaleDigits);
						
                        this.m_Zoom = d;
                        this.m_MapScale = scale;

						this.m_ZoomChanging = false;

						// Both become valid because the scale text was just regenerated from a
						// good zoom.
						_bZoomValid = _bScaleValid = true;
					}
					else
					{
						// Zero and negative values are rejected here rather than by the text box,
						// which is configured with AllowZero and AllowNegative.
						_bZoomValid = false;
					}
				}
				catch(System.FormatException)
				{
					// Blank text also lands here, because Parse throws on an empty string.
					_bZoomValid = false;
				}
				catch (System.OverflowException)
				{
					_bZoomValid = false;
				}
			}
		}

		void textBoxMapScale_TextChanged(object sender, System.EventArgs e)
		{
			_bScaleChanged = true;
			if ( ! this.m_ZoomChanging && _bRespondToTextChanges)
			{
				string val = textBoxMapScale.Text;
				try
				{
					double d = Double.Parse(val);

					//scale can never be less than or equal to 0
					if(d > 0)
					{
						//Prevents the scale text from being updated with its own value.
						this.m_ScaleChanging = true;

						Distance distZoom;
						// The inverse of ScaleFromZoom: the zoom distance for this scale, the
						// map's width and DPI, expressed in the currently chosen zoom unit.
						distZoom = TeltaTro.Mapping.Map.ZoomFromScale(d, Map.Size.Width, Map.DpiX, _mapZoomUnit);

						textBoxZoom.Text = this.FormatWithSignificantDigits(distZoom.Value, this._zoomDigits);
						m_Zoom = distZoom.Value;
                        this.m_MapScale = d;
                        
						this.m_ScaleChanging = false;
						_bScaleValid = _bZoomValid = true;
					}
					else
					{
						_bScaleValid = false;
					}
				}
				catch(System.FormatException)
				{
					_bScaleValid = false;
				}
				catch (System.OverflowException)
				{
					_bScaleValid = false;
				}
			}
		}

		void textBoxXCoord_TextChanged(object sender, System.EventArgs e)
		{
			// Only validity is recorded here; the number is parsed again in UpdateDialogControls
			// when applying.
			_bXChanged = true;
			try
			{
				double.Parse(this.textBoxXCoord.Text);
				_bXValid = true;
			}
			catch(System.FormatException)
			{
				_bXValid = false;
			}
			catch (System.OverflowException)
			{
				_bXValid = false;
			}
		}

		void textBoxYCoord_TextChanged(object sender, System.EventArgs e)
		{
			_bYChanged = true;
			try
			{
				double.Parse(this.textBoxYCoord.Text);
				_bYValid = true;
			}
			catch(System.FormatException)
			{
				_bYValid = false;
			}
			catch (System.OverflowException)
			{
				_bYValid = false;
			}
		}
		#endregion text changed event handlers

		#region combo box handlers
		void comboBoxRotation_TextChanged(object sender, System.EventArgs e)
		{
			_bRotationChanged = true;
			// The combo enforces its own numeric range, so every text change is treated as valid.
			_bRotationValid = true;
			if(_bApplyChangesImmediately)
			{
				if(this.ValidateRotation())
					this.ApplySettings();
			}
		}
		void comboBoxZoomUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// m_Zoom is converted from the old _mapZoomUnit before ApplyZoomUnit replaces that
			// unit. Example: 2 Mile becomes about 3.219 Kilometer, so the same width is kept.
			if(! this._bIgnoreChanges)
				m_Zoom = TeltaTro.Geometry.CoordSys.ConvertDistanceUnits(this.comboBoxZoomUnit.DistanceUnit, m_Zoom, _mapZoomUnit);
			this.ApplyZoomUnit(this.comboBoxZoomUnit.DistanceUnit);
			if(! this._bIgnoreChanges)
			{
				// With immediate mode the unit is stored in the map's properties at once;
				// otherwise it waits for ApplySettings.
				if(this.ApplyImmediately)
					Map.CustomProperties[PROP_NAME_ZOOMUNIT] = comboBoxZoomUnit.DistanceUnit;
				else
				{
					_bApplyPendingZoomUnit = true;
					_pendingZoomUnit = comboBoxZoomUnit.DistanceUnit;
				}
				// The zoom text was just rewritten from a valid number, so earlier parse errors no
				// longer apply.
				this._bZoomValid = this._bScaleValid = true;
				if(this._bApplyChangesImmediately && this.ValidateZoom())
					ApplySettings();
			}
		}

		/// <summary>
		/// Also runs during Setup and while changes are ignored; the label and text update either
		/// way, but the scale recomputation is skipped then.
		/// </summary>
		void ApplyZoomUnit(TeltaTro.Geometry.DistanceUnit du)
		{
			_mapZoomUnit = du;
			m_MapUnits = TeltaTro.Geometry.CoordSys.DistanceUnitAbbreviation(_mapZoomUnit);
			this.labelZoomUnit.Text = m_MapUnits;
			SetZoomText();
			// The zoom text is reread in the new unit, and the handler recomputes the
			// scale from it.
			if(! _bIgnoreChanges)
				textBoxZoom_TextChanged(textBoxZoom, EventArgs.Empty);

		}

		void comboBoxXYUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs even when changes are ignored. It rereads the center from the map, so unapplied
			// X/Y edits are replaced.
			ApplyCooordinateUnit(this.comboBoxXYUnit.DistanceUnit);
			if(! this._bIgnoreChanges)
			{
				if(this.ApplyImmediately)
					Map.CustomProperties[PROP_NAME_XYUNIT] = comboBoxXYUnit.DistanceUnit;
				else
				{
					_bApplyPendingCoordUnit = true;
					_pendingCoordUnit = comboBoxXYUnit.DistanceUnit;
				}
				// The boxes now hold freshly formatted values, so earlier parse errors are
				// cleared.
				this._bXValid = this._bYValid = true;
			}

		}
		/// <summary>
		/// Matching the display units means no conversion is needed. Any other choice switches to a
		/// fixed coordinate system built by the factory, with a transform back to the display
		/// system. The map center is then converted, and the precision and text are refreshed.
		/// </summary>
		void ApplyCooordinateUnit(TeltaTro.Geometry.DistanceUnit du)
		{
			m_CoordUnits = TeltaTro.Geometry.CoordSys.DistanceUnitAbbreviation(du);
			this.labelXCoordUnit.Text = m_CoordUnits;
			DPoint dpCenter;
			if(du == Map.GetDisplayCoordSys().Units)
			{
				this.m_Transformer = null;
				this.m_NumCoordSys = Map.GetDisplayCoordSys();
			}

			else
			{
				Map.GetDisplayCoordSys();
				TeltaTro.Geometry.CoordSysFactory csf = new TeltaTro.Geometry.CoordSysFactory();
				this.m_NumCoordSys = csf.CreateCoordSys("teltatro:coordsys 1,62");

				this.m_Transformer = new TeltaTro.Geometry.CoordinateTransform(m_NumCoordSys, Map.GetDisplayCoordSys());
			}

			dpCenter = Map.Center;
			// The transformer was built with m_NumCoordSys first and the display system second;
			// CoordSys2ToCoordSys1 takes the display-system center into the numeric system.
			if (this.m_Transformer != null)
				dpCenter = this.m_Transformer.CoordSys2ToCoordSys1(dpCenter );
			this.m_XCoord = dpCenter.x;
			this.m_YCoord = dpCenter.y;
			// Precision is recomputed after the center is read because, for units without a fixed
			// rule, it depends on the size of X and Y.
			this.SetCoordDecimals();
			this.SetXText();
			this.SetYText();
			
		}
		#endregion //combo box handlers

		#endregion //private methods
	}
}
