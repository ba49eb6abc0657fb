using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Engine;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Radius selection map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will not be redisplayed.</item>
	/// <item>A within query will be performed at the selected map locatiion 
	/// based on a screen center and screen radius.</item>
	/// <item>Outputs to the system selection table.</item>
	/// <item>Sets the system selection table.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class RadiusSelectionMapTool : TeltaTroSelectionMapTool
	{
		public static readonly string Toolname = "TeltaTroWebRadiusSelection";

		/// <summary>
		/// Default constructor
		/// </summary>
		public RadiusSelectionMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebCircleStart";
			ClientStopMethod = "TeltaTroWebCircleStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes within query at screen radius of the selected map location.
		/// Sets the TeltaTro.Session.DefaultSelection for the query search result.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);

			//Performs a search on the radius outputs to MultiResultSet
			SearchInfo searchInfo = TeltaTro.Mapping.SearchInfoFactory.SearchWithinScreenRadius(map, 
				ptsArr[0], ptsArr[2].X, 20, ContainsType.Centroid);
			// The selection is cleared first, so it holds only this search's result. With no
			// selected layers it stays empty.
			Session.Current.Selections.DefaultSelection.Clear();
						
			//Search only on the Layer user selected
			ITableEnumerator tables = GetSelectableTableEnumerator(selLayers, map);
			// Features are selected by centroid within the radius, only in the user's selected
			// visible layers.
			if(tables != null)
				Session.Current.Catalog.Search(tables, 
					searchInfo,
					Session.Current.Selections.DefaultSelection,
					ResultSetCombineMode.Append);

			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	} //class
}
