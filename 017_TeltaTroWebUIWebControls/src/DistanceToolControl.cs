using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using TeltaTro.Web.UI;
using TeltaTro.Geometry;
using TeltaTro.Mapping;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Distance Map Tool control.  This tool computes and displays the distance between points
	/// the user clicks on the map.
	/// </summary>
	/// <remarks>The Distance Map Tool works like the Pan, Zoom In and Zoom Out tools in that it relies
	/// on a separate Map Control object to interact with the map.
	/// If designing with an ASP.NET editor, such as Microsoft Visual Studio.NET, the DistanceControl
	/// can be dropped onto the form- this will automatically create a corresponding MapControl
	/// control.  Alternatively, the MapControl can be dragged onto the form first then the user
	/// must add and DistanceControls and set the MapID property to the ID of the MapControl.
	/// If not using an editor than an instance of a MapControl can be added and the ID property
	/// set.  When constructing the DistanceControl the MapControl instance can be used to create
	/// the MapToolEventHandler delegate object.  If using the control via XML the MapID the corresponding
	/// MapControl can be specified through the MapID property.</remarks>
	/// <example>The following example creates a DistanceTool and programmatically specifies its corresponding
	/// MapControl.  A TextBox is also created to display the computed distance.  
	/// <code>
	/// TeltaTro.Web.UI.WebControls.DistanceToolControl distTool = new
	/// TeltaTro.Web.UI.WebControls.DistanceToolControl();
	/// this.Controls.Add(distTool);
	/// 
	/// mapControl = new TeltaTro.Web.UI.WebControls.MapControl();
	/// distTool.SetMapControl(mapControl);
	/// mapControl.OnInit(null);
	/// 
	/// TextBox distText = new TextBox();
	///	this.Controls.Add(distText);
	/// TXT_DisplayDistance = distText;
	/// 
	/// // hook up tool event
	///	distTool.DistanceComputed +=new
	///	TeltaTro.Web.UI.WebControls.DistanceComputedEventHandler(this.distTool_DistanceComputed);
	///	}
	///	
	///	private void distTool_DistanceComputed(object sender,TeltaTro.Web.UI.DistanceToolEventArgs e)
	///	{
	///	  TXT_DisplayDistance.Text = String.Format("{0}: {1}",
	///	  e.DistanceType,e.DistanceValue.ToString("0.0000"));
	///	}</code></example>
	[ToolboxItem(false)]
	[ToolboxData("<{0}:DistanceToolControl runat=server></{0}:DistanceToolControl>")]
	[System.ComponentModel.Designer("TeltaTro.Design.Web.DistanceToolControlDesigner,  TeltaTro.Design, Version=9.3.0.93, Culture=neutral,\tPublicKeyToken=93e298a0f6b95eb1")]
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false)]
	public class DistanceToolControl : ToolControl
	{
		/// <summary>
		/// Holds the display coordinate system last read by SetValidDistanceType. It stays null
		/// until a map control is set, and it keeps its old value if the map control is later lost.
		/// </summary>
		private CoordSys _csys;
		/// <summary>
		/// Private key object for the DistanceComputed handler in the control's Events list. A
		/// fresh object per instance means no other key can collide with it.
		/// </summary>
		private readonly Object _distanceComputedEventHandler = new Object();
		/// <summary>
		/// Construct a new DistanceControl.
		/// </summary>
		public DistanceToolControl()
		{
			this.TooltipText = L10NUtils.Resources.GetString("DistanceMapToolHelpText");
			// The cursor file name is built from the tool name, so renaming
			// DistanceMapTool.Toolname also changes which .cur file is requested.
			crsorImageUrl = ((TeltaTroMapTool.GetResourcePath()) + "/" + DistanceMapTool.Toolname + ".cur");
		}

		/// <summary>
		/// Method of setting the MapControl via a reference to a MapControl object created via
		/// other calls such as the DataSetControl.Open method
		/// </summary>
		/// <param name="mapcontrol">a map control </param>
		public void SetMapControl(MapControl mapcontrol)
		{
			// A null argument means the map control is looked up by MapID on the page. If MapID is
			// unset, the current map control is left as it is.
			if (mapcontrol == null)
			{
				if (this.MapID == null)
					return;
				// When no control with that ID exists, or it is not a MapControl, the result is
				// null and any earlier map control is replaced by null.
				this.mapControl = this.Page.FindControl(this.MapID) as MapControl;
			}
			else
			{
				// A supplied control is taken only when its ID equals MapID. On a mismatch the
				// call is ignored silently, so MapID must be set first.
				if (mapcontrol.ID == this.MapID)
					this.mapControl = mapcontrol;
			}
		}

		/// <summary>
		///  Sets the distance type to one of valid types based on
		///  whether the Display Coordinate system is Earth or NonEarth.
		/// </summary>
		public void SetValidDistanceType()
		{
			// Without a map control the cached _csys from an earlier call is reused.
			if (this.mapControl != null)
				this._csys = ((FeatureViewer)this.mapControl.Map).GetDisplayCoordSys();
			 
			// Only Earth and NonEarth change the type. Any other coordinate system type, or no
			// coordinate system at all, leaves DistanceType as it was.
			if (this._csys != null && this._csys.Type == CoordSysType.Earth)
				this.DistanceType = DistanceType.Spherical;
			
			if (this._csys != null && this._csys.Type == CoordSysType.NonEarth)
				this.DistanceType = DistanceType.Cartesian;
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		} // End Init

		/// <summary>
		/// Hooks up the corresponding MapTool and validates the DistanceType set.
		/// </summary>
		/// <param name="e">EventArgs instance containing event data. </param>
		protected override void OnLoad(EventArgs e)
		{	
			base.OnLoad(e);
			// Binds to the last DistanceMapTool in the map's tool list. If the list holds none,
			// MapTool keeps any value it already had.
			if (this.mapControl != null)
			{
				foreach (MapTool mapTool in this.mapControl.MapTools)
				{
					if (mapTool is DistanceMapTool)
						this.MapTool = (mapTool as DistanceMapTool);
				}
				if (this.MapTool != null)
					((TeltaTroMapTool)this.MapTool).MapToolAction += new MapToolActionEventHandler(this.OnMapToolAction);
			}

		
			// The tool is given the type and unit as they stand at Load. Changing these properties
			// later in the same request does not update the tool.
			if (this.MapTool != null)
			{
				((DistanceMapTool)this.MapTool).DistanceComputed += new DistanceComputedEventHandler(this.OnDistanceComputed);
				((DistanceMapTool)this.MapTool).DistanceType = this.DistanceType;
				((DistanceMapTool)this.MapTool).DistanceUnit = this.DistanceUnit;
			}
		}

		/// <summary>
		/// Validates to see that the DistanceType is valid based on display CoordSys.
		/// </summary>
		public void ValidateDistanceType()
		{
			// Make sure the distance type was set corretly based on the display of the MapControl in use.
			if (this.mapControl != null)
			{
				// The coordinate system is read fresh here rather than from _csys, so this check
				// does not depend on SetValidDistanceType having run.
				CoordSys csys = ((FeatureViewer)this.mapControl.Map).GetDisplayCoordSys();
				if (csys != null && csys.Type == CoordSysType.Earth)
				{
					if (this.DistanceType == DistanceType.Cartesian)
						throw (new ArgumentException(L10NUtils.Resources.GetString("InvDistTypeForLatLong"), "DistanceType"));
				}

				if (csys != null && csys.Type == CoordSysType.NonEarth)
				{
					if (this.DistanceType == DistanceType.Spherical)
						throw (new ArgumentException(L10NUtils.Resources.GetString("InvDistTypeForNonEarth"), "DistanceType"));
				}
			}
		}
		#region Private Methods

		/// <summary>
		/// Recreates the delegate after DistanceControl instance has been unserialized from the ViewState
		/// </summary>
		/// <param name="savedState">The object that represents the state to be restored to the control.</param>
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			// The handler and settings are reattached after view state restore so the tool raises
			// events on postback. If OnLoad also runs with MapTool set, the same handler is added
			// a second time.
			if (this.MapTool != null)
			{
				((DistanceMapTool)this.MapTool).DistanceComputed += new DistanceComputedEventHandler(this.OnDistanceComputed);
				((DistanceMapTool)this.MapTool).DistanceType = this.DistanceType;
				((DistanceMapTool)this.MapTool).DistanceUnit = this.DistanceUnit;
			}


		}//End LoadViewState
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets/Sets the DistanceType property for the DistanceControl.
		/// </summary>
		[Category("Mapping")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceModeAttribute(PersistenceMode.Attribute)]
		public DistanceType DistanceType
		{
			get
			{
				// With no stored value the type defaults to Spherical. For a NonEarth display this
				// default makes ValidateDistanceType throw.
				if (this.ViewState["DistanceType"] == null)
					return DistanceType.Spherical;
				else
					return (DistanceType)this.ViewState["DistanceType"];
			}
			set
			{
				this.ViewState["DistanceType"] = value;
			}
		}//end DistanceType
		
		/// <summary>
		/// Gets/Sets the DistanceUnit property for the DistanceControl.
		/// </summary>
		[Category("Mapping")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceModeAttribute(PersistenceMode.Attribute)]
		public DistanceUnit DistanceUnit
		{
			get
			{
				// With no stored value the unit defaults to Mile.
				if (this.ViewState["DistanceUnit"] == null)
					return DistanceUnit.Mile;
				else
					return (DistanceUnit)this.ViewState["DistanceUnit"];
		}
			set
			{
				this.ViewState["DistanceUnit"] = value;
			}
		}//end DistanceUnit
		#endregion Public Properties

		#region Event Code
		/// <summary>
		/// Occurs when the Distance Tool is used to calculate distance between two points.  Provides
		/// computed distance value.
		/// </summary>        
		public event DistanceComputedEventHandler DistanceComputed
		{
			add
			{
				this.Events.AddHandler(this._distanceComputedEventHandler, value);
			}
			remove
			{
				this.Events.RemoveHandler(this._distanceComputedEventHandler, value);
			}
		}
		/// <summary>
		/// Invokes the assigned DistanceComputedEventHandler.
		/// </summary>
		/// <param name="sender">object that raises the event.</param>
		/// <param name="e">A DistanceEventArgs that contains the event data.</param>
		private void OnDistanceComputed(object sender, DistanceToolEventArgs e)
		{
			// Validation runs before subscribers are notified, so a type that does not suit the
			// current display raises ArgumentException and no DistanceComputed handler runs.
			this.ValidateDistanceType();
			
			//raise this event to inform the user of the computed distance
			DistanceComputedEventHandler distanceComputedHandler = (DistanceComputedEventHandler)this.Events[this._distanceComputedEventHandler];
			// With no subscribers the computed distance is dropped.
			if (distanceComputedHandler != null)
				distanceComputedHandler(this, e);
		}

		#endregion
	}
}
