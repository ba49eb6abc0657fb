using System;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Base class for stock Web map tools.
	/// </summary>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public abstract class TeltaTroMapTool : MapTool
	{
		/// <summary>
		/// All stock cursor URLs are built under this static folder, shared by every tool.
		/// </summary>
		private static string _resourceFolderMain = "/MapXTremeWebResources_7_0_0";
		protected string clStartMethod;
		protected string clStopMethod;
		protected string clCodeSource;
		protected string ptoolName;
		protected string crsorUrl;
		/// <summary>
		/// Zoom tools treat a drag that moves this many pixels or fewer on either axis as a click.
		/// </summary>
		protected const int pixelTolerance =5; //in pixels
		private event MapToolActionEventHandler _mapToolActionEvent;

		#region Members
		public static string GetResourcePath()
		{
			return _resourceFolderMain;
		}

		#endregion Members

		/// <summary>
		/// This returns the tool name, so lists and designers show the tool by that name.
		/// </summary>
		public override string ToString()
		{
			return ptoolName;
		}

		#region Overridden Properties
		/// <summary>
		/// Gets or sets the name of the tool.
		/// </summary>
		public override string Name
		{
			get { return ptoolName;}
			set {ptoolName = value;}
		}

		/// <summary>
		/// Gets or sets the ClientStartMethod for the tool.
		/// Must match a client-side method on the page.
		/// </summary>
		public override string ClientStartMethod
		{
			get {return clStartMethod;}
			set {clStartMethod = value;}
		}

		/// <summary>
		/// Gets or sets the ClientStopMethod for the tool.
		/// Must match a client-side method on the page.
		/// </summary>
		public override string ClientStopMethod
		{
			get {return clStopMethod;}
			set {clStopMethod = value;}
		}

		/// <summary>
		/// Gets or sets the ClientCodeSource for the tool.(Not implemented)
		/// Must match a client-side method on the page.
		/// </summary>
		public override string ClientCodeSource
		{
			get {return clCodeSource;}
			set {clCodeSource = value;}
		}

		/// <summary>
		/// Gets or sets the URL for the tool cursor.
		/// </summary>
		public override string CursorUrl
		{
			get {return crsorUrl;}
			set {crsorUrl = value;}
		}
		#endregion Overridden Properties

		#region Methods
		/// <summary>
		/// Executes the tool.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
		}


		/// <summary>
		/// Gets a collection of selectable non-raster Table(s) within selected map locaton.
		/// </summary>
		internal ITableEnumerator GetSelectableTableEnumerator(ArrayList selLayers, Map map)
		{
			// An empty layer list returns null, and callers then skip the search entirely.
			if(selLayers.Count == 0)
				return null;
			// The array is sized to the number of names given. Map layers are matched to the
			// strings in selLayers by their Name.
			IMapLayer[] aLayers = new IMapLayer[selLayers.Count];
			int idx =0;
			//Get selecteded layer(s)
			foreach(IMapLayer layer in map.Layers.GetMapLayerEnumerator())
			{
				if(selLayers.Contains(layer.Name))
				{
					aLayers[idx] = layer;
					idx ++;
				}
			}
			//Get visible and selected layers
			if(idx>0)
			{
				// Tables are returned only for layers that are both visible and among the selected
				// ones. The Recurse option also walks nested layers.
				IMapLayerFilter vf = MapLayerFilterFactory.FilterVisibleLayers(true);
				IMapLayerFilter sf = MapLayerFilterFactory.FilterSpecificLayers(aLayers);
				return map.Layers.GetTableEnumerator(MapLayerFilterFactory.FilterAnd(vf,sf), 
					MapLayerEnumeratorOptions.Recurse);		}
			// None of the given names matched a map layer.
			return null;
		}
		#endregion Methods

		#region Events
		/// <summary>
		/// MapToolAction event. 
		/// </summary>
		/// <remarks>Event actions are handled on the client using the TeltaTroMappingToolbar.</remarks>
		public event MapToolActionEventHandler MapToolAction
		{
			add {_mapToolActionEvent += value;}
			remove {_mapToolActionEvent-= value;}
		}
		/// <summary>
		/// Tools raise this after their own work in Execute, and do nothing when no handler is
		/// attached.
		/// </summary>
		public virtual void OnMapToolAction(MapToolActionEventArgs e)
		{
			if(_mapToolActionEvent != null)
				_mapToolActionEvent(this, e);
		}
		#endregion Events
	} //class

}
