using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Engine;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Point selection map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>There will not be redisplay for Point selection map tool.</item>
	/// <item>Performs a point search at the selected map location.</item>
	/// <item>Outputs to the system selection table.</item>
	/// <item>Sets the system selection table.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class PointSelectionMapTool : TeltaTroSelectionMapTool
	{
		public static readonly string Toolname = "TeltaTroWebPointSelection";

		/// <summary>
		/// Default constructor
		/// </summary>
		public PointSelectionMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebPointStart";
			ClientStopMethod = "TeltaTroWebPointStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes the point selection at a map location. 
		/// Sets the TeltaTro.Session.DefaultSelection for the point search result.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);

			//Performs a search at nearest map location outputs to MultiResultSet
			SearchInfo searchInfo = TeltaTro.Mapping.SearchInfoFactory.SearchNearest(map,
				ptsArr[0],
				6);
			(searchInfo.SearchResultProcessor as TeltaTro.Data.ClosestSearchResultProcessor).Options = TeltaTro.Data.ClosestSearchOptions.ReturnClosestOnly;
			// The selection is cleared before searching, so it holds only this click's result.
			// With no selected layers it stays empty.
			Session.Current.Selections.DefaultSelection.Clear();

			//Search only on the Layer user selected
			ITableEnumerator tables = GetSelectableTableEnumerator(selLayers, map);
			if(tables != null)
				Session.Current.Catalog.Search(tables, 
					searchInfo,
					Session.Current.Selections.DefaultSelection,
					ResultSetCombineMode.Append);

			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	} //class
}
