using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Editing interface for MultiPoint.
	/// </summary>
	/// <seealso cref='MultiPoint'/>
	/// <seealso cref='IGeometryEdit'/>
	/// <seealso cref='IPointCollection'/>
	internal class MultiPointEditImpl : IMultiPointEdit, System.Collections.IEnumerable
	{
		/// <summary>
		/// The editor works on the same LineString the multipoint holds, so every change here
		/// changes the multipoint directly.
		/// </summary>
		internal MultiPointEditImpl(MultiPoint multiPoint, LineString lineString)
		{
			m_LineString = lineString;
			m_MultiPoint = multiPoint;
			m_LineStringEdit = lineString.GetLineStringEditor();
		}

		/// <summary>
		/// Method to ensure MultiPoint Editing can only be done during an edit session.
		/// </summary>
		private void ThrowIfNotEditing()
		{
			// Most members call this first, so they throw rather than act outside an edit session.
			if (!m_MultiPoint.IsEditing)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
		}

		/// <summary>
		/// Rules for replacing all points: the points array must be non-null and non-empty,
		/// numNodes must be 0 to points.Length, and any Z or M array given must hold at least
		/// numNodes values. For example, 5 points with numNodes 3 and 3 Z values is accepted.
		/// </summary>
		private void ThrowIfLengthMismatch(DPoint[] points, double[] zValues, double[] mValues, int numNodes)
		{
			if (points == null)
				throw new System.ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException"));
			else
			{
				// An empty array is rejected even when numNodes is 0.
				if (points.Length == 0)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor") + Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyPointArray"));

				if (numNodes < 0)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidNumNodes"));

				if (numNodes > points.Length)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " points.Length is greater than numNodes");
				if (zValues != null && numNodes > zValues.Length)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " zValues.Length is greater than numNodes");
				if (mValues != null && numNodes > mValues.Length)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " mValues.Length is greater than numNodes");

			}
		}

		#region Implementation of IMultiPointEdit

		/// <summary>
		/// Get the MultiPoint being edited.
		/// </summary>
		public MultiPoint MultiPoint
		{
			get { return m_MultiPoint; }
		}


		/// <summary>
		/// Get the <see cref="Geometry"/> being edited.
		/// </summary>
		public Geometry Geometry
		{
			get
			{
				return m_MultiPoint;
			}
		}


		/// <summary>
		/// <see cref="CoordSys"/> of MultiPoint being edited.
		/// </summary>
		public CoordSys CoordSys { get { ThrowIfNotEditing(); return m_MultiPoint.CoordSys; } }

		/// <summary>
		/// Bounds of MultiPoint being edited.
		/// </summary>
		public DRect Bounds { get { ThrowIfNotEditing(); return m_MultiPoint.Bounds; } }

		/// <summary>
		/// <see cref="GeometryType"/> of MultiPoint being edited.
		/// </summary>
		public GeometryType Type { get { ThrowIfNotEditing(); return m_MultiPoint.Type; } }

		/// <summary>
		/// Offset a multipoint by an X and Y amount.
		/// </summary>
		public void OffsetByXY(double deltaX, double deltaY, DistanceUnit unit, DistanceType type)
		{
			// The offset is applied to the whole multipoint, not through the LineString.
			ThrowIfNotEditing();
			m_MultiPoint.OffsetByXY(deltaX, deltaY, unit, type);
		}

		/// <summary>
		/// Offset a multipoint by an angle and a distance.
		/// </summary>
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			ThrowIfNotEditing();
			m_MultiPoint.OffsetByAngle(angle, distance, unit, type);
		}

		/// <summary>
		/// Rotate a MultiPoint by a specific angle around an anchor point.
		/// </summary>
		public void Rotate(DPoint anchorPoint, double angle)
		{
			ThrowIfNotEditing();
			m_MultiPoint.Rotate(anchorPoint, angle);
		}

		/// <summary>
		/// Total number of points
		/// </summary>
		/// <returns>number of points</returns>
		public Int32 PointCount
		{
			get { ThrowIfNotEditing(); return m_LineString.ControlPointCount; }
		}


		/// <summary>
		/// Returns all the Z values of this multipoint in an array.
		/// </summary>
		/// <returns>all the Z values in this multipoint</returns>
		public double[] GetZValues()
		{
			ThrowIfNotEditing();
			return m_LineString.GetZValues();
		}

		/// <summary>
		/// Returns all the M values of this multipoint in an array.
		/// </summary>
		/// <returns>all the M values in this multipoint</returns>
		public double[] GetMValues()
		{
			ThrowIfNotEditing();
			return m_LineString.GetMValues();
		}

		/// <summary>
		/// Returns the specified range of specific Z values of this multipoint in an array.
		/// </summary>
		/// <param name="startIndex">starting point to get</param>
		/// <param name="numNodes">number of points to get</param>
		/// <returns>range of Z values in this multipoint</returns>
		public double[] GetZValues(Int32 startIndex, Int32 numNodes)
		{
			ThrowIfNotEditing();
			return m_LineString.GetZValues(startIndex, numNodes);
		}

		/// <summary>
		/// Returns the specified range of specific M values of this multipoint in an array.
		/// </summary>
		/// <param name="startIndex">starting point to get</param>
		/// <param name="numNodes">number of points to get</param>
		/// <returns>range of M values in this multipoint</returns>
		public double[] GetMValues(Int32 startIndex, Int32 numNodes)
		{
			ThrowIfNotEditing();
			return m_LineString.GetMValues(startIndex, numNodes);
		}

		/// <summary>
		/// Copies all the Z values into the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="zValues">Z values</param>
		public void GetZValues(double[] zValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetZValues(zValues);
		}

		/// <summary>
		/// Copies all the M values into the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="mValues">M values</param>
		public void GetMValues(double[] mValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetMValues(mValues);
		}

		/// <summary>
		/// Copies the specified set of Z values in the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="startIndex">starting point to get</param>
		/// <param name="numNodes">number of points to get</param>
		/// <param name="zValues">Z values</param>
		public void GetZValues(Int32 startIndex, Int32 numNodes, double[] zValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetZValues(startIndex, numNodes, zValues);
		}

		/// <summary>
		/// Copies the specified set of M values in the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="startIndex">starting point to get</param>
		/// <param name="numNodes">number of points to get</param>
		/// <param name="mValues">M values</param>
		public void GetMValues(Int32 startIndex, Int32 numNodes, double[] mValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetMValues(startIndex, numNodes, mValues);
		}

		/// <summary>
		/// Sets the Z value of the point at the specified index.
		/// </summary>
		/// <param name="nodeIndex">node index to set</param>
		/// <param name="z">Z value to be set</param>
		public void SetZValue(Int32 nodeIndex, double z)
		{
			ThrowIfNotEditing();
			m_LineString.SetZValue(nodeIndex, z);
		}

		/// <summary>
		/// Sets the M value of the point at the specified index.
		/// </summary>
		/// <param name="nodeIndex">node index to set</param>
		/// <param name="m">M value to be set</param>
		public void SetMValue(Int32 nodeIndex, double m)
		{
			ThrowIfNotEditing();
			m_LineString.SetMValue(nodeIndex, m);
		}

		/// <summary>
		/// Sets the Z values at the specified index with the given values.
		/// </summary>
		/// <param name="startIndex">starting index</param>
		/// <param name="zValues">Z values to be set</param>
		public void SetZValues(Int32 startIndex, double[] zValues)
		{
			ThrowIfNotEditing();
			// A null Z array is rejected here, naming the parameter.
			if (zValues != null)
			{
				m_LineString.SetZValues(startIndex, zValues);
			}
			else
				throw new System.ArgumentNullException("zValues");

		}

		/// <summary>
		/// Sets the M values at the specified index with the given values.
		/// </summary>
		/// <param name="startIndex">starting index</param>
		/// <param name="mValues">M values to be set</param>
		public void SetMValues(Int32 startIndex, double[] mValues)
		{
			ThrowIfNotEditing();
			// A null M array is rejected here, naming the parameter.
			if (mValues != null)
			{
				m_LineString.SetMValues(startIndex, mValues);
			}
			else
				throw new System.ArgumentNullException("mValues");

		}

		/// <summary>
		/// Returns the Z value for specified point.
		/// </summary>
		/// <param name="index">point index.</param>
		/// <returns>Z value</returns>
		public double GetZValue(Int32 index)
		{
			ThrowIfNotEditing();
			return m_LineString.GetZValue(index);
		}

		/// <summary>
		/// Returns the M value for specified point.
		/// </summary>
		/// <param name="index">point index.</param>
		/// <returns>M value</returns>
		public double GetMValue(Int32 index)
		{
			ThrowIfNotEditing();
			return m_LineString.GetMValue(index);
		}


		/// <summary>
		/// Returns all the DPoints in this multi-point in an array
		/// </summary>
		/// <returns>all the points in this multi-point</returns>
		public DPoint[] GetPoints()
		{
			ThrowIfNotEditing();
			// Reads from index 0 across the current count. PointCount checks edit mode a second
			// time.
			return m_LineString.GetControlPoints(0, PointCount);
		}

		/// <summary>
		/// Returns an array of points in this multi-point specified by start index and number of points.
		/// </summary>
		/// <param name="startIndex">start index of the range of points to get</param>
		/// <param name="numNodes">number of points to get</param>
		/// <returns>a range of points</returns>
		public DPoint[] GetPoints(Int32 startIndex, Int32 numNodes)
		{
			ThrowIfNotEditing();
			return m_LineString.GetControlPoints(startIndex, numNodes);
		}

		/// <summary>
		/// Copies all the DPoints into the given array, starting at element zero of the array
		/// </summary>
		/// <param name="points">array to copy points to</param>
		public void GetPoints(DPoint[] points)
		{
			ThrowIfNotEditing();
			m_LineString.GetControlPoints(points);
		}

		/// <summary>
		/// Copies a range of points into the given array, starting at element zero of the array
		/// </summary>
		/// <param name="startIndex">index at which to start copying the points</param>
		/// <param name="numNodes">number of points to get</param>
		/// <param name="points">array to copy points to</param>
		public void GetPoints(Int32 startIndex, Int32 numNodes, DPoint[] points)
		{
			ThrowIfNotEditing();
			m_LineString.GetControlPoints(startIndex, numNodes, points);
		}

		/// <summary>
		/// Inserts a set of points into the multipoint.  If the inserted points are not valid, no points are inserted.
		/// </summary>
		/// <param name="nodeIndex">index at which to insert</param>
		/// <param name="nodes">the points to insert</param>
		public void Insert(Int32 nodeIndex, DPoint[] nodes)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				m_LineString.Insert(nodeIndex, nodes);
			}
			else
				throw new System.ArgumentNullException("nodes");
		}

		/// <summary>
		/// Inserts a set of points into the multipoint.  If the inserted points are not valid, no points are inserted.
		/// </summary>
		/// <param name="nodeIndex">index at which to insert</param>
		/// <param name="points">points to insert</param>
		/// <param name="zValues">Z values to insert</param>
		/// <param name="mValues">M values to insert</param>
		public void Insert(Int32 nodeIndex, DPoint[] points, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (points != null)
			{
				// Z and M arrays are each optional, but any given one must match the point count
				// exactly; a null array is not checked.
				if ((zValues != null && points.Length != zValues.Length) || (mValues != null && points.Length != mValues.Length))
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Insert(nodeIndex, points, zValues, mValues);
			}
			else
				throw new System.ArgumentNullException("points");
		}

		/// <summary>
		/// Inserts a DPoint into the multipoint.  If the inserted point(s) is not valid, no points are inserted.
		/// </summary>
		/// <param name="nodeIndex">index at which to insert</param>
		/// <param name="node">DPoint to insert</param>
		public void Insert(Int32 nodeIndex, DPoint node)
		{
			ThrowIfNotEditing();
			m_LineString.Insert(nodeIndex, node);
		}

		/// <summary>
		/// Inserts a DPoint into the multipoint.  If the inserted point(s) is not valid, no points are inserted.
		/// </summary>
		/// <param name="nodeIndex">index at which to insert</param>
		/// <param name="node">DPoint to insert</param>
		/// <param name="z">Z value to insert</param>
		/// <param name="m">M value to insert</param>
		public void Insert(Int32 nodeIndex, DPoint node, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Insert(nodeIndex, node, z, m);
		}

		/// <summary>
		/// Appends a set of points to the end of the multipoint.  If the appended points are not valid, no points are appended.
		/// </summary>
		/// <param name="nodes">points to append</param>
		public void Append(DPoint[] nodes)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				m_LineString.Append(nodes);
			}
			else
				throw new System.ArgumentNullException("nodes");

		}

		/// <summary>
		/// Appends a set of points to the end of the multipoint.  If the appended points are not valid, no points are appended.
		/// </summary>
		/// <param name="nodes">points to append</param>
		/// <param name="zValues">Z values to append</param>
		/// <param name="mValues">M values to append</param>
		public void Append(DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				// Any Z or M array given must have exactly one value per appended point.
				if ((zValues != null && nodes.Length != zValues.Length) || (mValues != null && nodes.Length != mValues.Length))
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Append(nodes, zValues, mValues);
			}
			else
				throw new System.ArgumentNullException("nodes");

		}

		/// <summary>
		/// Appends a single node to the end of the multipoint.  If the appended node is not valid, it is not appended.
		/// </summary>
		/// <param name="node">point to append</param>
		public void Append(DPoint node)
		{
			ThrowIfNotEditing();
			m_LineString.Append(node);
		}

		/// <summary>
		/// Appends a single node to the end of the multipoint.  If the appended node is not valid, it is not appended.
		/// </summary>
		/// <param name="node">point to append</param>
		/// <param name="z">Z value to append</param>
		/// <param name="m">M value to append</param>
		public void Append(DPoint node, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Append(node, z, m);
		}

		/// <summary>
		/// Adds new points to the front of the multipoint.  If the prepended points are not valid, no points are prepended.
		/// </summary>
		/// <param name="nodes">points to prepend</param>
		public void Prepend(DPoint[] nodes)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				m_LineString.Prepend(nodes);
			}
			else
				throw new System.ArgumentNullException("nodes");

		}

		/// <summary>
		/// Adds new points to the front of the multipoint.  If the prepended points are not valid, no points are prepended.
		/// </summary>
		/// <param name="nodes">points to prepend</param>
		/// <param name="zValues">Z values to prepend</param>
		/// <param name="mValues">M values to prepend</param>
		public void Prepend(DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				// Any Z or M array given must have exactly one value per prepended point.
				if ((zValues != null && nodes.Length != zValues.Length) || (mValues != null && nodes.Length != mValues.Length))
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Prepend(nodes, zValues, mValues);
			}
			else
				throw new System.ArgumentNullException("nodes");

		}

		/// <summary>
		/// Adds a new point to the front of the multipoint.  If the prepended node is not valid, it is not prepended.
		/// </summary>
		/// <param name="node">point to prepend</param>
		public void Prepend(DPoint node)
		{
			ThrowIfNotEditing();
			m_LineString.Prepend(node);
		}

		/// <summary>
		/// Adds a new node to the front of the multipoint.  If the prepended node is not valid, it is not prepended.
		/// </summary>
		/// <param name="node">point to prepend</param>
		/// <param name="z">Z value to prepend</param>
		/// <param name="m">M value to prepend</param>
		public void Prepend(DPoint node, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Prepend(node, z, m);
		}

		/// <summary>
		/// Replaces the points in the multipoint by the given set of points.
		/// If the given points is not valid, no points are replaced.
		/// </summary>
		/// <param name="nodes">replacement points</param>
		public void ReplaceAll(DPoint[] nodes)
		{
			ReplaceAllInternal(nodes, null, null, nodes.Length);
		}

		/// <summary>
		/// Replaces the points in the multipoint by the given set of points.
		/// If the given number of points is not valid, no points are replaced.
		/// </summary>
		/// <param name="nodes">replacement points</param>
		/// <param name="numNodes">number of points to insert</param>
		public void ReplaceAll(DPoint[] nodes, Int32 numNodes)
		{
			ReplaceAllInternal(nodes, null, null, numNodes);
		}

		/// <summary>
		/// Replaces the points and theirs Z and M values in the multipoint by the given set of points and values.
		/// If the given points are not valid, no points are replaced.
		/// </summary>
		/// <param name="nodes">replacement points</param>
		/// <param name="zValues">replacement Z value</param>
		/// <param name="mValues">replacement M value</param>
		public void ReplaceAll(DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ReplaceAllInternal(nodes, zValues, mValues, nodes.Length);
		}

		/// <summary>
		/// Replaces the points and theirs Z and M values in the multipoint by the given set of points and values.
		/// If the given number of points is not valid, no points are replaced.
		/// </summary>
		/// <param name="nodes">replacement points</param>
		/// <param name="zValues">replacement Z value</param>
		/// <param name="mValues">replacement M value</param>
		/// <param name="numNodes">Number of nodes.</param>
		public void ReplaceAll(DPoint[] nodes, double[] zValues, double[] mValues, Int32 numNodes)
		{
			ReplaceAllInternal(nodes, zValues, mValues, numNodes);
		}


		/// <summary>
		/// ReplaceAll Internal
		/// </summary>
		private void ReplaceAllInternal(DPoint[] nodes, double[] zValues, double[] mValues, Int32 numNodes)
		{
			ThrowIfNotEditing();
			// Edit mode is checked first and the arguments second, so nothing is replaced if
			// either check fails.
			ThrowIfLengthMismatch(nodes, zValues, mValues, numNodes);
			m_LineString.ReplaceAll(nodes, zValues, mValues, numNodes);
		}

		/// <summary>
		/// Replaces specific number of points in the given geometry with the given set of points, starting at the given index.
		/// If the given points is not valid, no points are replaced.
		/// </summary>
		/// <param name="startIndex">index of multipoint at which to start replacing point</param>
		/// <param name="nodes">replacement points</param>
		public void Replace(Int32 startIndex, DPoint[] nodes)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				m_LineString.Replace(startIndex, nodes);
			}
			else
				throw new System.ArgumentNullException("nodes");
		}

		/// <summary>
		/// Replaces specific number of points with the given set of points and theirs Z and M values, starting at the given index.
		/// If the given points are not valid, no points are replaced.
		/// </summary>
		/// <param name="startIndex">index of multipoint at which to start replacing point</param>
		/// <param name="nodes">replacement points</param>
		/// <param name="zValues">replacement Z value</param>
		/// <param name="mValues">replacement M value</param>
		public void Replace(Int32 startIndex, DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				// Any Z or M array given must have exactly one value per replacement point.
				if ((zValues != null && nodes.Length != zValues.Length) || (mValues != null && nodes.Length != mValues.Length))
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Replace(startIndex, nodes, zValues, mValues);
			}
			else
				throw new System.ArgumentNullException("nodes");
		}

		/// <summary>
		/// Replaces the point at the given index with the given DPoint.
		/// If the given point is not valid, the point is not replaced.
		/// </summary>
		/// <param name="pointIndex">index of point to be replaced</param>
		/// <param name="value">replacement value</param>
		public void Replace(Int32 pointIndex, DPoint value)
		{
			ThrowIfNotEditing();
			m_LineString.SetNode(pointIndex, value);
		}

		/// <summary>
		/// Replaces the point at the given index with the given DPoint and theirs Z and M values.
		/// If the given point is not valid, the point is not replaced.
		/// </summary>
		/// <param name="pointIndex">index of point to be replaced</param>
		/// <param name="value">replacement DPoint</param>
		/// <param name="z">replacement Z value</param>
		/// <param name="m">replacement M value</param>
		public void Replace(Int32 pointIndex, DPoint value, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Replace(pointIndex, value, z, m);
		}

		/// <summary>
		/// Removes the specified number of points starting at the given position from this multipoint.
		/// If the multipoint has less than <paramref name="numNodes"/> points, then an <see cref="System.ArgumentOutOfRangeException"/> is thrown.
		/// </summary>
		/// <param name="nodeIndex">starting index.</param>
		/// <param name="numNodes">number of points to be removed.</param>
		public void Remove(Int32 nodeIndex, Int32 numNodes)
		{
			m_LineString.Remove(nodeIndex, numNodes);
		}

		/// <summary>
		/// Removes the point at the given position from this multipoint.
		/// If there is only one point in this multipoint, then an <see cref="System.ArgumentOutOfRangeException"/> is thrown.
		/// </summary>
		/// <param name="pointIndex">index of point to be removed.</param>
		public void Remove(Int32 pointIndex)
		{
			m_LineString.Remove(pointIndex, 1);
		}

		/// <summary>
		/// Accessor to individual points (indexed from 0).
		/// </summary>
		/// <value>DPoint at the index</value>
		public DPoint this[Int32 iNode]
		{
			get { return m_LineString[iNode]; }
			set { m_LineString.SetNode(iNode, value); }
		}

		/// <summary>
		/// Returns an enumerator of points.
		/// </summary>
		/// <returns><see cref="IPointEnumerator"/></returns>
		public IPointEnumerator GetEnumerator()
		{
			ThrowIfNotEditing();
			// The enumerator is given the LineString's current revision along with the LineString.
			return new NodeEnumerator(m_LineString, m_LineString.Revision);
		}

		#endregion

		/// <summary>
		/// Returns true if MultiPoint contains valid Z value, false if not.
		/// </summary>
		public bool Is3D { get { return m_MultiPoint.GetInternal().HasZ(); } }

		/// <summary>
		/// Returns true if MultiPoint contains valid M value, false if not.
		/// </summary>
		public bool IsMeasured { get { return m_MultiPoint.GetInternal().HasM(); } }

		/// <summary>
		/// Range of Z values of MultiPoint.
		/// </summary>
		public DRange ZRange { get { return m_MultiPoint.GetInternal().ZRange(); } }

		/// <summary>
		/// Range of M values of MultiPoint.
		/// </summary>
		public DRange MRange { get { return m_MultiPoint.GetInternal().MRange(); } }

		#region IEnumerable Members

		/// <summary>
		/// Returns an <see cref="IEnumerator"/> of objects which are points.
		/// </summary>
		/// <returns><see cref="IEnumerator"/></returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Forwards to the typed enumerator, so the same edit-mode check applies.
			return GetEnumerator();
		}
		#endregion

		private LineString m_LineString;
		private MultiPoint m_MultiPoint;
		private ILineStringEdit m_LineStringEdit;
	}
}
