using System;
using System.Collections;
using System.Drawing;
using TeltaTro.Mapping;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Pan map tool.
	/// This tool re-centers the map without zooming.
	/// In prior MI WebServices the Pan tool was known as a 'Center' tool, which zoomed to a
	/// level while panning.  There is now a 'TeltaTroWebCenter' tool that emulates the old
	/// 'Pan' functionality of zooming to a specific scale while re-centering the map.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will be panned by the delta between start point and end point of selected coordinates.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class PanMapTool : TeltaTroMapTool
	{
		public static readonly string Toolname = "TeltaTroWebPan";
	
		/// <summary>
		/// Default Constructor
		/// </summary>
		public PanMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebPanStart";
			ClientStopMethod = "TeltaTroWebPanStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Executes the Pan operation on the Map.
		/// </summary>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);
			// A start point and an end point are both needed. With only one point the map is not
			// panned, but MapToolAction still fires.
			if(ptsArr.Length>1)
			{
				// The offset is end minus start. Example: from (100,100) to (130,90) the call is
				// Pan(30, -10).
				map.Pan(-1 * (ptsArr[0].X - ptsArr[1].X),
					-1 * (ptsArr[0].Y - ptsArr[1].Y));
			}
		
			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	}
}
