using System;
using System.Collections;
using System.Drawing;
using TeltaTro.Mapping;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Zoom-out map tool.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will zoom-out at the selected coordinates.</item>
	/// <item>The map will zoom-out on the center position of the selected coordinates if it's a non-drage.</item>
	/// </list>
    /// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class ZoomOutMapTool : TeltaTroMapTool
	{
		public static readonly string Toolname = "TeltaTroWebZoomOut";

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ZoomOutMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebRectangleStart";
			ClientStopMethod = "TeltaTroWebRectangleStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes zoom out from the center position of selected map coordinates .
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
					p2 = ptsArr[1];
				}
			}
			// ZoomOut uses the same corner rules as zoom in. Only the zoom type differs.
			map.SetView(p1, p2, ZoomType.ZoomOut);
			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	}
}
