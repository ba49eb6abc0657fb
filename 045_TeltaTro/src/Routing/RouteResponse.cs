using System;
using System.Text;
using TeltaTro.Geometry;

#region Namespace Documentation

namespace TeltaTro.Routing
{
#endregion

	/// <summary>
	/// Represents a generic responsefrom an online routing service.
	/// </summary>
	public class RouteResponse
	{	
		private readonly RouteSummary _summary;
		private readonly MultiCurve _geometry;
		private readonly string[] _instructions;
		RouteSectionList _sections;
		RouteSegmentList _segments;

		/// <summary>
		/// The instruction array is stored as given and not copied, so changes made by the caller
		/// show through RouteInstructionList.
		/// </summary>
		internal RouteResponse(RouteSummary summary, MultiCurve geometry, string[] instructions)
		{
			_summary = summary;
			_geometry = geometry;
			_instructions = instructions;
		}

		/// <summary>
		/// Gets a <see cref="RouteSummary" /> object representing a summary of the 
		/// route.
		/// </summary>
		public RouteSummary RouteSummary
		{
			get { return _summary; }
		}

		/// <summary>
		/// Gets a <see cref="MultiCurve" /> object containing the combined line segments 
		/// for this route.
		/// </summary>
		public MultiCurve Geometry
		{
			get { return _geometry; }
		}

		/// <summary>
		/// Gets a <see cref="LineString" /> object containing the line segments 
		/// for this route.
		/// </summary>
		/// <remarks>Deprecated. Use the <see cref="Geometry"/> property.</remarks>
		[Obsolete("Use the TeltaTro.Routing.RouteResponse.Geometry property.")]
		public LineString RouteGeometry
		{
			// Returns only the first part of the first curve, cast to LineString; any further
			// curves or parts are not returned.
			get 
			{
				LineString ls = null;

				if (_geometry!=null)
				{
					Curve c = _geometry[0];

					if (c!=null)
						ls = (LineString)c[0];
				}

				return ls;
			}
		}
		
		/// <summary>
		/// Gets a an array of Strings containing driving instructions.
		/// </summary>
		public string[] RouteInstructionList
		{
			get { return _instructions; }
		}

		/// <summary>
		/// Gets a collection of <see cref="RouteSection" /> objects,
		/// describing each segment of the route.
		/// </summary>
		public RouteSectionList Sections
		{
			get { return _sections; }
		}

		/// <summary>
		/// Gets a collection of <see cref="RouteSegment" /> objects,
		/// providing some information about each leg of the route.
		/// </summary>
		public RouteSegmentList Segments
		{
			get { return _segments; }
		}

		/// <summary>
		/// Sections and Segments remain null until their setters are called after construction.
		/// </summary>
		internal void SetSections(RouteSectionList sections)
		{
			_sections = sections;
		}

		internal void SetSegments(RouteSegmentList segments)
		{
			_segments = segments;
		}

		#region ToString

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			// Summary and geometry are appended without a null check, so both have to be set
			// before this is called.
			StringBuilder sb = new StringBuilder();
		
			sb.Append("RouteSummary=");
			sb.Append(_summary.ToString());
			sb.Append(",LineString=");
			sb.Append(_geometry.ToString());

			// When there are instructions, each is followed by a comma, and the final comma is
			// then removed: "a","b" gives "a,b".
			if (_instructions!=null && _instructions.Length !=0)
			{
				sb.Append("RouteInstructionList=");
				
				foreach (String s in _instructions)	
				{
					sb.Append(s);
					sb.Append(",");
				}

				// remove last ","

				sb.Remove(sb.Length-1,1);
			} 
			return sb.ToString();
		}
		#endregion
	}
}
