using System;
using TeltaTro.Geometry;

#region Namespace Documentation

namespace TeltaTro.Routing
{
#endregion
	/// <summary>
	/// Represents a section of a route.
	/// </summary>
	public class RouteSection
	{
		private RouteSegmentList _segments;
		private RouteInstructionList _instructions;
		private MultiCurve _geometry;
		private RouteSummary _summary;

		/// <summary>
		/// Every part is null until its setter is called, so callers should expect nulls on a
		/// section that was only partly filled.
		/// </summary>
		internal RouteSection()
		{
		}		

		/// <summary>
		/// A list of <see cref="RouteSegment" />s which make up this route section.
		/// </summary>
		public RouteSegmentList Segments
		{
			get { return _segments; }
		}

		/// <summary>
		/// A list of <see cref="RouteInstruction" />s which relate to the section.
		/// </summary>
		public RouteInstructionList Instructions
		{
			get { return _instructions; }
		}

		/// <summary>
		/// The geometry of the section.
		/// </summary>
		public MultiCurve Geometry
		{
			get { return _geometry; }
		}
		
		/// <summary>
		/// A <see cref="RouteSummary" /> for this section.
		/// </summary>
		public RouteSummary Summary
		{
			get { return _summary; }
		}

		internal void SetSegments(RouteSegmentList segments)
		{
			_segments = segments;
		}

		internal void SetInstructions(RouteInstructionList instructions)
		{
			_instructions = instructions;
		}

		internal void SetGeometry(MultiCurve geometry)
		{
			_geometry = geometry;
		}

		internal void SetSummary(RouteSummary summary)
		{
			_summary = summary;
		}

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A String containing this <see cref="RouteSection" /> object
		/// represented in an easy to read format.</returns>
		public override string ToString()
		{
			return "";
		}
	}
}
