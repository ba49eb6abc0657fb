using System;
using System.Collections;
using System.Drawing;
using TeltaTro.Mapping;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Zoom-in map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will zoom-in at the selected coordinates.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class ZoomInMapTool : TeltaTroMapTool
	{
		public static readonly string Toolname = "TeltaTroWebZoomIn";

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ZoomInMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebRectangleStart";
			ClientStopMethod = "TeltaTroWebRectangleStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes zoomin operation on the Map.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);
			Point p1, p2;
			p1 = p2 = ptsArr[0];
			if(ptsArr.Length>1)
			{
				//In case it's a nondrage, do this
				if( (Math.Abs(ptsArr[1].X - ptsArr[0].X) <= TeltaTroMapTool.pixelTolerance) 
					|| (Math.Abs(ptsArr[1].Y - ptsArr[0].Y) <= TeltaTroMapTool.pixelTolerance) )
				{
					p1 = p2 = ptsArr[0];
				}
				else
				{
					// A real drag uses both corners as the new view.
					p2 = ptsArr[1];
				}
			}
			// When both corners are the same point, the map is zoomed about that point.
			map.SetView(p1, p2, ZoomType.ZoomIn);
			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	}
}
