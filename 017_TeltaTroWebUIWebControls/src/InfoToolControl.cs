using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using TeltaTro.Web.UI;
using TeltaTro.Data;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// A tool to return features from the Feature layers of a Map covered by the returned features.
	/// A feature is covered by the returned features if the feature is inside or overlapping with 
	/// a rectanglular tolerance of TOLERANCE_FEET, or in the case of a polygon or a line feature,
	/// it covers that location.
	/// </summary>
	/// <remarks>The Info Tool works like the Pan, Zoom In and Zoom Out tools in that it relies
	/// on a separate Map Control object to interact with the map.
	/// If designing with an ASP.NET editor, such as Microsoft Visual Studio.NET, the InfoControl
	/// can be dropped onto the form- this will automatically create a corresponding MapControl
	/// control.  Alternatively, the MapControl can be dragged onto the form first then the user
	/// must add an InfoControls and set the MapID property to the ID of the MapControl.
	/// If not using an editor than an instance of a MapControl can be added and the ID property
	/// set.  When constructing the InfoControl the MapControl instance can be used to create
	/// the MapToolEventHandler delegate object.  If using the control via XML the corresponding
	/// MapControl can be specified through the MapID property.</remarks>
	/// <example>The following example creates an InfoTool and programmatically specifies its corresponding
	/// MapControl.  A grid and a label are also created to display the retrieved feature info.
	/// <code>
	/// TeltaTro.Web.UI.WebControls.InfoToolControl infoTool = new
	/// TeltaTro.Web.UI.WebControls.InfoToolControl();
	/// this.Controls.Add(infoTool);
	/// 
	/// mapControl = new TeltaTro.Web.UI.WebControls.MapControl();
	/// infoTool.SetMapControl(mapControl);
	/// mapControl.OnInit(null);
	/// 
	/// TeltaTro.Web.UI.WebControls.DataGridControl grid = new
	/// TeltaTro.Web.UI.WebControls.DataGridControl();
	///	this.Controls.Add(grid);
	///	_gridControl = grid;
	///	
	///	Label selectedFeatureInfoLabel = new Label();
	///	this.Controls.Add(selectedFeatureInfoLabel);
	///	LB_SelectedFeatures = selectedFeatureInfoLabel;
	///	
	///	// hook up tool event
	///	infoTool.InfoRetrieved +=new TeltaTro.Web.UI.WebControls.InfoRetrievedEventHandler(infoTool_InfoRetrieved);
	///}
	///	
	///	private void infoTool_InfoRetrieved(object sender, TeltaTro.Web.UI.InfoToolEventArgs e)
	///	{
	///	  // Create a data set with all the selected datasets.
	///	  DataSet infoSet = new DataSet();
	///	  
	///	  foreach (IResultSetFeatureCollection resultSet in e.Features)
	///	  {
	///	    DataTable resultsTable = resultSet.GetDataTable();
	///	    infoSet.Tables.Add(resultsTable);
	///	    }
	///	  // Handle the case for when there is no feature info found.
	///	if (infoSet.Tables.Count>0)
	///	{
	///	  LB_SelectedFeaturesInfo.Text = L10NUtils.Resources.GetString("InfoMapToolLabelText");
	///	  IX_ResultsGrid.DataSource = infoSet;
	///	  IX_ResultsGrid.DataBind();
	///	  }
	///	  else
	///	  {
	///	    LB_SelectedFeature.Text =  L10NUtils.Resources.GetString("InfoMapToolLabelTextNoResults");
	///	  }      
	///	}</code></example>
	[ToolboxItem(false)]
	[ToolboxData("<{0}:InfoToolControl runat=server></{0}:InfoToolControl>")]
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.", false)]
	public class InfoToolControl : ToolControl
	{
		/// <summary>
		/// Private key object for the InfoRetrieved handler in the control's Events list.
		/// </summary>
		private readonly Object _infoRetrievedEventHandler = new Object();
		/// <summary>
		/// Construct a new InfoControl.
		/// Set the tool image, and set the default controlType to InfoControl.
		/// </summary>
		public InfoToolControl() : base()
		{
			this.TooltipText = L10NUtils.Resources.GetString("InfoMapToolHelpText");
			// The cursor path depends on InfoMapTool.Toolname matching a .cur file under the
			// resource path.
			crsorImageUrl = ((TeltaTroMapTool.GetResourcePath()) + "/" + InfoMapTool.Toolname + ".cur");
		}
		/// <summary>
		/// Hooks up the corresponding MapTool if it exists and adds the InfoRetrieved EventHandler.
		/// </summary>
		/// <remarks>The InfoRetrieved event handler should always be added last so that any custom
		/// edits made to the MapTool are performed prior to the InfoRetrieved event being raised.
		/// </remarks>
		/// <param name="e">EventArgs instance containing the event data. </param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Binds to the last InfoMapTool in the map's tool list. If none is found, MapTool
			// keeps any earlier value.
			if (this.mapControl != null)
			{
				foreach (MapTool mapTool in this.mapControl.MapTools)
				{
					if (mapTool is InfoMapTool)
						this.MapTool = (mapTool as InfoMapTool);
				}
				if (this.MapTool != null)
					((TeltaTroMapTool)this.MapTool).MapToolAction += new MapToolActionEventHandler(this.OnMapToolAction);
			}
			if (this.MapTool != null)
				((InfoMapTool)this.MapTool).InfoRetrieved += new InfoRetrievedEventHandler(this.OnInfoRetrieved);
		}
				
		#region Event Code

		/// <summary>
		/// Occurs when the InfoTool has retrieved feature info.  Provides features retrieved
		/// and map elements involved in MapTool action.
		/// </summary>     
		public event InfoRetrievedEventHandler InfoRetrieved
		{
			add
			{
				this.Events.AddHandler(this._infoRetrievedEventHandler, value);
			}
			remove
			{
				this.Events.RemoveHandler(this._infoRetrievedEventHandler, value);
			}
		}
		/// <summary>
		/// Invokes the assigned InfoRetrievedEventHandler
		/// </summary>
		/// <param name="sender">object that raises the event</param>
		/// <param name="e">A InfoMapToolEventArgs that contains the event data</param>
		private void OnInfoRetrieved(object sender, InfoToolEventArgs e)
		{
			// Raise this event to inform the developer.
			InfoRetrievedEventHandler infoRetrievedHandler = (InfoRetrievedEventHandler)this.Events[this._infoRetrievedEventHandler];
			// With no subscribers the retrieved features are dropped. Subscribers receive this
			// control as the sender, not the map tool.
			if (infoRetrievedHandler != null)
			{
				infoRetrievedHandler(this, e);
			}
		}
		#endregion //Event Code	
	}

}
