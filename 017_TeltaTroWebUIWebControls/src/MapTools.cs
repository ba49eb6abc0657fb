using System;
using System.Collections;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// MapTools class contains a collection of MapTool.
	/// </summary>
	/// <seealso cref="System.Collections.ArrayList"/>
	/// <seealso cref="TeltaTro.Web.UI.WebControls.MapTool"/>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class MapTools : ArrayList
	{
		private MapTool _currentTool;
		private MapControl _map;

		/// <summary>
		/// The stock tools are registered on construction, so CurrentTool can be set by name at
		/// once.
		/// </summary>
		public MapTools(MapControl map) 
		{
			_map = map;
			LoadStockTools();
		}

		/// <summary>
		/// Loads stock WebToolbar stockTools
		/// </summary> 
		private void LoadStockTools() 
		{
			//	Construct and register the standard tools.
			this.Add(new ZoomInMapTool()); 
			// GetToolByName returns the first match, so this order decides which tool wins if two
			// share a name.
			this.Add(new ZoomOutMapTool()); 
			this.Add(new PanMapTool()); 
			this.Add(new CenterMapTool());
			this.Add(new PointSelectionMapTool()); 
			this.Add(new RadiusSelectionMapTool()); 
			this.Add(new RectangleSelectionMapTool()); 
			this.Add(new PolygonSelectionMapTool());
			this.Add(new DistanceMapTool());
			this.Add(new InfoMapTool());
		}

		/// <summary>
		/// Sets the specified stock MapTool by name.
		/// </summary>
		private void SetCurrentTool(string name) 
		{
			// An unregistered name leaves no current tool.
			_currentTool = GetToolByName(name);
		}

		/// <summary>
		/// Sets the InternalCurrentTool property.
		/// </summary>
		internal string InternalCurrentTool 
		{
			get 
			{
				if (_currentTool != null) 
				{
					return _currentTool.Name;
				}
				return null;
			}
			set 
			{
				SetCurrentTool(value);
			}
		}

		/// <summary>
		/// Execute the current tool by name on map tile coordinate.
		/// Called by MappingToolbar.ExecuteTool().
		/// </summary> 
		internal void ExecuteCurrentTool(string pointsDataString, ArrayList selLayers) 
		{
			// A current tool must be set first. The tool runs against the Map held by the
			// control's MapExport.
			_currentTool.Execute(pointsDataString, selLayers, _map.MapExport.Map);
		}
	
		/// <summary>
		/// Sets the current tool by name.
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.MapControl.RegisterStartupScript"/> 
		public string CurrentTool 
		{
			get 
			{
				if (_currentTool != null) 
				{
					return _currentTool.Name;
				}
				return null;
			}
			set 
			{
				// The value must name a registered tool, because the script below reads the
				// resolved tool's Name.
				SetCurrentTool(value);
				//Fire post startup to the TeltaTroMapService to set the current tool
				string pStr = string.Format(
					"\n<script language=\"javascript\">" +
					"TeltaTroWebSetCurrentTool(\"{0}\",\"{1}\");" +
					"</script>",
					_map.ClientID, _currentTool.Name);
				// The script is keyed by ImageID. ASP.NET ignores a second registration under the
				// same key, so within one request only the first tool set reaches the client.
				_map.Page.RegisterStartupScript(_map.ImageID, pStr);
			} //set
		}

		/// <summary>
		/// Gets the MapTool by name.
		/// </summary>
		/// <param name="name">The name of the tool.</param>
		/// <returns>MapTool</returns>
		public MapTool GetToolByName(string name) 
		{
			foreach (MapTool m in this) 
			{
				// The comparison is ordinal and case-sensitive.
				if (m.Name == name) 
				{
					return m;
				}
			}
			return null;
		}
	} //class
}
