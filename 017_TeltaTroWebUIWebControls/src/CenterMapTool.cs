using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Center map tool.
	/// This tool was known as a 'Pan' tool in the legacy controls.
	/// It is now the 'Pan to Point' tool (to pan to a specific point without zooming)
	/// A new 'Pan' tool has been added to support panning without zooming.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will be recentered a specifed location specified.
	/// </item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class CenterMapTool : TeltaTroMapTool
	{
		public static readonly string Toolname = "TeltaTroWebCenter";
		/// <summary>
		/// Default Constructor
		/// </summary>
		public CenterMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebPointStart";
			ClientStopMethod = "TeltaTroWebPointStop";
			// Example: "/MapXTremeWebResources_7_0_0/TeltaTroWebCenter.cur".
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Recenter the map
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			// Only the first point is read. It is the pixel that becomes the new view centre.
			Point[] ptsArr = ExtractPoints(dataString);
			Rectangle rec = new Rectangle(0,0,0,0);
			// The current bounds are turned into a pixel rectangle so the view's width and height
			// in pixels are known.
			map.DisplayTransform.ToDisplay(map.Bounds, out rec);
			LRect newMapBounds = new LRect();
			// The pixel size is kept and centred on the clicked point. Example: with a 400x300
			// view and a click at (100,50), the bounds are x -100..300 and y -100..200. With an
			// odd size, integer halving drops one pixel.
			newMapBounds.x1 = ptsArr[0].X - (rec.Right - rec.Left)/2;
			newMapBounds.x2 = ptsArr[0].X + (rec.Right - rec.Left)/2;
			newMapBounds.y1 = ptsArr[0].Y - (rec.Bottom - rec.Top)/2;
			newMapBounds.y2 = ptsArr[0].Y + (rec.Bottom - rec.Top)/2;
			map.SetView(new Point(newMapBounds.x1, newMapBounds.y1), new Point(newMapBounds.x2, newMapBounds.y2), ZoomType.ZoomIn);
			OnMapToolAction(new MapToolActionEventArgs(true));
		}


	}
}
