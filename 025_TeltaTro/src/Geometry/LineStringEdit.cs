/*
 * Gives edit-mode access to a LineString's control points, Z and M values, measurements and
 * transforms, and enumerates its points. LineStringEditImpl forwards each call to the wrapped line
 * string. Most members first check that the line string is in edit mode. The array overloads that
 * take Z and M values also check the arguments before forwarding. GetEnumerator returns a
 * NodeEnumerator that records the line string's Revision and fails once that value changes.
 */
using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// A forward-only cursor over a LineString's control points that stops working when the line
	/// string's Revision moves away from the value it recorded.
	/// </summary>
	internal class NodeEnumerator: IPointEnumerator
	{
		/// <summary>
		/// Because the index starts at -1, the first MoveNext moves it to 0. Past the end it keeps
		/// growing, and Current rejects any value outside the valid range.
		/// </summary>
		private int m_Index; // -1 = not started, 0..Count-1 = valid 
		/// <summary>
		/// Compared with m_NodeList.Revision by every MoveNext and every read of Current.
		/// </summary>
		private int m_Revision; // So we can detect if the list has been modified
		private LineString m_NodeList;

		/// <summary>
		/// The caller supplies the revision. GetEnumerator passes the current one, so the
		/// enumerator stays valid until the next change to Revision.
		/// </summary>
		internal NodeEnumerator(LineString nodeList, int revision)
		{
			m_Revision = revision;
			m_NodeList = nodeList;
			m_Index = -1;
		}

		/// <summary>
		/// Checks the revision before advancing. With 3 points, the calls give indexes 0, 1 and 2
		/// and return true, then reach 3 and return false.
		/// </summary>
		public bool MoveNext()
		{
			CheckVersion();
			return (++m_Index < m_NodeList.ControlPointCount);
		}


		/// <summary>
		/// Throws InvalidOperationException when read before the first MoveNext (index -1) or after
		/// MoveNext has returned false. It also throws when the revision no longer matches.
		/// </summary>
		public DPoint Current
		{
			get
			{
				CheckVersion();
				if (m_Index < 0 || m_Index >= m_NodeList.ControlPointCount)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));
				return m_NodeList[m_Index];
			}
		}


		/// <summary>
		/// The non-generic IEnumerator view returns the same value as the typed Current.
		/// </summary>
		object IEnumerator.Current
		{
			get { return Current; }
		}


		/// <summary>
		/// Takes a fresh snapshot of the revision, so after Reset an invalidated enumerator starts
		/// over on the list as it now stands.
		/// </summary>
		public void Reset()
		{
			m_Index = -1;
			m_Revision = m_NodeList.Revision;
		}


		/// <summary>
		/// Raises a localized InvalidOperationException when the stored revision differs from the
		/// list's current one.
		/// </summary>
		void CheckVersion()
		{
			if (m_Revision != m_NodeList.Revision)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
		}
	}

	/// <summary>
	/// The LineStringEditImpl class offers access to the properties and editing methods 
	/// of a line string while it is in edit mode. 
	/// </summary>
	/// <remarks>
	/// <para>Most members throw an InvalidOperationException when the line string 
	/// is not in edit mode.</para>
	/// </remarks>
	/// <threadsafety instance="false"/>	
	internal class LineStringEditImpl : ILineStringEdit
	{
		/// <summary>
		/// The line string that receives all reads and edits. The wrapper keeps no point data of
		/// its own.
		/// </summary>
		LineString m_LineString;

		internal LineStringEditImpl(LineString lineString) => m_LineString = lineString;

		/// <summary>
		/// Reads IsEditing at each call, so the same wrapper object stops working once edit mode
		/// ends.
		/// </summary>
		private void ThrowIfNotEditing()
		{
			if (!m_LineString.IsEditing)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.OnlyWhileEditing"));
		}

		/// <summary>
		/// Returns the wrapped object without the edit-mode check, as do CurveSegment and Geometry.
		/// </summary>
		public LineString LineString
		{
			get { return m_LineString; }
		}


		public CurveSegment CurveSegment
		{
			get { return m_LineString; }
		}


		public Geometry Geometry
		{
			get { return m_LineString; }
		}


		public CoordSys CoordSys
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString.CoordSys;
			}
		}


		public GeometryType Type
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString.Type;
			}
		}


		public DRect Bounds
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString.Bounds;
			}
		}


		public int ControlPointCount
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString.ControlPointCount;
			}
		}


		/// <summary>
		/// Reads the count through the ControlPointCount property, which runs the edit-mode check a
		/// second time.
		/// </summary>
		public DPoint[] GetControlPoints()
		{
			ThrowIfNotEditing();
			return m_LineString.GetControlPoints(0, ControlPointCount);
		}


		public DPoint[] GetControlPoints(int startIndex, int numNodes)
		{
			ThrowIfNotEditing();
			return m_LineString.GetControlPoints(startIndex, numNodes);
		}


		public void GetControlPoints(DPoint[] points)
		{
			ThrowIfNotEditing();
			m_LineString.GetControlPoints(points);
		}


		public void GetControlPoints(int startIndex, int numNodes, DPoint[] points)
		{
			ThrowIfNotEditing();
			m_LineString.GetControlPoints(startIndex, numNodes, points);
		}


		public void Insert(int nodeIndex, DPoint[] dNodes)
		{
			ThrowIfNotEditing();
			m_LineString.Insert(nodeIndex, dNodes);
		}


		public void Insert(int nodeIndex, DPoint dNode)
		{
			ThrowIfNotEditing();
			m_LineString.Insert(nodeIndex, dNode);
		}


		public void Append(DPoint[] nodes)
		{
			ThrowIfNotEditing();
			m_LineString.Append(nodes);
		}


		public void Append(DPoint node)
		{
			ThrowIfNotEditing();
			m_LineString.Append(node);
		}


		public void Prepend(DPoint[] nodes)
		{
			ThrowIfNotEditing();
			m_LineString.Prepend(nodes);
		}


		public void Prepend(DPoint node)
		{
			ThrowIfNotEditing();
			m_LineString.Prepend(node);
		}


		public void ReplaceAll(DPoint[] nodes)
		{
			ThrowIfNotEditing();
			m_LineString.ReplaceAll(nodes);
		}


		public void Replace(int startIndex, DPoint[] nodes)
		{
			ThrowIfNotEditing();
			m_LineString.Replace(startIndex, nodes);
		}


		/// <summary>
		/// The single-point replace maps onto SetNode, not onto LineString.Replace.
		/// </summary>
		public void Replace(int pointIndex, DPoint value)
		{
			ThrowIfNotEditing();
			m_LineString.SetNode(pointIndex, value);
		}


		public void Remove(int nodeIndex, int numNodes)
		{
			ThrowIfNotEditing();
			m_LineString.Remove(nodeIndex, numNodes);
		}


		/// <summary>
		/// Removes exactly one node by calling Remove with a count of 1.
		/// </summary>
		public void Remove(int pointIndex)
		{
			ThrowIfNotEditing();
			m_LineString.Remove(pointIndex, 1);
		}


		public void GetZValues(int startIndex, int numPoints, double[] zValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetZValues(startIndex, numPoints, zValues);
		}


		public void GetMValues(int startIndex, int numPoints, double[] mValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetMValues(startIndex, numPoints, mValues);
		}


		public double[] GetZValues(int startIndex, int numNodes)
		{
			ThrowIfNotEditing();
			return m_LineString.GetZValues(startIndex, numNodes);
		}


		public double[] GetMValues(int startIndex, int numNodes)
		{
			ThrowIfNotEditing();
			return m_LineString.GetMValues(startIndex, numNodes);
		}


		public double[] GetZValues()
		{
			ThrowIfNotEditing();
			return m_LineString.GetZValues();
		}


		public double[] GetMValues()
		{
			ThrowIfNotEditing();
			return m_LineString.GetMValues();
		}


		public void GetZValues(double[] zValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetZValues(zValues);
		}


		public void GetMValues(double[] mValues)
		{
			ThrowIfNotEditing();
			m_LineString.GetMValues(mValues);
		}


		public void SetZValue(int startIndex, double z)
		{
			ThrowIfNotEditing();
			m_LineString.SetZValue(startIndex, z);
		}


		public void SetMValue(int startIndex, double m)
		{
			ThrowIfNotEditing();
			m_LineString.SetMValue(startIndex, m);
		}


		/// <summary>
		/// The edit-mode check runs before the null check, so outside edit mode a null array gives
		/// InvalidOperationException, not ArgumentNullException.
		/// </summary>
		public void SetZValues(int startIndex, double[] zValues)
		{
			ThrowIfNotEditing();
			if (zValues != null)
				m_LineString.SetZValues(startIndex, zValues);
			else
				throw new ArgumentNullException("zValues");
		}


		public void SetMValues(int startIndex, double[] mValues)
		{
			ThrowIfNotEditing();
			if (mValues != null)
				m_LineString.SetMValues(startIndex, mValues);
			else
				throw new ArgumentNullException("mValues");
		}


		public double GetZValue(int nodeIndex)
		{
			ThrowIfNotEditing();
			return m_LineString.GetZValue(nodeIndex);
		}


		public double GetMValue(int nodeIndex)
		{
			ThrowIfNotEditing();
			return m_LineString.GetMValue(nodeIndex);
		}


		/// <summary>
		/// dNodes is required, while zValues and mValues may each be null. Any array that is given
		/// must match dNodes.Length. For example, 4 nodes with 4 Z values and null M values passes,
		/// but 4 nodes with 3 Z values throws ArgumentException.
		/// </summary>
		public void Insert(int nodeIndex, DPoint[] dNodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (dNodes != null)
			{
				if ((zValues != null && dNodes.Length != zValues.Length) ||
					(mValues != null && dNodes.Length != mValues.Length))
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Insert(nodeIndex, dNodes, zValues, mValues);
			}
			else
				throw new ArgumentNullException("dNodes");
		}


		public void Insert(int nodeIndex, DPoint dNode, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Insert(nodeIndex, dNode, z, m);
		}


		/// <summary>
		/// Uses the same null and length rules as the array Insert overload before appending.
		/// </summary>
		public void Append(DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				if ((zValues != null && nodes.Length != zValues.Length) ||
					(mValues != null && nodes.Length != mValues.Length))
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Append(nodes, zValues, mValues);
			}
			else
				throw new ArgumentNullException("nodes");
		}


		public void Append(DPoint node, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Append(node, z, m);
		}


		/// <summary>
		/// Uses the same null and length rules as the array Insert overload before prepending.
		/// </summary>
		public void Prepend(DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				if ((zValues != null && nodes.Length != zValues.Length) ||
					(mValues != null && nodes.Length != mValues.Length))
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Prepend(nodes, zValues, mValues);
			}
			else
				throw new ArgumentNullException("nodes");
		}


		public void Prepend(DPoint node, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Prepend(node, z, m);
		}


		/// <summary>
		/// After the length checks, passes nodes.Length to the line string as the number of nodes
		/// to keep.
		/// </summary>
		public void ReplaceAll(DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				if ((zValues != null && nodes.Length != zValues.Length) ||
					(mValues != null && nodes.Length != mValues.Length))
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.ReplaceAll(nodes, zValues, mValues, nodes.Length);
			}
			else
				throw new ArgumentNullException("nodes");
		}


		/// <summary>
		/// Uses the same null and length rules, then replaces nodes starting at startIndex.
		/// </summary>
		public void Replace(int startIndex, DPoint[] nodes, double[] zValues, double[] mValues)
		{
			ThrowIfNotEditing();
			if (nodes != null)
			{
				if ((zValues != null && nodes.Length != zValues.Length) ||
					(mValues != null && nodes.Length != mValues.Length))
					throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

				m_LineString.Replace(startIndex, nodes, zValues, mValues);
			}
			else
				throw new ArgumentNullException("nodes");
		}


		public void Replace(int pointIndex, DPoint value, double z, double m)
		{
			ThrowIfNotEditing();
			m_LineString.Replace(pointIndex, value, z, m);
		}


		public double Length(DistanceUnit units, DistanceType type)
		{
			ThrowIfNotEditing();
			return m_LineString.Length(units, type);
		}


		public double Length(DistanceUnit units)
		{
			ThrowIfNotEditing();
			return m_LineString.Length(units);
		}


		/// <summary>
		/// The getter checks edit mode. The setter writes node 0 through SetNode.
		/// </summary>
		public DPoint StartPoint
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString.StartPoint;
			}
			set
			{
				m_LineString.SetNode(0, value);
			}
		}


		/// <summary>
		/// The setter finds the last index from the line string's current count, so with 5 points
		/// it writes index 4.
		/// </summary>
		public DPoint EndPoint
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString.EndPoint;
			}
			set
			{
				m_LineString.SetNode(m_LineString.ControlPointCount - 1, value);
			}
		}


		/// <summary>
		/// Reads go through the line string's indexer and writes go through SetNode.
		/// </summary>
		public DPoint this[int nodeIndex]
		{
			get
			{
				ThrowIfNotEditing();
				return m_LineString[nodeIndex];
			}
			set
			{
				m_LineString.SetNode(nodeIndex, value);
			}
		}


		/// <summary>
		/// The enumerator records the current Revision, so any later edit that changes it makes the
		/// next MoveNext or Current throw.
		/// </summary>
		public IPointEnumerator GetEnumerator()
		{
			ThrowIfNotEditing();
			return new NodeEnumerator(m_LineString, m_LineString.Revision);
		}


		/// <summary>
		/// The non-generic enumerator is the same NodeEnumerator.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{ return this.GetEnumerator(); }


		/// <summary>
		/// GetOffsetByXY first turns the distance and its unit into an LPoint offset. A line string
		/// with a geometry parent is moved through its own Offset, and one without a parent is
		/// moved through its internal object.
		/// </summary>
		public void OffsetByXY(double xoffset, double yoffset, DistanceUnit unit, DistanceType type)
		{
			LPoint lOffset = m_LineString.GetOffsetByXY(xoffset, yoffset, unit, type);
			if (m_LineString.HasGeometryParent)
				m_LineString.Offset(lOffset.x, lOffset.y);
			else
				m_LineString.GetInternal().Offset(lOffset.x, lOffset.y);
		}


		/// <summary>
		/// Same as OffsetByXY, except the offset comes from an angle and a distance.
		/// </summary>
		public void OffsetByAngle(double angle, double distance, DistanceUnit unit, DistanceType type)
		{
			LPoint lOffset = m_LineString.GetOffsetByAngle(angle, distance, unit, type);
			if (m_LineString.HasGeometryParent)
				m_LineString.Offset(lOffset.x, lOffset.y);
			else
				m_LineString.GetInternal().Offset(lOffset.x, lOffset.y);
		}


		/// <summary>
		/// A line string with a geometry parent rotates through RotateAtAnchor, which takes the
		/// anchor as given. Otherwise the internal object does the rotation.
		/// </summary>
		public void Rotate(DPoint anchorPoint, double angle)
		{
			ThrowIfNotEditing();
			if (m_LineString.HasGeometryParent)
				m_LineString.RotateAtAnchor(anchorPoint, angle);
			else
			{
				// The internal Rotate takes an LPoint, so the anchor is converted from user
				// coordinates with UserToSys. The CoordSys property used here runs the edit-mode
				// check again.
				LPoint lAnchor = CoordSys.GetInternal().UserToSys(anchorPoint);
				m_LineString.GetInternal().Rotate(CoordSys.GetInternal(), lAnchor, angle);
			}
		}
	}
}
