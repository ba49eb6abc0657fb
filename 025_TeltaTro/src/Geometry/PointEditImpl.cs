using System;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Editing interface for Point
	/// </summary>
	/// <seealso cref='Point'/>
	/// <seealso cref='IGeometryEdit'/>
	internal class PointEditImpl : IPointEdit
	{
		/// <summary>
		/// Wraps one Point and sends every edit straight to it; no separate copy of the point's
		/// data is kept here.
		/// </summary>
		internal PointEditImpl(Point point)
		{
			m_Point = point;
		}

		#region IPointEdit Members

		/// <summary>
		/// Get the <see cref="Point"/> being edited.
		/// </summary>
		public Point Point
		{
			get
			{
				return m_Point;
			}
		}

		/// <summary>
		/// Get the <see cref="Geometry"/> being edited.
		/// </summary>
		public Geometry Geometry
		{
			get
			{
				return m_Point;
			}
		}

		/// <summary>
		/// <see cref="CoordSys"/> of <see cref="Point"/> being edited.
		/// </summary>
		public CoordSys CoordSys { get { m_Point.ThrowIfNotEditing(); return m_Point.CoordSys; } }

		/// <summary>
		/// Bounds of <see cref="Point"/> being edited.
		/// </summary>
		public DRect Bounds { get { m_Point.ThrowIfNotEditing(); return m_Point.Bounds; } }

		/// <summary>
		/// <see cref="GeometryType"/> of <see cref="Point"/> being edited.
		/// </summary>
		public GeometryType Type { get { m_Point.ThrowIfNotEditing(); return m_Point.Type; } }

		/// <summary>
		/// Rotate a Point by a specific angle around an anchor point.
		/// </summary>
		public void Rotate(DPoint anchorPoint, double angle)
		{
			// Edit mode is checked before the point is touched, so a call made outside an edit
			// session leaves the point unchanged.
			m_Point.ThrowIfNotEditing();
			m_Point.Rotate(anchorPoint, angle);
			// A point has exactly one node, so every node count in the edit event is 1.
			GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 1, 1, 1, 1);
			m_Point.EditsMade(m_Point, args);
		}

		/// <summary>
		/// Offset a Point by an X and Y amount.
		/// </summary>
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			m_Point.ThrowIfNotEditing();
			m_Point.OffsetByXY(deltaX, deltaY, unit, type);
			GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 1, 1, 1, 1);
			m_Point.EditsMade(m_Point, args);
		}

		/// <summary>
		/// Offset a Point by an angle and a distance.
		/// </summary>
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			m_Point.ThrowIfNotEditing();
			m_Point.OffsetByAngle(angle, distance, unit, type);
			GeoObjectEditEventArgs args = new GeoObjectEditEventArgs(eEditReason.NodesEdited, 1, 1, 1, 1);
			m_Point.EditsMade(m_Point, args);
		}

		/// <summary>
		/// <see cref="DPoint"/> location of Point.
		/// </summary>
		public DPoint Data
		{
			get { return m_Point.Data; }
			set { m_Point.SetData(value); }
		}

		/// <summary>
		/// X (in decimal degrees) or Easting (in meters) of Point.
		/// </summary>
		public double X
		{
			get { return m_Point.X; }
			set
			{
				// The whole DPoint is read, only X is changed, and the whole DPoint is written
				// back, so Y keeps its current value.
				DPoint pt = this.Data;
				pt.x = value;
				m_Point.SetData(pt);
			}
		}

		/// <summary>
		/// Y (in decimal degrees) or Northing (in meters) of Point.
		/// </summary>
		public double Y
		{
			get { return m_Point.Y; }
			set
			{
				// Same read, change and write-back as X, so X keeps its current value.
				DPoint pt = this.Data;
				pt.y = value;
				m_Point.SetData(pt);
			}
		}

		/// <summary>
		/// Z value of Point.
		/// </summary>
		public double Z
		{
			get { return m_Point.GetInternal().Z(); }
			set { m_Point.GetInternal().Z(value); }
		}

		/// <summary>
		///  M value of Point.
		/// </summary>
		public double M
		{
			get { return m_Point.GetInternal().M(); }
			set { m_Point.GetInternal().M(value); }
		}

		/// <summary>
		/// Returns true if Point contains valid Z value, false if not.
		/// </summary>
		public bool Is3D
		{
			get
			{
				// A NaN Z means no height is stored, so the point counts as not 3D.
				if (double.IsNaN(m_Point.Z))
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Returns true if Point contains a valid M value, false if not.
		/// </summary>
		public bool IsMeasured
		{
			get
			{
				// A NaN M means no measure is stored, so the point counts as not measured.
				if (double.IsNaN(m_Point.M))
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Range of Z values of Point.
		/// </summary>
		public DRange ZRange
		{
			get
			{
				// Both ends start as NaN, so a point without Z reports an empty range rather than
				// zeros.
				DRange range;
				range.min = double.NaN;
				range.max = double.NaN;
				if (!double.IsNaN(m_Point.Z))
				{
					// With a Z value the range collapses to that one value; for example, Z 12.5
					// gives min 12.5 and max 12.5.
					range.min = m_Point.Z;
					range.max = m_Point.Z;
				}

				return range;
			}
		}

		/// <summary>
		/// Range of M values of Point.
		/// </summary>
		public DRange MRange
		{
			get
			{
				// Both ends start as NaN, so a point without M reports an empty range rather than
				// zeros.
				DRange range;
				range.min = double.NaN;
				range.max = double.NaN;
				if (!double.IsNaN(m_Point.M))
				{
					range.min = m_Point.M;
					range.max = m_Point.M;
				}

				return range;
			}
		}

		#endregion

		private Point m_Point;
	}
}
