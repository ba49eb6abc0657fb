using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Engine;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Rectangle selection map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will not be redisplayed.</item>
	/// <item>A within query will be performed at the selected map location based on 
	/// a screen rectangle.</item>
	/// <item>Outputs to the TeltaTro.Session's DefaultSelection
	/// table.</item>
	/// <item>Sets the system selection table.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class RectangleSelectionMapTool : TeltaTroSelectionMapTool
	{
		public static readonly string Toolname = "TeltaTroWebRectangleSelection";

		/// <summary>
		/// Default constructor
		/// </summary>
		public RectangleSelectionMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebRectangleStart";
			ClientStopMethod = "TeltaTroWebRectangleStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes within query at screen rectangle of the selected map location.
		/// Sets the TeltaTro.Session.DefaultSelection for the query search result.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);
			// The rectangle starts at the first point. A single point gives a zero-size
			// rectangle.
			Rectangle newRc = new Rectangle(ptsArr[0].X, ptsArr[0].Y, 0, 0);
			if(ptsArr.Length>1)
			{
				// Absolute values keep the size non-negative while the origin takes the smaller
				// coordinates. Example: (50,40) to (80,100) gives Rectangle(50,40,30,60).
				newRc.X = Math.Min(ptsArr[0].X, ptsArr[1].X);
				newRc.Y = Math.Min(ptsArr[0].Y, ptsArr[1].Y);
				newRc.Width = Math.Abs(ptsArr[1].X - ptsArr[0].X);
				newRc.Height = Math.Abs(ptsArr[1].Y - ptsArr[0].Y);
			}

			//Performs a search on the selection rectangle outputs to MultiResultSet
			SearchInfo searchInfo = TeltaTro.Mapping.SearchInfoFactory.SearchWithinScreenRect(map,
				newRc, ContainsType.Centroid);
			// The selection is cleared first, so it holds only this rectangle's result. With no
			// selected layers it stays empty.
			Session.Current.Selections.DefaultSelection.Clear();
			
			//Search only on the Layer user selected
			ITableEnumerator tables = GetSelectableTableEnumerator(selLayers, map);
			// Features are selected by centroid within the rectangle, only in the user's selected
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
