using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{
	/// <summary>
	/// Represents a collection of points.
	/// </summary>
	public sealed class MultiPoint : FeatureGeometry, System.Collections.IEnumerable
	{
		/// <summary>
		/// Constructs an empty MultiPoint object with specified coordinate system.
		/// </summary>
		/// <param name="coordSys">The coordinate system.</param>
		public MultiPoint(CoordSys coordSys)
			: base(coordSys, false)
		{
			// Starts from an empty multipoint object, so the point list has zero nodes.
			TeltaTro.GeoObjectWrapper.mGeoObject geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateEmptyObj(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint);
			Initialize(geoObject);
		}

		/// <summary>
		/// Constructs a MultiPoint object from an array of DPoint(struct) with specified coordinate system.
		/// </summary>
		/// <param name="coordSys">The coordinate system.</param>
		/// <param name="points">The array of points.</param>
		public MultiPoint(CoordSys coordSys, DPoint[] points) : base(coordSys, false)
		{
			// A null array counts as zero points, which leads to the empty-object branch in
			// CreateMultiPointInternal.
			CreateMultiPointInternal(coordSys, points, null, null, points != null ? points.Length : 0);
		}

		/// <summary>
		/// Constructs a MultiPoint object from an array of DPoint(struct) with specified coordinate system and number of points to read from the array.
		/// </summary>
		/// <param name="coordSys">The coordinate system.</param>
		/// <param name="points">The array of points.</param>
		/// <param name="numPoints">Number of points.</param>
		public MultiPoint(CoordSys coordSys, DPoint[] points, int numPoints) : base(coordSys, false)
		{
			CreateMultiPointInternal(coordSys, points, null, null, numPoints);
		}


		/// <summary>
		/// Constructs a MultiPoint object from an array of DPoint(struct) with Z values and M values.
		/// </summary>
		/// <param name="coordSys">The coordinate system.</param>
		/// <param name="points">The array of points.</param>
		/// <param name="zValues">The array of Z values.</param>
		/// <param name="mValues">The array of M values.</param>
		public MultiPoint(CoordSys coordSys, DPoint[] points, double[] zValues, double[] mValues) : base(coordSys, false)
		{
			CreateMultiPointInternal(coordSys, points, zValues, mValues, points != null ? points.Length : 0);
		}

		/// <summary>
		/// Constructs a MultiPoint object from an array of DPoint(struct) with Z values and M values.
		/// </summary>
		/// <param name="coordSys">The coordinate system.</param>
		/// <param name="points">The array of points.</param>
		/// <param name="zValues">The array of Z values.</param>
		/// <param name="mValues">The array of M values.</param>
		/// <param name="numPoints">Number of points.</param>
		public MultiPoint(CoordSys coordSys, DPoint[] points, double[] zValues, double[] mValues, int numPoints) : base(coordSys, false)
		{
			CreateMultiPointInternal(coordSys, points, zValues, mValues, numPoints);
		}

		/// <summary>
		/// Internal constructor for making a multipoint, given its DPoint array,
		/// Z values, M values, resulting MultiPoint coordSys and number of nodes.
		/// </summary>
		private void CreateMultiPointInternal(CoordSys coordSys, DPoint[] points, double[] zValues, double[] mValues, int numPoints)
		{
			// A negative count is rejected before any array is read.
			if (numPoints < 0)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidNumNodes"));

			TeltaTro.CoordSysWrapper.mCoordSys sys1 = coordSys.GetInternal();
			TeltaTro.GeoObjectWrapper.mGeoObject geoObject = null;
			// Three input shapes are accepted: points only, points with optional Z and/or M, or
			// nothing at all. Z or M values without points are rejected.
			if (points != null && zValues == null && mValues == null)
			{
				// Only the first numPoints entries are read. For example, a 10-element array with
				// numPoints 4 gives a 4-point multipoint, and numPoints 11 throws.
				if (numPoints > points.Length)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " points.Length is greater than numNodes");
				geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint, points, sys1, numPoints);
				Initialize(geoObject);
			}
			else if (points != null)
			{
				if (numPoints > points.Length)
					throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " points.Length is greater than numNodes");
				// Z and M are each optional on their own, but any array that is given must hold at
				// least numPoints values.
				if (zValues != null && numPoints > zValues.Length)
						throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " zValues.Length is greater than numNodes");
				if (mValues != null && numPoints > mValues.Length)
						throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual") + " mValues.Length is greater than numNodes");
				geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint, points, sys1, zValues, mValues, numPoints);
				Initialize(geoObject);
			}
			else if (zValues == null && mValues == null)
			{
				// Points are null here, so a count of 0 builds an empty multipoint.
				geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint, points, sys1, 0);
				Initialize(geoObject);
			}
			else
				throw new System.ArgumentNullException("points, zValues and mValues arrays are null.");
		}

		/// <summary>
		/// Constructs a MultiPoint object from an existing MultiPoint object with Z values and M values.
		/// </summary>
		/// <param name="coordSys">The coordinate system.</param>
		/// <param name="srcMultiPoint">The MultiPoint Object which needs to be copied.</param>
		/// <param name="zValues">The array of Z values.</param>
		/// <param name="mValues">The array of M values.</param>
		public MultiPoint(CoordSys coordSys, MultiPoint srcMultiPoint, double[] zValues, double[] mValues) : base(coordSys, false)
		{
			// The source must still be valid, because its points and coordinate system are read
			// below.
			if (srcMultiPoint.IsValid)
			{
				TeltaTro.CoordSysWrapper.mCoordSys sys1 = coordSys.GetInternal();
				TeltaTro.CoordSysWrapper.mCoordSys sys2 = srcMultiPoint.CoordSys.GetInternal();
				TeltaTro.GeoObjectWrapper.mGeoObject geoObject = null;

				// The source's points are used as a template, so later edits to the source do not
				// reach this object.
				DPoint[] points = srcMultiPoint.GetPoints();
				if (points != null && zValues == null && mValues == null)
				{
					// The object is built in the source's coordinate system first and then
					// converted, so the coordinates are read in the system they were stored in.
					geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint, points, sys2, points.Length);

					// Convert CoordSys
					if (srcMultiPoint.CoordSys != coordSys)
						geoObject.Sys1ToSys2(sys2, sys1);

					Initialize(geoObject);
				}
				else if (points != null)
				{		
					// Unlike the numPoints constructors, any Z or M array given here must match
					// the point count exactly.
					if ((zValues != null && points.Length != zValues.Length) || (mValues != null && points.Length != mValues.Length))
						throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.LengthNotEqual"));

					geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint, points, sys2, zValues, mValues, points.Length);

					// Convert CoordSys
					if (srcMultiPoint.CoordSys != coordSys)
						geoObject.Sys1ToSys2(sys2, sys1);

					Initialize(geoObject);
				}
				else if (zValues == null && mValues == null)
				{
					geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMpoint, points, sys2, 0);

					// Convert CoordSys
					if (srcMultiPoint.CoordSys != coordSys)
						geoObject.Sys1ToSys2(sys2, sys1);

					Initialize(geoObject);
				}
				else
					throw new System.ArgumentNullException("points");
			}
			else
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
		}

		/// <summary>
		/// Takes the given object as its internal state as is; both copy methods pass in a freshly
		/// made copy.
		/// </summary>
		internal MultiPoint(CoordSys coordSys, TeltaTro.GeoObjectWrapper.mGeoObject geoObject , bool bTransient)
			: base(coordSys, bTransient)
		{
			Initialize(geoObject);
		}

		/// <summary>
		/// Builds the multipoint part of a collection. It reads the parent's mpoint part and
		/// listens to the parent's edit events, so finishing the parent also finishes this part.
		/// </summary>
		internal MultiPoint(FeatureGeometryCollection parent) : base(parent)
		{
			if (!parent.IsValid)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", parent.TypeName));

			TeltaTro.GeoObjectWrapper.mGeoObject parentObj = parent.GetInternal();

			// A parent without a multipoint part cannot supply one, so this fails before anything
			// is stored.
			if (!parentObj.HasMpoint())
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidParent"));

			TeltaTro.GeoObjectWrapper.mGeoObject geoObject = parentObj.Mpoint();

			Initialize(geoObject);
			// Subscribed only after Initialize succeeds, so a failed construction leaves no
			// handler on the parent.
			parent.GeoObjectEdited += new GeoObjectEditHandler(GeoObjectEditedCallback);
		}

		/// <summary>
		/// The type is checked before SetInternal, so an object of the wrong type never becomes the
		/// internal state.
		/// </summary>
		private void Initialize(TeltaTro.GeoObjectWrapper.mGeoObject geoObject)
		{
			//
			// Verify geoObject is valid and is of type MPOINT
			//
			if (geoObject.IsMpoint() == true)
				SetInternal(geoObject);
			else
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

			Initialize();
		}

		/// <summary>
		///  Initialization used by constructors and replacers
		/// </summary>
		private void Initialize()
		{
			//
			// Create the control polyline sceleton for the multierline
			//
			Int32 count = GetInternal().NumNodes(0);
			// The points are held as a LineString over node part 0, which already sizes itself to
			// the node count.
			m_Nodes = new LineString(this, 0, 0, count, true);

			// The cached editor wraps the old node list, so it is dropped and rebuilt against the
			// new one on next request.
			m_MultiPointEdit = null;
		}


		/// <summary>
		/// This callback happens immediately after change,
		/// </summary>
		private void GeoObjectEditedCallback(object sender, EventArgs e)
		{
			GeoObjectEditEventArgs args = e as GeoObjectEditEventArgs;

			// Events raised by this multipoint itself are ignored.
			if ((sender as Geometry) == this)
				return;

			eEditReason reason = args.EditReason;
			// Only the root parent's finish ends editing here, because a part may not finish its
			// own edit.
			if (reason == eEditReason.ObjectFinished && HasGeometryParent && RootGeometryParent == sender)
			{
				EditingReallyComplete();
			}
		}

		/// <summary>
		/// Create a copy of this <see cref="MultiPoint"/> with the same coordinate system.
		/// </summary>
		public MultiPoint CopyMultiPoint()
		{
			CheckValid();
			// A copy of the internal object is taken, so the new multipoint shares no data with
			// this one.
			TeltaTro.GeoObjectWrapper.mGeoObject geoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(GetInternal());
			return new MultiPoint(this.CoordSys, geoObject, false);
		}

		/// <summary>
		/// Create a copy of this <see cref="MultiPoint"/> with the given coordinate system.
		/// </summary>
		/// <param name="coordSys"><see cref="CoordSys"/> of new MultiPoint.</param>
		public MultiPoint CopyMultiPoint(CoordSys coordSys)
		{
			CheckValid();
			TeltaTro.CoordSysWrapper.mCoordSys sys1 = this.CoordSys.GetInternal();
			TeltaTro.CoordSysWrapper.mCoordSys sys2 = coordSys.GetInternal();

			TeltaTro.GeoObjectWrapper.mGeoObject geoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(GetInternal());
			// The conversion runs on the copy, so this multipoint keeps its own coordinate system
			// and coordinates.
			geoObject.Sys1ToSys2(sys1, sys2);

			return new MultiPoint(coordSys, geoObject, false);
		}

		/// <summary>
		/// Returns an object which can be used to edit the multipoint.
		/// </summary>
		/// <returns>Editor for multipoint.</returns>
		/// <seealso cref="IMultiPointEdit"/>
		public override IGeometryEdit GetGeometryEditor()
		{
			CheckValid();
			return GetMultiPointEditor();
		}

		/// <summary>
		/// Returns an object which can be used to edit the multipoint.
		/// </summary>
		/// <returns>Editor for multipoint.</returns>
		/// <seealso cref="IMultiPointEdit"/>
		public IMultiPointEdit GetMultiPointEditor()
		{
			CheckValid();
			if (IsEditable == false)
			{
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", TypeName));
			}

			// Asking for an editor switches on edit mode. The editor is created once and reused
			// until Initialize runs again.
			if (!IsEditing)
				SetEditMode = true;

			if (m_MultiPointEdit == null)
				m_MultiPointEdit = new MultiPointEditImpl(this, m_Nodes);

			return m_MultiPointEdit;
		}

		internal override TeltaTro.GeoObjectWrapper.mGeoObject GetInternal()
		{
			CheckValid();
			TeltaTro.GeoObjectWrapper.mGeoObject geoObject = base.GetInternal();

			// When the stored object is a multipoint container, its mpoint part is returned
			// instead. A container without that part is an impossible state and throws.
			if (geoObject.Type() == TeltaTro.GeoObjectWrapper.eObjectType.eObjTypeMultipoint)
			{
				if (geoObject.HasMpoint())
					geoObject = geoObject.Mpoint();
				else
					throw new System.InvalidProgramException();
			}
			return geoObject;
		}

		/// <summary>
		/// Completes the "editing" of the multipoint object.
		/// </summary>
		public override void EditingComplete()
		{
			CheckValid();
			if (IsEditing)
			{
				// A part of a larger geometry must be finished through its root, so this throws
				// instead of ending the edit.
				if (IsGeometryPart)
					throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidEditingComplete", TypeName, RootGeometryParent.TypeName));
				else
					EditingReallyComplete();
			}
		}

		private void EditingReallyComplete()
		{
			if (IsEditing)
			{
				{
					// Edit mode is cleared first, then the node list is completed, then Finish
					// runs.
					SetEditMode = false;
					m_Nodes.EditingComplete();
					Finish();
				}
			}
		}

		/// <summary>
		/// GeometryType of MultiPoint
		/// </summary>
		public override GeometryType Type
		{
			get { return GeometryType.MultiPoint; }
		}

		/// <summary>
		/// TypeName of MultiPoint
		/// </summary>
		// return the class name, override in derived class if this different
		public override String TypeName
		{
			get { return "MultiPoint"; }
		}

		/// <summary>
		/// GeometryDimension of a multi-point: always zero.
		/// </summary>
		public override Int32 GeometryDimension
		{
			get { CheckValid(); return 0; }
		}

		/// <summary>
		/// Total number of points
		/// </summary>
		/// <returns>number of points (corresponds to the number of DPoint structures in the DPoint array</returns>
		public Int32 PointCount
		{
			get { CheckValid(); return m_Nodes.ControlPointCount; }
		}

		/// <summary>
		/// Returns all the DPoint structures in this multipoint in an array
		/// </summary>
		/// <returns>all the nodes in this multipoint</returns>
		public DPoint[] GetPoints()
		{
			CheckValid();
			return m_Nodes.GetControlPoints();
		}

		/// <summary>
		/// Returns all the Z values of this multipoint in an array.
		/// </summary>
		/// <returns>all the Z values in this multipoint</returns>
		public double[] GetZValues()
		{
			CheckValid();
			return m_Nodes.GetZValues();
		}

		/// <summary>
		/// Returns all the M values of this multipoint in an array.
		/// </summary>
		/// <returns>all the M values in this multipoint</returns>
		public double[] GetMValues()
		{
			CheckValid();
			return m_Nodes.GetMValues();
		}

		/// <summary>
		/// Copies all the DPoint structures into the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="points">controlpoints to get</param>
		public void GetPoints(DPoint[] points)
		{
			CheckValid();
			m_Nodes.GetControlPoints(points);
		}

		/// <summary>
		/// Copies all the Z values into the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="zValues">Z values</param>
		public void GetZValues(double[] zValues)
		{
			CheckValid();
			m_Nodes.GetZValues(zValues);
		}

		/// <summary>
		/// Copies all the M values into the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="mValues">M values</param>
		public void GetMValues(double[] mValues)
		{
			CheckValid();
			m_Nodes.GetMValues(mValues);
		}

		/// <summary>
		/// Returns the specified set of DPoint structures in this multipoint in an array.
		/// </summary>
		/// <param name="index">starting node to get</param>
		/// <param name="numPoints">number of point to get</param>
		/// <returns>range of points in this multipoint</returns>
		public DPoint[] GetPoints(Int32 index, Int32 numPoints)
		{
			CheckValid();
			return m_Nodes.GetControlPoints(index, numPoints);
		}

		/// <summary>
		/// Returns the specified set of Z values of this multipoint in an array.
		/// </summary>
		/// <param name="index">starting node to get</param>
		/// <param name="numPoints">number of point to get</param>
		/// <returns>range of Z values in this multipoint</returns>
		public double[] GetZValues(Int32 index, Int32 numPoints)
		{
			CheckValid();
			return m_Nodes.GetZValues(index, numPoints);
		}

		/// <summary>
		/// Returns the specified set of M values of this multipoint in an array.
		/// </summary>
		/// <param name="index">starting node to get</param>
		/// <param name="numPoints">number of point to get</param>
		/// <returns>range of M values in this multipoint</returns>
		public double[] GetMValues(Int32 index, Int32 numPoints)
		{
			CheckValid();
			return m_Nodes.GetMValues(index, numPoints);
		}

		/// <summary>
		/// Copies the specified set of DPoint structures in the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="index">starting node to get</param>
		/// <param name="numPoints">number of point to get</param>
		/// <param name="points">points in multipoint</param>
		public void GetPoints(Int32 index, Int32 numPoints, DPoint[] points)
		{
			CheckValid();
			m_Nodes.GetControlPoints(index, numPoints, points);
		}

		/// <summary>
		/// Copies the specified set of Z values in the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="index">starting node to get</param>
		/// <param name="numPoints">number of point to get</param>
		/// <param name="zValues">Z values</param>
		public void GetZValues(Int32 index, Int32 numPoints, double[] zValues)
		{
			CheckValid();
			m_Nodes.GetZValues(index, numPoints, zValues);
		}

		/// <summary>
		/// Copies the specified set of M values in the given array, starting at element zero of the array.
		/// </summary>
		/// <param name="index">starting node to get</param>
		/// <param name="numPoints">number of point to get</param>
		/// <param name="mValues">M values</param>
		public void GetMValues(Int32 index, Int32 numPoints, double[] mValues)
		{
			CheckValid();
			m_Nodes.GetMValues(index, numPoints, mValues);
		}

		/// <summary>
		/// Get a single point.
		/// </summary>
		/// <param name="index">Point index.</param>
		/// <returns><see cref="DPoint"/></returns>
		public DPoint this[Int32 index]
		{
			get { CheckValid(); return m_Nodes[index]; }
		}

		/// <summary>
		/// Returns the Z value for the specified point.
		/// </summary>
		/// <param name="index">point index.</param>
		/// <returns>Z value</returns>
		public double GetZValue(Int32 index)
		{
			CheckValid();
			return m_Nodes.GetZValue(index);
		}

		/// <summary>
		/// Returns the M value for the specified point.
		/// </summary>
		/// <param name="index">point index.</param>
		/// <returns>M value</returns>
		public double GetMValue(Int32 index)
		{
			CheckValid();
			return m_Nodes.GetMValue(index);
		}

		/// <summary>
		/// Get the <see cref="LPoint"/> at the specified node.
		/// </summary>
		/// <param name="nodeIndex">Node index.</param>
		/// <returns><see cref="LPoint"/></returns>
		internal LPoint GetNode(int nodeIndex)
		{
			CheckValid();
			return m_Nodes.GetNode(nodeIndex);
		}

		/// <summary>
		/// Get an enumerator for the multipoint's underlying point collection
		/// </summary>
		public IPointEnumerator GetEnumerator()
		{
			CheckValid();
			return this.m_Nodes.GetEnumerator();
		}

		/// <summary>
		/// Get an enumerator for the multipoint's underlying point collection (as objects)
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			CheckValid();
			return this.GetEnumerator();
		}

		/// <summary>
		/// Envelope a multipoint
		/// </summary>
		public override Envelope Envelope
		{
			get
			{
				CheckValid();
				// Bounds are finished before the base reads them, so recent edits show in the
				// envelope.
				FinishBounds();
				return base.Envelope;
			}
		}

		/// <summary>
		/// Test if this multipoint contains a point
		/// </summary>
		public override bool ContainsPoint(DPoint point)
		{
			CheckValid();
			// Bounds are finished first, so the base test sees the current points.
			FinishBounds();
			return base.ContainsPoint(point);
		}

		/// <summary>
		/// Measure the proportion of this multi-point that overlaps a region.
		/// </summary>
		/// <param name="geometry">A multi-polygon that may overlap this multi-point.</param>
		/// <returns>A number that indicates how much of this multi-point overlaps the region of the <paramref name="geometry"/>.</returns>
		public double ProportionOverlap(MultiPolygon geometry)
		{
			CheckValid();
			if (!geometry.IsValid)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", geometry.TypeName));

			// Neither geometry may be in edit mode, because its data could be part-way through a
			// change.
			if ((IsEditing) || (geometry.IsEditing))
				throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

			// return value
			double intersect = 0.0;
			// An empty multipoint gives 0. This also avoids dividing by a zero node count below.
			if (IsEmpty)
				return intersect;

			TeltaTro.GeoObjectWrapper.mGeoObject geoObj1 = geometry.GetInternal();
			TeltaTro.GeoObjectWrapper.mGeoObject geoObj2 = GetInternal();
			TeltaTro.CoordSysWrapper.mCoordSys toCoordSys = this.CoordSys.GetInternal();

			// The region is converted into this coordinate system on a copy, so the caller's
			// region is not changed.
			if (this.CoordSys != geometry.CoordSys)
			{
				TeltaTro.CoordSysWrapper.mCoordSys fromCoordSys = geometry.CoordSys.GetInternal();
				geoObj1 = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
				geoObj1.Sys1ToSys2(fromCoordSys, toCoordSys);
			}

			TeltaTro.GeoObjectWrapper.mGeoObject geoIntersect = TeltaTro.GeoObjectWrapper.mGeoObject.OverlapObjects(geoObj2, geoObj1, toCoordSys);
			// The result is the share of this multipoint's nodes that fall in the overlap. For
			// example, 3 of 12 nodes gives 0.25, so results fall between 0 and 1.
			intersect = (double)geoIntersect.NumNodes() / geoObj2.NumNodes();

			return intersect;
		}

		private void ThrowIfEditing()
		{
			CheckValid();
			if (IsEditing && !IsFinished)
				throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
		}

		internal override void ReplaceTransient(TeltaTro.GeoObjectWrapper.mGeoObject geoObject)
		{
			// Only transient multipoints may have their object replaced.
			if (this.IsTransient == false)
				throw new System.InvalidOperationException();

			if (geoObject.IsMpoint() == false)
				throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", TypeName) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));


			// The current state is invalidated before the new object is taken in. Initialize then
			// rebuilds the node list and drops the cached editor.
			if (IsValid)
				SetInvalid();

			ReValidate(geoObject);
			Initialize();
		}

		/// <summary>
		/// Returns true if MultiPoint contains valid Z value, false if not.
		/// </summary>
		public override bool Is3D 
		{ 
			// Read from the internal object, so it reflects all points and not just one.
			get { return GetInternal().HasZ(); } 
		}

		/// <summary>
		/// Returns true if MultiPoint contains valid M value, false if not.
		/// </summary>
		public override bool IsMeasured 
		{ 
			get { return GetInternal().HasM(); } 
		}

		/// <summary>
		/// Range of Z values of MultiPoint.
		/// </summary>
		public override DRange ZRange
		{
			get { return GetInternal().ZRange(); }
		}

		/// <summary>
		/// Range of M values of MultiPoint.
		/// </summary>
		public override DRange MRange
		{
			get { return GetInternal().MRange(); }
		}

		private LineString m_Nodes;
		private MultiPointEditImpl m_MultiPointEdit;
	}
}
