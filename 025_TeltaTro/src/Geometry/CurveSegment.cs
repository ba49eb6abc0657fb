using System;
using TeltaTro.Engine;
using TeltaTro.Geometry;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Base class for a single segment of a curve.
	/// </summary>
	public abstract class CurveSegment : Geometry,IGenericCurve
	{
		/// <summary>
		/// Indicates whether or not the two geometries are contiguous.
		/// </summary>
		/// <param name="genericCurve">The geometry to compare this to.</param>
		/// <returns>True if contiguous, false otherwise</returns>
		/// <example>
		/// <code>
		/// // For two Curves myCurve1 and myCurve2, determine if
		/// // myCurve2 is contiguous to myCurve1.
		/// if (myCurve1.IsContiguousWith ( myCurve2 ))
		/// {
		///		Console.WriteLine ( "Geometries are contiguous" );
		/// }
		/// </code>
		/// </example>
		/// <seealso cref="IGenericCurve"/>
		public bool IsContiguousWith(IGenericCurve genericCurve )
		{
			// The initial value is discarded; the overload below always assigns connectionType
			// before returning.
			ContiguousConnectionType connectionType = ContiguousConnectionType.NotContiguous;
			return IsContiguousWith(genericCurve, ref connectionType);
			
		}

		/// <summary>
		/// Indicates whether or not the two geometries are contiguous.
		/// </summary>
		/// <param name="genericCurve">The geometry (curve) to compare this to.</param>
		/// <param name="connectionType">The ContiguousConnectionType of the two specified geometries</param>
		/// <returns>True if contiguous, false otherwise</returns>
		/// <example>
		/// <code>
		/// // For two Curves myCurve1 and myCurve2, determine if
		/// // myCurve2 is contiguous to myCurve1.
		/// ContiguousConnectionType type = ContiguousConnectionType.NotContiguous;
		/// if (myCurve1.IsContiguousWith ( myCurve2, ref type ))
		/// {
		///		Console.WriteLine ( "Geometries are contiguous" );
		/// }
		/// </code>
		/// </example>
		/// <seealso cref="IGenericCurve"/>
		public bool IsContiguousWith (IGenericCurve genericCurve, ref ContiguousConnectionType connectionType )
		{
			// The checks run in a fixed order and the first match wins, so a segment that touches
			// the other at both ends reports EndToStart. A closed pair (this end meets its start
			// and this start meets its end) is therefore never reported as StartToEnd. Reordering
			// these branches changes which connection type callers see.
			if( this.EndPoint == genericCurve.StartPoint )
			{
				connectionType = ContiguousConnectionType.EndToStart;
				return true;
			}
			else if( this.StartPoint == genericCurve.EndPoint )
			{
				connectionType = ContiguousConnectionType.StartToEnd;
				return true;
			}
			else if( this.EndPoint == genericCurve.EndPoint )
			{
				connectionType = ContiguousConnectionType.EndToEnd;
				return true;
			}
			else if ( this.StartPoint == genericCurve.StartPoint )
			{
				connectionType = ContiguousConnectionType.StartToStart;
				return true;
			}
			else
			{
				// Reset here so a caller's ref variable never keeps a stale value from an earlier
				// call.
				connectionType = ContiguousConnectionType.NotContiguous;
				return false;
			}
		}

		/// <summary>
		/// Indicates whether or not the series of <see cref="CurveSegment"/>s form a closed set.
		/// </summary>
		/// <example>
		/// <code>
		/// // For a Curve myCurve determine if myCurve is closed.
		///	if ( myCurve.IsClosed )
		/// {
		///		Console.WriteLine ( "myCurve is closed" );
		/// }
		/// </code>
		/// </example>
		public bool IsClosed
		{
			get
			{
				// An empty segment is never closed, even if its start and end points would compare
				// equal. Without the IsEmpty check, two default points on an empty segment could
				// report it closed.
				if ( !this.IsEmpty && (this.StartPoint == this.EndPoint ))
					return true;

				return false;
			}
		}

		/// <summary>
		/// Copies the CurveSegment.
		/// </summary>
		public abstract CurveSegment CopyCurveSegment();

		/// <summary>
		/// Copies the Curve (having first converted to the the target Units and Type).
		/// </summary>
		/// <param name="coordSys">CoordSys of result.</param>
		public abstract CurveSegment CopyCurveSegment(CoordSys coordSys);

		/// <summary>
		/// Returns a reverse copy of the CurveSegment.
		/// </summary>
		public abstract CurveSegment Reverse();

		/// <summary>
		/// Reverse, and convert CurveSegment to CoordSys.
		/// </summary>
		/// <param name="coordSys">CoordSys of result</param>
		public abstract CurveSegment Reverse(CoordSys coordSys);

		/// <summary>
		/// The start point in degrees (not in CoordSys units).
		/// </summary>
		public abstract DPoint StartPoint{get;}

		/// <summary>
		/// The end point in degrees (not in CoordSys units).
		/// </summary>
		public abstract DPoint EndPoint{get;}

		/// <summary>
		/// Total number of 'bend' points along this curve/line.
		/// (Includes start and end points).
		/// </summary>
		/// <seealso cref="SampleZValue(int nNodeIndex)">Changes to ControlPoint count need to be reflected in Sample Z Values.</seealso>
		public abstract int ControlPointCount{get;}

		/// <summary>
		/// Length, in 'units' and using 'type', of Curve from start point to first 'bend'.
		/// </summary>
		/// <param name="units">The units</param>
		/// <param name="type">The distance type</param>
		/// <returns>
		/// Double value indicating the length from the start of the curve to the first bent in <see cref="CurveSegment"/> using <see cref="DistanceType"/> and <see cref="DistanceUnit"/>.
		/// </returns>
		/// <example>
		/// <code>
		/// // Find the distance from the start of the Curve myCurve to it's
		/// // next bend by using the Curve's DistanceType and Distance units.
		/// double dist = myCurve.StartDistance(myCurve.DistanceUnits, myCurve.DistanceType);
		/// </code>
		/// </example>
		/// <seealso cref="DistanceType"/>
		/// <seealso cref="DistanceUnit"/>
		public abstract double StartDistance(DistanceUnit units, DistanceType type);

		/// <summary>
		/// Length, in 'units' and using 'type', of Curve from end to last 'bend'.
		/// </summary>
		/// <param name="units">The units</param>
		/// <param name="type">The distance type</param>
		/// <returns>
		/// Double value indicating the length from the end of the curve to the last in <see cref="CurveSegment"/>  using <see cref="DistanceType"/> and <see cref="DistanceUnit"/>. 
		/// </returns>
		/// <example>
		/// <code>
		/// // Find the distance from the end of the Curve myCurve to it's
		/// // last bend by using the Curve's DistanceType and Distance units.
		/// double dist = myCurve.EndDistance(myCurve.DistanceUnits, myCurve.DistanceType);
		/// </code>
		/// </example>
		/// <seealso cref="DistanceType"/>
		/// <seealso cref="DistanceUnit"/>
		public abstract double EndDistance(DistanceUnit units, DistanceType type);

		/// <summary>
		/// Returns location of point, for specified distance from start, in units and type.
		/// </summary>
		public abstract DPoint PointForDistance(double distance, DistanceUnit units, DistanceType type);

		/// <summary>
		/// Length of Curve, in 'units' and using distance calculation-'type'.
		/// </summary>
		/// <param name="units">The units</param>
		/// <param name="type">The distance type</param>
		/// <returns>
		/// Returns the length of the curve, in <see cref="DistanceUnit"/> and <see cref="DistanceType"/>.
		/// </returns>
		/// <example>
		/// <code>
		/// // Determine the length of a Curve myCurve using the Curve's DistanceType and DistanceUnits.
		/// double dist = myCurve.Length(myCurve.DistanceUnits, myCurve.DistanceType);
		/// </code>
		/// </example>
		/// <seealso cref="DistanceType"/>
		/// <seealso cref="DistanceUnit"/>
		public abstract double Length (DistanceUnit units, DistanceType type );

		/// <summary>
		/// Length of Curve in the specified units 'units', based on current distance calculation settings.
		/// </summary>
		/// <param name="units">The distance units</param>
		public abstract double Length ( DistanceUnit units );

		/// <summary>
		/// All the 'bend' points along the curve/line. ('Double'/user coordinates)
		/// </summary>
		/// <seealso cref="DPoint"/>
		/// <seealso cref="LPoint"/>
		public abstract DPoint[] SamplePoints();

		/// <summary>
		/// All the points along a curve/line, spaced appropriately as determined by parameters. ('Double'/user coordinates)
		/// </summary>
		/// <param name="spacing">Approximate spacing (IN UNITS and TYPE specified) for auto-generated 'bend' points along curve/line.</param>
		/// <param name="units">Distance units ( <see cref="DistanceUnit"/> ) which in 'spacing' parameter is in.</param>
		/// <param name="type">Distance measurement ( <see cref="DistanceType"/> -cartesian or sphericalmethod for which to use.</param>
		/// <returns>Array of points user points (DPoint)</returns>
		/// <remarks>
		/// To return auto-generated points, this method internaly calls the AddBend method.
		/// There is no guarantee that any inserted/added 'bend' point will be exactly where specified, and that result points will simply be crossings of spacing lines.
		/// Also, spacing lines are parrallel to the coordsys-axes.
		/// </remarks>
		/// <example>
		/// <code>
		/// // Get an array of points for the Curve myCurve using the Curve's
		/// // DistanceUnits and DistanceType with an approximate spacing of 10 miles
		/// // using the Spherical distance calculation.
		/// DPoint[] points = myCurve.SamplePoints(	10,
		///										myCurve.DistanceUnits,
		///										DistanceType.Spherical);
		/// </code>
		/// </example>
		/// <exception cref="TeltaTro.Engine.CoordSysException">An attempt is made to use non-cartesian distance calculating methods, and the underlying CoordSys is Non-earth.</exception>
		/// <exception cref="TeltaTro.Engine.CoordSysException">Non-Earth CoordSys, using Spherical Distance Type:  The coordsys does not match your sphere formula - can't do conversion right</exception>
		/// <exception cref="TeltaTro.Engine.CoordSysException">No CoordSys in geometry object/CoordSys not set in instance geometry object.</exception>
		/// <exception cref="System.OutOfMemoryException">System has run out of memory - out of dynamic memory.</exception>
		/// <seealso cref="DPoint"/>
		/// <seealso cref="LPoint"/>
		/// <seealso cref="DistanceType"/>
		/// <seealso cref="DistanceUnit"/>
		public abstract DPoint[] SamplePoints (	double	spacing,
												DistanceUnit	units,
												DistanceType	type);


		/// <summary>
		/// Sets the starting point of this CurveSegment
		/// </summary>
		/// <param name="value">The user coordinate of the starting point</param>
		internal void SetStartPoint(DPoint value)
		{
			// Only LINE segments that really are LineString instances can have their end nodes
			// moved; every other type throws. The type switch and the cast are both needed because
			// CurveSegmentType is an abstract property and a subclass could report LINE without
			// being a LineString.
			switch(this.CurveSegmentType)
			{
				case CurveSegmentType.LINE:
					LineString line = this as LineString;
					if(!(this is LineString))
					{
						throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
					}
					// Node 0 is the start point, so this moves the first node in place without
					// changing the node count.
					line.SetNode(0,value);
					break;
				default :
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
			}
		}

		/// <summary>
		/// Sets the end point of this segment. Like SetStartPoint, this is only allowed for
		/// LineString segments of type LINE.
		/// </summary>
		internal void SetEndPoint(DPoint value)
		{			
			switch(this.CurveSegmentType)
			{
				case CurveSegmentType.LINE:
					LineString line = this as LineString;
					if(!(this is LineString))
					{
						throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
					}
					// The last node index is ControlPointCount - 1, because the count includes
					// both the start and end points. For a line with 5 control points this sets
					// node 4.
					line.SetNode(line.ControlPointCount - 1,value);
					break;
				default :
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
			}
		}

		/// <summary>
		/// Returns the start point as an LPoint rather than a DPoint. Like the setters, it only
		/// works for LineString segments and throws otherwise.
		/// </summary>
		internal LPoint GetStartPoint()
		{
			switch(this.CurveSegmentType)
			{
				case CurveSegmentType.LINE:
					LineString line = this as LineString;
					if(!(this is LineString))
					{
						throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
					}
					return line.GetStartPoint();
				default :
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
			}
		}

		/// <summary>
		/// Returns the end point as an LPoint, and throws for anything that is not a LineString of
		/// type LINE.
		/// </summary>
		internal LPoint GetEndPoint()
		{
			switch(this.CurveSegmentType)
			{
				case CurveSegmentType.LINE:
					LineString line = this as LineString;
					if(!(this is LineString))
					{
						throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
					}
					return line.GetEndPoint();
				default :
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
			}
		}

		/// <summary>
		/// Returns an array of Long (32 bit) node points
		/// </summary>
		internal LPoint[] SampleLPoints()
		{
			// Long node points are only available from LineString, so every other segment type
			// throws InvalidOperationException here.
			switch(this.CurveSegmentType)
			{
				case CurveSegmentType.LINE:
					LineString line = this as LineString;
					if(!(this is LineString))
					{
						throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
					}
					return line.SampleLPoints();
				default :
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyLineString"));
			}
		}


		/// <summary>
		/// An array of Z values corresponding to the points given by SamplePoints()
		/// </summary>
		public abstract double[] SampleZValues();

		/// <summary>
		/// Z Value corresponding to a specific index (corresponds to SamplePoints[nNodeIndex])
		/// </summary>
		/// <param name="nNodeIndex">Index of the point the Z value is required for.</param>
		/// <remarks>Changes to ControlPoint count need to be reflected in Sample Z Values.</remarks>
		public abstract double SampleZValue( int nNodeIndex );

		/// <summary>
		/// Retrieve a subset of Z values
		/// </summary>
		/// <param name="nStartIndex"></param>
		/// <param name="nNumNodes"></param>
		/// <param name="zValues"></param>
		public abstract void SampleZValues ( int nStartIndex, int nNumNodes, double[] zValues );

		/// <summary>
		/// An array of M values corresponding to the points given by SamplePoints()
		/// </summary>
		public abstract double[] SampleMValues();

		/// <summary>
		/// M Value corresponding to a specific index (corresponds to SamplePoints[nNodeIndex])
		/// </summary>
		/// <param name="nNodeIndex">Index of the point the M value is required for.</param>
		/// <remarks>Changes to ControlPoint count need to be reflected in Sample M Values.</remarks>
		public abstract double SampleMValue( int nNodeIndex );

		/// <summary>
		/// Retrieve a subset of M values
		/// </summary>
		/// <param name="nStartIndex"></param>
		/// <param name="nNumNodes"></param>
		/// <param name="mValues"></param>
		public abstract void SampleMValues ( int nStartIndex, int nNumNodes, double[] mValues );

		/// <summary>
		/// Return a curve editor for this curve segment
		/// </summary>
		/// <returns><see cref="ICurveSegmentEdit"/></returns>
		public abstract ICurveSegmentEdit GetCurveSegmentEditor();

		/// <summary>
		/// Return the type of Curve this is.
		/// </summary>
		/// <returns><see cref="CurveSegmentType"/></returns>
		public abstract CurveSegmentType CurveSegmentType{get;}

		#region Internal Methods

		/// <summary>
		/// Internal constructors keep subclassing of CurveSegment inside this assembly.
		/// </summary>
		internal CurveSegment(CoordSys coordSys):base (coordSys)
		{}

		internal CurveSegment(Geometry parent) : base(parent)
		{}

		/// <summary>
		/// Type of Geometry- Zero Dimensional (POINT) One Dimensional (LINE)  Two Dimensional (Area)
		/// </summary>
		public override int GeometryDimension
		{
			get
			{
				// A curve segment has one dimension whatever its subtype, so subclasses inherit
				// this value.
				return 1;		
				// One Dimensional (LINE)
			}
		}
		#endregion
	}
}
