using System;
using System.Drawing;
using System.Collections;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using Point = System.Drawing.Point;

namespace TeltaTro.Web.UI.WebControls
{
	/// <summary>
	/// Distance map tool.
	/// Computes and displays the distance between selected map locations.
	/// </summary>
	/// <remarks>Features:
	/// <list type="bullet">
	/// <item>The map will not be redisplayed.</item>
	/// <item>A line segment will be outlined a specifed nodes.</item>
	/// <item>Multiple segments can be drawn via polygon sub tool.</item>
	/// </list>
	/// </remarks>
	[Obsolete("For backward-compatibility with older postback controls; TeltaTro.WebControls namespace is recommended.",false)]
	public class DistanceMapTool : TeltaTroMapTool
	{
		public static readonly string Toolname = "TeltaTroWebDistance";
		/// <summary>
		/// This is the backing delegate for the custom add and remove accessors of
		/// DistanceComputed.
		/// </summary>
		private event DistanceComputedEventHandler _distanceComputedEvent;
		private double _distance;
		/// <summary>
		/// Until the page sets DistanceType and DistanceUnit, they hold their enum's zero value.
		/// </summary>
		private DistanceType _distanceType;
		private DistanceUnit _distanceUnit;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DistanceMapTool()
		{
			Name = Toolname;
			ClientStartMethod = "TeltaTroWebDistanceStart";
			// Input ends with the polygon client routine, so several nodes can be sent and
			// measured as one path.
			ClientStopMethod = "TeltaTroWebPolygonStop";
			CursorUrl = string.Format("{0}/{1}.cur", TeltaTroMapTool.GetResourcePath(), Toolname);
		}

		/// <summary>
		/// Returns distance type.
		/// </summary>
		/// <seealso cref="TeltaTro.Geometry.DistanceType"/>
		public DistanceType DistanceType
		{
			set {_distanceType = value;}
			get {return _distanceType;}
		}

		/// <summary>
		/// Returns distance unit.
		/// </summary>
		/// <seealso cref="TeltaTro.Geometry.DistanceUnit"/>
		public DistanceUnit DistanceUnit
		{
			set {_distanceUnit = value;}
			get {return _distanceUnit;}
		}

		/// <summary>
		/// Returns distance between selected map locations.
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.DistanceComputedEventHandler"/>
		public double Distance
		{
			// This is the result of the most recent Execute. It is 0 before the first call.
			get {return _distance;}
		}

		/// <summary>
		/// DistanceComputed event. 
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.DistanceComputedEventHandler"/>
		public event DistanceComputedEventHandler DistanceComputed
		{
			add {_distanceComputedEvent+= value;}
			remove {_distanceComputedEvent-= value;}
		}

		/// <summary>
		/// OnDistanceComputed method. 
		/// </summary>
		/// <seealso cref="TeltaTro.Web.UI.WebControls.DistanceToolEventArgs"/>
		protected virtual void OnDistanceComputed(DistanceToolEventArgs e)
		{
			if(_distanceComputedEvent!=null)
				_distanceComputedEvent(this, e);
		}

		/// <summary>
		/// Computes the distance between the selected map locations.
		/// Gets from map tiles coordinates for dataString.
		/// </summary>
		/// <param name="dataString">Data string containing map tile coordinates of the
		/// selected map locations.</param>
		/// <param name="selLayers">Not used for Distance map tool.</param>
		/// <param name="map">TeltaTro.Mapping.Map which the distance is computed.</param>
		public override void Execute(string dataString, ArrayList selLayers, Map map)
		{
			Point[] ptsArr = ExtractPoints(dataString);

			// The distance is reset so each Execute reports only its own path and does not add to
			// the previous one.
			_distance = 0f;
			DPoint p1, p2;
			// Consecutive points are summed as segments. Points A, B, C give d(A,B) + d(B,C). A
			// single point, or none, leaves 0.
			for(int i=0; i<ptsArr.Length-1; i++)
			{
				// Each pixel node is converted to map coordinates through the map's current
				// display transform.
				map.DisplayTransform.FromDisplay(ptsArr[i], out p1);
				map.DisplayTransform.FromDisplay(ptsArr[i+1], out p2);
				// Each segment is measured in the display coordinate system with the chosen type
				// and unit.
				_distance += map.GetDisplayCoordSys().Distance(DistanceType, DistanceUnit, p1, p2);
			}
			
			// DistanceComputed is raised before MapToolAction, so handlers of either event can
			// read the updated Distance.
			OnDistanceComputed(new DistanceToolEventArgs(_distance));
			OnMapToolAction(new MapToolActionEventArgs(true));
		}
	} //class
}
