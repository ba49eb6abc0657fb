using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Engine;
using Point = System.Drawing.Point;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Polygon selection map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will not be redisplayed.</item>
	/// <item>Gets all features within/crosing a polygon defined by nodes using 
	/// an intersect/within spatial operation.</item>
	/// <item>Outputs to the system selection table.</item>
	/// <item>Sets the system selection table.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class PolygonSelectionMapTool : TeltaTroSelectionMapTool
	{
		public static readonly string Toolname = "TeltaTroWebPolygonSelection";

		/// <summary>
		/// Default constructor
		/// </summary>
		public PolygonSelectionMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebPolygonStart";
			ClientStopMethod = "TeltaTroWebPolygonStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes within/within/intersect query at the selected map location.
		/// Sets the TeltaTro.Session.DefaultSelection for the query search result.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);

			//Converts the delta points of the selecting polygon nodes to real>display points
			DPoint[] regPtsArr = new DPoint[ptsArr.Length];
			for(int i=0; i<ptsArr.Length; i++)
				map.DisplayTransform.FromDisplay(ptsArr[i], out regPtsArr[i]);

			//Copy the coordsys information into arguments
			CoordSys curCs = map.GetDisplayCoordSys();
			// The parameters are copied from the display coordinate system, so the search polygon
			// is built in the same system as the drawn map.
			CoordSysParams coPara = new CoordSysParams(curCs.OriginLongitude, curCs.OriginLatitude,
				curCs.StandardParallelOne, curCs.StandardParallelTwo,
				curCs.Azimuth, curCs.ScaleFactor,
				curCs.FalseEasting, curCs.FalseNorthing,
				curCs.Range, curCs.Bearing);
			//Performs a search on the polygon outputs to MultiResultSet
			SearchInfo searchInfo = TeltaTro.Data.SearchInfoFactory.SearchWithinGeometry(
				new MultiPolygon(Session.Current.CoordSysFactory.CreateCoordSys(
				curCs.Type, curCs.Datum, curCs.Units, coPara, 
				map.Layers.Bounds, curCs.AffineTransform), CurveSegmentType.Normal, regPtsArr),
				ContainsType.Centroid);

			// The selection is cleared first, so it holds only this polygon's result.
			Session.Current.Selections.DefaultSelection.Clear();
			// Unlike the other selection tools, the layers here come from layer type, visibility
			// and the tool filter named below, not from selLayers.
			IMapLayerFilter selLayerFilter = MapLayerFilterFactory.FilterForTools( map,				
				MapLayerFilterFactory.FilterByLayerType(LayerType.Normal),
				MapLayerFilterFactory.FilterVisibleLayers(true),
				"TeltaTro.Tools.MapToolsDefault.SelectLayers",
				null);
			
			//Search only on the visible selectable layers
			ITableEnumerator tables = map.Layers.GetTableEnumerator(selLayerFilter);

			if(tables != null)
				Session.Current.Catalog.Search(tables, 
					searchInfo,
					Session.Current.Selections.DefaultSelection,
					ResultSetCombineMode.Append);

			OnMapToolAction(new MapToolActionEventArgs(true));
		}

	} //class
}
