using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Engine;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Information map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will not be redisplayed.</item>
	/// <item>A point search will be performed at the selected map location.</item>
	/// <item>The map tile enumerator contains the Layer(s) selected by the user on each search.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class InfoMapTool : TeltaTroMapTool
	{
		public static readonly string Toolname = "TeltaTroWebInfo";
		private event InfoRetrievedEventHandler _infoRetrievedEvent;
		/// <summary>
		/// This is null until the first Execute. After that it holds only the latest search result.
		/// </summary>
		private MultiResultSetFeatureCollection _info;

		/// <summary>
		/// Default constructor
		/// </summary>
		public InfoMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebPointStart";
			ClientStopMethod = "TeltaTroWebPointStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Returns the result of Information map tool.
		/// </summary>
		/// <seealso cref="TeltaTro.Data.MultiResultSetFeatureCollection"/>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.InfoRetrievedEventHandler"/>
		public MultiResultSetFeatureCollection Info
		{
			get { return _info;}
		}

		/// <summary>
		/// InfoRetrieved event. 
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.InfoRetrievedEventHandler"/>
		public event InfoRetrievedEventHandler InfoRetrieved
		{
			add {_infoRetrievedEvent+= value;}
			remove {_infoRetrievedEvent-= value;}
		}

		/// <summary>
		/// OnInfoRetrieved method. 
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.InfoToolEventArgs"/>
		protected virtual void OnInfoRetrieved(InfoToolEventArgs e)
		{
			if(_infoRetrievedEvent!=null)
				_infoRetrievedEvent(this, e);
		}

		/// <summary>
		/// Gets the selectable options information at a map location. 
		/// </summary>
		/// <param name="dataString">Data string containing map tile coordinates of the selected map location.</param>
		/// <param name="selLayers">A list of selected Layer(s).</param>
		/// <param name="map">TeltaTro.Mapping.Map which the search is performed on.</param>
		/// <remarks>Sets the TeltaTro.Data.MultiResultSetFeatureCollection from the searching result.
		/// Gets the property Info for the search result after this method execute.
		/// </remarks>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);

			//Performs a search at nearest map location outputs to MultiResultSet
			SearchInfo searchInfo = TeltaTro.Mapping.SearchInfoFactory.SearchNearest(map,
				ptsArr[0],
				4);
			searchInfo.QueryDefinition.Columns =null;
			// A new collection is made per call, so results from earlier clicks never accumulate.
			// Append only merges results from the tables searched in this call.
			MultiResultSetFeatureCollection mrsInfo= new MultiResultSetFeatureCollection();

			//Search only on the Layer user selected
			ITableEnumerator tables = GetSelectableTableEnumerator(selLayers, map);
			// With no selected layer, or none found on the map, no search runs. Info is then an
			// empty collection, not null, and both events still fire.
			if(tables != null)
				Session.Current.Catalog.Search(tables, searchInfo, mrsInfo, ResultSetCombineMode.Append);

			//Return it in _info
			_info = mrsInfo;
			
			// InfoRetrieved is raised before MapToolAction, so Info is already set when either
			// handler runs. This tool does not change the session's selection.
			OnInfoRetrieved(new InfoToolEventArgs(_info));
			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	} //class
}
