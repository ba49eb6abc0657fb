using System;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Geometry
{

  /// <summary>
  /// TeltaTro.Geometry.MultiPolygon
  /// </summary>
  /// <remarks>
  /// This is a multi part polygon, derived from <c>Geometry</c>. It defines a polygon object consisting of one or more subparts, and it can have 0, 1 or > 1 polygons associated with it depending on the topology of said polygon object.
  /// </remarks>
  public sealed class MultiPolygon : FeatureGeometry, IEnumerable, IGenericSurface
  {
    private int m_Revision;
    private PolygonInfo[] m_PolygonInfo;
    private Polygon[] m_Polygons;

    private IMultiPolygonEdit m_MultiPolygonEdit;

    /// <summary>
    ///  Instantiates an empty instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the empty multipolygon.
    /// </param>
    /// <seealso cref="CoordSys"/>
    public MultiPolygon(CoordSys coordSys)
      : base(coordSys, false)
    {
      TeltaTro.GeoObjectWrapper.mGeoObject geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateEmptyObj(TeltaTro.GeoObjectWrapper.eObjectType.eMultiPolygonObj);
      Initialize(geoObject);
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="type">
    /// The curve segment types used for this multipolygon. Currently only Linear is supported.
    /// </param>
    /// <param name="points">
    /// The points inside the the multipolygon to create.
    /// </param>
    /// <seealso cref="CoordSys"/>
    /// <seealso cref="CurveSegmentType"/>
    /// <seealso cref="DPoint"/>
    /// <seealso cref="Polygon"/>
    public MultiPolygon(CoordSys coordSys, CurveSegmentType type, DPoint[] points)
      : base(coordSys, false)
    {
      CreateMultiPolygonInternal(coordSys, type, points, null, null, (points != null ? points.Length : 0));
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="type">
    ///The curve segment types used for this multipolygon. Currently only Linear is supported
    /// </param>
    /// <param name="points">
    /// The points inside the the multipolygon to create.
    /// </param>
    /// <param name="numNodes">
    /// The number of points to use for the multipolygon.
    /// </param>
    /// <seealso cref="CoordSys"/>
    /// <seealso cref="CurveSegmentType"/>
    /// <seealso cref="DPoint"/>
    /// <seealso cref="Polygon"/>
    public MultiPolygon(CoordSys coordSys, CurveSegmentType type, DPoint[] points, int numNodes)
      : base(coordSys, false)
    {
      CreateMultiPolygonInternal(coordSys, type, points, null, null, numNodes);
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="type">
    /// The curve segment types used for this multipolygon. Currently only Linear is supported.
    /// </param>
    /// <param name="points">
    /// The points inside the the multipolygon to create.
    /// </param>
    /// <param name="zValues">
    /// The z values for the multipolygon to create.
    /// </param>
    /// <param name="mValues">
    /// The m values for the multipolygon to create.
    /// </param>
    /// <seealso cref="CoordSys"/>
    /// <seealso cref="CurveSegmentType"/>
    /// <seealso cref="DPoint"/>
    /// <seealso cref="Polygon"/>
    public MultiPolygon(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues)
      : base(coordSys, false)
    {
      CreateMultiPolygonInternal(coordSys, type, points, zValues, mValues, (points != null ? points.Length : 0));
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="type">
    /// The curve segment type used for this multipolygon. Currently only Linear is supported.
    /// </param>
    /// <param name="points">
    /// The points inside the the multipolygon to create.
    /// </param>
    /// <param name="numNodes">
    /// The number of points to use for the multipolygon
    /// </param>
    /// <param name="zValues">
    /// The z values for the multipolygon to create.
    /// </param>
    /// <param name="mValues">
    /// The m values for the multipolygon to create.
    /// </param>
    /// <seealso cref="CoordSys"/>
    /// <seealso cref="CurveSegmentType"/>
    /// <seealso cref="DPoint"/>
    /// <seealso cref="Polygon"/>
    public MultiPolygon(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes)
      : base(coordSys, false)
    {
      CreateMultiPolygonInternal(coordSys, type, points, zValues, mValues, numNodes);
    }

    private void CreateMultiPolygonInternal(CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues, int numNodes)
    {
      ThrowIfLengthMismatch(points, zValues, mValues, numNodes);

      if (numNodes == 0)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidNumNodes"));
      }

      if (!Enum.IsDefined(typeof(CurveSegmentType), type))
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));
      }

      GeoObjectWrapper.mGeoObject geoObject = null;
      if ((type == CurveSegmentType.Linear))
      {
        geoObject = GeoObjectWrapper.mGeoObject.CreateObjWithData(TeltaTro.GeoObjectWrapper.eObjectType.eMultiPolygonObj, points, coordSys.GetInternal(), zValues, mValues, numNodes);
      }
      else
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));
      }

      Initialize(geoObject);
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="ring">
    /// The unclosed ring from which to create the multipolygon.
    /// </param>
    public MultiPolygon(CoordSys coordSys, Ring ring): base(coordSys, false)
    {
      if (!ring.IsValid)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { ring.TypeName }));
      }
      if (ring.IsEmpty)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));
      }

      GeoObjectWrapper.mGeoObject geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateEmptyObj(TeltaTro.GeoObjectWrapper.eObjectType.eMultiPolygonObj);
      geoObject.InsertPoly(ring.GetInternal(), ring.GeoObjectSection);
      // need to ensure we don't insert duplicate points
      geoObject.Finish(true, false);
      
      // The reprojection runs after Finish on the whole assembled object. That is unlike the ring
      // array constructor, which transforms each ring during insertion.
      if (coordSys != ring.CoordSys)
      {  
        TeltaTro.CoordSysWrapper.mCoordSys toSys = this.CoordSys.GetInternal();
        TeltaTro.CoordSysWrapper.mCoordSys fromSys = ring.CoordSys.GetInternal();
        geoObject.Sys1ToSys2(fromSys, toSys);
        
      }
      
      Initialize(geoObject);
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="rings">
    /// A <c>Ring</c> array containing one or more rings to use for the creation of the new multipolygon.
    /// </param>
    public MultiPolygon(CoordSys coordSys, Ring[] rings)
      : base(coordSys, false)
    {
      // Only an empty array is rejected here. Invalid rings throw, while empty rings are skipped,
      // so an array of only empty rings yields an empty multipolygon.
      if (rings.Length == 0)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));
      }

      GeoObjectWrapper.mGeoObject geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateEmptyObj(TeltaTro.GeoObjectWrapper.eObjectType.eMultiPolygonObj);

      for (int index = 0; index < rings.Length; index++)
      {
        if (!rings[index].IsValid)
        {
          throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { rings[index].TypeName }));
        }
        if (!rings[index].IsEmpty)
        {
          if (coordSys != rings[index].CoordSys)
          {
            // Each ring in another coordinate system is transformed as it is inserted. Rings may
            // come from different systems.
            TeltaTro.CoordSysWrapper.mCoordSysXForm cxForm = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(rings[index].CoordSys.GetInternal(), this.CoordSys.GetInternal());
            geoObject.InsertPoly(rings[index].GetInternal(), rings[index].GeoObjectSection, cxForm);
          }
          else
          {
            geoObject.InsertPoly(rings[index].GetInternal(), rings[index].GeoObjectSection);
          }
        }
      }

      // need to ensure we don't insert duplicate points
      geoObject.Finish(true, false);

      Initialize(geoObject);
    }

    /// <summary>
    ///  Instantiates a new instance of <c>MultiPolygon</c>. 
    /// </summary>
    /// <param name="coordSys">
    /// The coordinate system of the new multipolygon.
    /// </param>
    /// <param name="polygon">
    /// The polygon from which to create the multipolygon.
    /// </param>
    public MultiPolygon(CoordSys coordSys, Polygon polygon)
      : base(coordSys, false)
    {
      if (!polygon.IsValid)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { polygon.TypeName }));
      }
      if (polygon.IsEmpty)
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.EmptyGeometry"));
      }


      GeoObjectWrapper.mGeoObject geoObject = TeltaTro.GeoObjectWrapper.mGeoObject.CreateEmptyObj(TeltaTro.GeoObjectWrapper.eObjectType.eMultiPolygonObj);

      geoObject.InsertPolyAndHoles(polygon.GetInternal(), polygon.GeoObjectStartSection);
      // need to ensure we don't insert duplicate points
      geoObject.Finish(true, true);

      // The reprojection runs on the finished object, holes included.
      if (coordSys != polygon.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = this.CoordSys.GetInternal();
        TeltaTro.CoordSysWrapper.mCoordSys fromSys = polygon.CoordSys.GetInternal();
        geoObject.Sys1ToSys2(fromSys, toSys);
        
      }

      Initialize(geoObject);
    }

    /// <summary>
    /// Only closed objects are accepted. A closed object that is not already a region is converted
    /// into a node object before wrapping. The copy, overlay and transient paths all pass through
    /// here.
    /// </summary>
    internal MultiPolygon(CoordSys coordSys, GeoObjectWrapper.mGeoObject geoObject, bool bTransient)
      : base(coordSys, bTransient)
    {
      if (geoObject.IsClosed())
      {
        TeltaTro.GeoObjectWrapper.mGeoObject mgo;
        if (geoObject.IsRegion())
        {
          mgo = geoObject;
        }
        else
        {
          mgo = TeltaTro.GeoObjectWrapper.mGeoObject.CreateNodeObject(geoObject, true, 100);
        }
        Initialize(mgo);
      }
      else
      {
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));
      }
    }

    /// <summary>
    /// Wraps the region held by a parent collection, sharing the parent's object. The subscription
    /// to the parent's edits keeps the polygon layout in step when the parent removes sections or
    /// finishes editing.
    /// </summary>
    internal MultiPolygon(FeatureGeometryCollection parent)
      : base(parent)
    {
      if (!parent.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.Constructor", new object[] { this.TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { parent.TypeName }));

      GeoObjectWrapper.mGeoObject mgoParent = parent.GetInternal();
      if (!mgoParent.HasRegion())
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidParent"));
      TeltaTro.GeoObjectWrapper.mGeoObject mgo = mgoParent.Region();
      Initialize(mgo);
      parent.GeoObjectEdited += new GeoObjectEditHandler(GeoObjectEditedCallback);
    }

    /// <summary>
    /// Finish instantiating internal object.  Assumes mgo has been initialized and is
    /// a multipolygon (i.e. cannot be a mgeoobject)
    /// </summary>
    private void Initialize(TeltaTro.GeoObjectWrapper.mGeoObject internalGeoObj)
    {
      SetInternal(internalGeoObj);
      Initialize();
    }

    /// <summary>
    /// Builds the layout and an empty wrapper cache, then subscribes to this object's own edit
    /// events. The callback then filters out self-raised events.
    /// </summary>
    private void Initialize()
    {
      GetPolygonInfo();
      m_Polygons = new Polygon[m_PolygonInfo.Length];
      m_Revision = 0;

      GeoObjectEdited += new GeoObjectEditHandler(GeoObjectEditedCallback);
    }

    /// <summary>
    /// Applies section removals raised by other geometries, such as a root parent collection or a
    /// polygon editor, to the cached polygon layout. Events this instance raised itself are
    /// skipped, because RemovePolygon already updates the layout through RemovePolygonInfo. Polygon
    /// i covers sections startingSection to startingSection + numWithin: its outer ring followed by
    /// its holes.
    /// </summary>
    private void GeoObjectEditedCallback(object sender, EventArgs e)
    {
      GeoObjectEditEventArgs geEvent = e as GeoObjectEditEventArgs;
      if (sender as Geometry == this)
        return;

      switch (geEvent.EditReason)
      {
        case eEditReason.SectionRemoved:
          for (int i = 0; i < PolygonCount; i++)
          {
            // The removal starts at or before this polygon's outer ring. If the removed range
            // reaches that ring, the polygon loses its exterior, so its wrapper is invalidated and
            // startingSection is set to -1. Otherwise the polygon just moves down. For example,
            // start 5 with 2 sections removed at 2 becomes start 3.
            if (geEvent.SectionNum <= m_PolygonInfo[i].startingSection)
            {
              if ((geEvent.SectionNum + geEvent.NumSections) > m_PolygonInfo[i].startingSection)
              {
                if (m_Polygons != null && m_Polygons[i] != null)
                  m_Polygons[i].SetInvalid();
                m_PolygonInfo[i].startingSection = -1;
              }
              else
                m_PolygonInfo[i].startingSection -= geEvent.NumSections;
            }
            else if (geEvent.SectionNum <= m_PolygonInfo[i].startingSection + m_PolygonInfo[i].numWithin)
            {
              if ((geEvent.SectionNum + geEvent.NumSections) > (m_PolygonInfo[i].startingSection + m_PolygonInfo[i].numWithin))
                m_PolygonInfo[i].numWithin = geEvent.SectionNum - (m_PolygonInfo[i].startingSection + 1);
              else
                m_PolygonInfo[i].numWithin -= geEvent.NumSections;
            }
          }
          break;
        // A part of a collection cannot finish itself, see EditingComplete. It is finished when
        // its root parent raises ObjectFinished.
        case eEditReason.ObjectFinished:
          if (HasGeometryParent)
          {
            if (RootGeometryParent == sender)
            {
              EditingReallyComplete(false);
            }
          }
          break;
      }
    }

    /// <summary>
    /// Create a new instance of MultiPolygon using the current MultiPolygon and coordinate system. 
    /// </summary>
    /// <remarks>
    /// Useful when you want to create a new MultiPolygon from another but keep the original. As all
    /// calls to modify MultiPolygon change the original the only way to preserve the original is to call
    /// <c>CopyMultiPolygon</c>.  This works just like a clone method you would expect to find on .NET
    /// object.
    /// </remarks>
    /// <returns>
    /// A new <c>MultiPolygon</c>.
    /// </returns>
    /// <seealso cref="CopyMultiPolygon(CoordSys)"/>
    public MultiPolygon CopyMultiPolygon()
    {
      CheckValid();

      if (IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      // Copies the underlying object, so edits to the copy never reach this instance. The copy is
      // built as non-transient.
      TeltaTro.GeoObjectWrapper.mGeoObject mgoCopy = new TeltaTro.GeoObjectWrapper.mGeoObject(GetInternal());

      return new MultiPolygon(this.CoordSys, mgoCopy, false);
    }

    /// <summary>
    /// Create a new instance of MultiPolygon using the current MultiPolygon and projecting to the specified coordinate system. 
    /// </summary>
    /// <remarks>
    /// Useful when you want to create a new MultiPolygon from another but keep the original. As all
    /// calls to modify MultiPolygon change the original the only way to preserve the original is to call
    /// <c>CopyMultiPolygon</c>.  This works just like a clone method you would expect to find on .NET
    /// object.
    /// </remarks>
    /// <returns>
    /// A new <c>MultiPolygon</c>.
    /// </returns>
    /// <seealso cref="CopyMultiPolygon()"/>
    public MultiPolygon CopyMultiPolygon(CoordSys coordSys)
    {
      CheckValid();

      if (IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys toSys = coordSys.GetInternal();

      // The copy is reprojected, never this object, so the original keeps its coordinates.
      TeltaTro.GeoObjectWrapper.mGeoObject mgoCopy = new TeltaTro.GeoObjectWrapper.mGeoObject(GetInternal());
      mgoCopy.Sys1ToSys2(fromSys, toSys);

      return new MultiPolygon(coordSys, mgoCopy, false);
    }


    internal int Revision
    {
      get
      {
      CheckValid();
        return m_Revision;
      }
    }

    #region Indexing
    public IPolygonEnumerator GetEnumerator()
    {
      CheckValid();
      return new PolygonEnumerator(this, m_Revision);
    }

    /// <summary>
    /// Exposes the enumerator, which supports a simple iteration over the contained polygons.
    /// </summary>
    /// <returns>
    /// An <c>IEnumerator</c> that can be used to iterate through the collection.
    /// </returns>
    /// <remarks>
    /// Contained polygons are iterated internally.
    /// </remarks>

    IEnumerator IEnumerable.GetEnumerator()
    {
      CheckValid();
      return GetEnumerator();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets the geometry type of this geometry.
    /// </summary>
    /// <returns>
    /// The geometry type of this geometry.
    /// </returns>
    /// <seealso cref="GeometryType"/>
    public override GeometryType Type
    {
      get
      {
        return GeometryType.MultiPolygon;
      }
    }

    /// <summary>
    /// Gets the type name of this geometry.
    /// </summary>
    /// <returns>
    /// The geometry type name as a string.
    /// </returns>
    public override string TypeName
    {
      get
      {
        return "MultiPolygon";
      }
    }

    /// <summary>
    /// Gets the geometry dimension.
    /// </summary>
    /// <returns>
    /// An <c>Int</c> 2, indicating the geometry type is two-dimensional.
    /// </returns>
    public override int GeometryDimension
    {
      get
      {
        CheckValid();
        return 2;
      }
    }

    /// <summary>
    /// Gets the total number of control points in a <c>MultiPolygon</c>.
    /// A control point is a point in an control segment which is used to control the curvature of the curve.
    /// </summary>
    /// <returns>
    /// An <c>Int</c> representing the total number of control points in the multipolygon.
    /// </returns>
    public int ControlPointTotal
    {
      get
      {
        CheckValid();
        TeltaTro.GeoObjectWrapper.mGeoObject mgo = GetInternal();
        // Each ring contributes its stored nodes plus one, because rings are stored unclosed. For
        // example, two rings of 4 nodes give 4 + 4 + 2 = 10.
        int iNodes = mgo.NumNodes();
        int iPolylines = mgo.NumPolylines();
        return iNodes + iPolylines;
      }
    }

    /// <summary>
    /// Gets the total number of curve segments in a <c>MultiPolygon</c>.
    /// A curve segment is a portion of a curve used to construct the curve.
    /// </summary>
    /// <returns>
    /// An <c>Int</c> representing the number of curve segments.
    /// </returns>
    public int CurveSegmentTotal
    {
      get
      {
        CheckValid();
        // The Number of Curve Segments is Number of Nodes minus Number of Rings
        int iTotal = 0;
        // Sums the segment counts of every exterior and interior ring. This goes through the
        // indexer, so it builds and caches a wrapper for every polygon.
        for (int i = 0; i < PolygonCount; i++)
        {
          Polygon poly = this[i];
          iTotal += poly.Exterior.CurveSegmentCount;
          for (int j = 0; j < poly.InteriorCount; j++)
          {
            Ring r = poly.Interior(j);
            iTotal += r.CurveSegmentCount;
          }
        }
        return iTotal;
      }
    }

    /// <summary>
    /// Gets the total number of <c>Rings</c> in a <c>MultiPolygon</c>.
    /// </summary>
    /// <returns>
    /// An <c>Int</c> representing the number of rings in the multipolygon.
    /// </returns>
    public int RingTotal
    {
      get
      {
        CheckValid();
        return GetInternal().NumPolylines();
      }
    }

    /// <summary>
    /// Gets the number of polygons in this <c>MultiPolygon</c>.
    /// </summary>
    /// <returns>
    /// An <c>Int</c> indicating the number of polygons contained.
    /// </returns>
    public int PolygonCount
    {
      get
      {
        CheckValid();
        return m_PolygonInfo.Length;
      }
    }

    /// <summary>
    /// Returns the <c>Polygon</c> at the specified index. 
    /// </summary>
    /// <remarks>
    /// Overloads the indexing operator "[]".
    /// </remarks>
    /// <returns>
    /// The <c>Polygon</c> at the specified index.
    /// </returns>
    /// <example>
    /// <strong>Get a polygon</strong>
    /// <code>
    /// MultiPolygon polygon = [An instance of MultiPolygon Class];
    /// TeltaTro.Geometry.Polygon result = polygon[2];
    /// </code>
    /// </example>
    public Polygon this[int index]
    {
      // Exceptions: IndexOutOfRange
      get
      {
        // Polygon wrappers are built lazily and cached per index, so repeated reads return the
        // same instance. ContainsChild relies on that reference identity. The array can be null
        // after invalidation, which is why it is recreated here.
        CheckValid();

        if (index >= 0 && index < this.PolygonCount)
        {
          if (m_Polygons == null)
            m_Polygons = new Polygon[m_PolygonInfo.Length];

          if (m_Polygons[index] == null)
            m_Polygons[index] = new Polygon(this, m_PolygonInfo[index], true);

          return m_Polygons[index];
        }
        else
          throw new IndexOutOfRangeException();
      }
    }

    #endregion

    #region Centroid
    /// <summary>
    /// Sets or returns the centroid of this multipolygon. 
    /// </summary>
    /// <remarks>
    /// This centroid uses the nodes and control points to locate it. Calculating by the "center of mass" will
    /// give a different answer with certain multiple polygons with curvature.
    /// </remarks>
    /// <returns>
    /// An <c>DPoint</c> indicating the centroid.
    /// </returns>
    /// <exception cref="ArgumentException">
    /// The centroid is invalid.
    /// </exception>
    /// <example>
    /// <strong>Create a MultiPolygon and get its centroid</strong>
    /// <code>
    /// LPoint[] points=new LPoint[5];
    ///	Ring newRing = new Ring(CoordSysFactory.NonEarth,CurveSegmentType.Linear,points);
    ///
    ///	MultiPolygon newposition = new MultiPolygon(CoordSysFactory.NonEarth, newRing);
    ///	DPoint newPoint = newposition.Centroid;
    ///
    /// </code>
    /// </example>
    public new DPoint Centroid
    {
      get
      {
        CheckValid();
        return base.Centroid;
      }
      set
      {
        CheckValid();
        ThrowIfEditing();
        TeltaTro.GeoObjectWrapper.mGeoObject mgo = GetInternal();
        TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
        // The new centroid is given in user coordinates and converted to system coordinates before
        // it is stored. A false result from the engine means the point was rejected.
        LPoint lPt = this.CoordSys.GetInternal().UserToSys(value);
        bool bOk = mgo.Centroid(ref lPt, true);

        if (!bOk)
          throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.MultiPolygonCentroid"));
      }
    }
    #endregion

    #region measurements

    /// <summary>
    /// Calculate the area of this multipolygon using the specified units
    /// </summary>
    /// <remarks>
    /// This method will always use DistanceType.Spherical where area calculations are concerned
    /// </remarks>
    /// <param name="units">The units to calculate the area in</param>
    /// <returns>The area of this multipolygon</returns>
    /// <seealso cref="Area(AreaUnit,DistanceType)"/>
    public double Area(AreaUnit units)
    {
      CheckValid();
      ThrowIfEditing();

      if (!Enum.IsDefined(typeof(AreaUnit), units))
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
      }

      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      return GetInternal().Area(fromSys, units);
    }

    /// <summary>
    /// Calculate the area of this multipolygon using the specified units and distance type
    /// </summary>
    /// <remarks>
    /// If the coordsys of this multipolygon is LongLat and requested distanceType is Cartesian then the calculations
    /// will fail with an exception as it is not valid to perform cartesian calculations in a spherical coordsys
    /// </remarks>
    /// <param name="units">The units to calculate the area in</param>
    /// <param name="distanceType">Distance type to use for calculation</param>
    /// <returns>The area of this multipolygon</returns>
    /// <exception cref="InvalidOperationException">Raised if performing Cartesian calculations in the LongLat coordinate system</exception>
    public double Area(AreaUnit units, DistanceType distanceType)
    {
      CheckValid();
      ThrowIfEditing();

      if (!Enum.IsDefined(typeof(AreaUnit), units))
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
      }
      if (!Enum.IsDefined(typeof(DistanceType), distanceType))
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("Teltatro.Geometry.InvalidDistanceType"));
      // LongLat coordinates cannot take Cartesian measurement, and NonEarth coordinates have no
      // sphere, so those pairings are refused before calling the engine.
      if (CoordSys.Type == CoordSysType.LongLat && distanceType == DistanceType.Cartesian)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
      if (CoordSys.Type == CoordSysType.NonEarth && distanceType == DistanceType.Spherical)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      return GetInternal().Area(fromSys, units, distanceType);
    }

    /// <summary>
    /// Calculate the perimeter of this multipolygon using the specified units
    /// </summary>
    /// <remarks>
    /// This method will always use DistanceType.Cartesian where perimeter calculations are concerned
    /// </remarks>
    /// <param name="units">The distance units to calculate the perimeter in</param>
    /// <returns>The perimeter of this multipolygon</returns>
    /// <seealso cref="Perimeter(DistanceUnit,DistanceType)"/>
    public double Perimeter(DistanceUnit units)
    {
      CheckValid();
      ThrowIfEditing();

      if (!Enum.IsDefined(typeof(DistanceUnit), units))
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
      }

      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      return GetInternal().Perimeter(fromSys, units);
    }

    /// <summary>
    /// Calculate the perimeter of this multipolygon using the specified units and distance type
    /// </summary>
    /// <remarks>
    /// If the coordsys of this multipolygon is LongLat and requested distanceType is Cartesian then the calculations
    /// will fail with an exception as it is not valid to perform cartesian calculations in a spherical coordsys
    /// </remarks>
    /// <param name="units">The distance units to calculate the perimeter in</param>
    /// <param name="distanceType">Distance type to use for calculation</param>
    /// <returns>The perimeter of this multipolygon</returns>
    /// <exception cref="InvalidOperationException">Raised if performing Cartesian calculations in the LongLat coordinate system</exception>
    public double Perimeter(DistanceUnit units, DistanceType distanceType)
    {
      CheckValid();
      ThrowIfEditing();

      if (!Enum.IsDefined(typeof(DistanceUnit), units))
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidDistanceUnit"));
      }
      if (!Enum.IsDefined(typeof(DistanceType), distanceType))
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("Teltatro.Geometry.InvalidDistanceType"));
      if (CoordSys.Type == CoordSysType.LongLat && distanceType == DistanceType.Cartesian)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
      if (CoordSys.Type == CoordSysType.NonEarth && distanceType == DistanceType.Spherical)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));

      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      return GetInternal().Perimeter(fromSys, units, distanceType);
    }

    /// <summary>
    /// Calculate the surface area of overlap between specified and current multipolygon
    /// </summary>
    /// <remarks>
    /// If no overlap region is found a result of 0 is returned
    /// </remarks>
    /// <param name="geometry">Object to test for overlap</param>
    /// <param name="units">Area unit type</param>
    /// <param name="distanceType">Distance type</param>
    /// <returns>Surface area of overlap</returns>
    public double AreaOverlap(MultiPolygon geometry, AreaUnit units, DistanceType distanceType)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      ThrowIfEditing();
      if (CoordSys.Type == CoordSysType.LongLat && distanceType == DistanceType.Cartesian)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.CartesianInLatLong"));
      if (CoordSys.Type == CoordSysType.NonEarth && distanceType == DistanceType.Spherical)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.SphericalInNonEarth"));
      if (!Enum.IsDefined(typeof(AreaUnit), units))
      {
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidAreaUnit"));
      }
      if (!Enum.IsDefined(typeof(DistanceType), distanceType))
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("Teltatro.Geometry.InvalidDistanceType"));

      double area = 0;
      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();

      // When the systems differ, the other geometry is copied and reprojected into this system, so
      // the caller's object is left unchanged. The result is then measured in this system.
      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      TeltaTro.GeoObjectWrapper.mGeoObject.AreaOverlap(GetInternal(), otherGeoObject, ref area, fromSys, units, distanceType);
      return area;
    }

    /// <summary>
    /// Calculate the proportion of specified multipolygon that lies within the current multipolygon object
    /// </summary>
    /// <remarks>
    /// This will work even if the specified object lies partially or wholly outside if this one
    /// </remarks>
    /// <param name="geometry">Object to test for overlap</param>
    /// <returns>Proportion of overlap</returns>
    /// <exception cref="InvalidOperationException">Raised if either the current or specified multipolygon is in edit mode</exception>
    public double ProportionOverlap(MultiPolygon geometry)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      // Both operands must be out of edit mode, since an unfinished edit can leave either object's
      // rings inconsistent.
      if (IsEditing || geometry.IsEditing)
       throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      double proportion = 0;
      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();

      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      TeltaTro.GeoObjectWrapper.mGeoObject.ProportionOverlap(GetInternal(), otherGeoObject, ref proportion, fromSys);
      return proportion;
    }

    #endregion

    #region overlays and adjacency

    /// <summary>
    /// Overlay nodes with another geometry object to produce a new geometry where nodes from either are incorporated into a new state
    /// </summary>
    /// <param name="geometry">Feauture with which to overlay</param>
    /// <returns>A new geometry</returns>
    public MultiPolygon OverlayNodes(MultiCurve geometry)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      if (IsEditing || geometry.IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      // The result is always a new multipolygon in this coordinate system. Neither input is
      // modified.
      TeltaTro.GeoObjectWrapper.mGeoObject newGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.OverlayNodes(GetInternal(), otherGeoObject, fromSys);

      return new MultiPolygon(this.CoordSys, newGeoObject, false);
    }

    /// <summary>
    /// Overlay nodes with another multipolygon geometry object to produce a new geometry where nodes from either are incorporated into a new state
    /// </summary>
    /// <param name="geometry">Geometry with which to overlay</param>
    /// <returns>A new geometry</returns>
    public MultiPolygon OverlayNodes(MultiPolygon geometry)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      if (IsEditing || geometry.IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      TeltaTro.GeoObjectWrapper.mGeoObject newGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.OverlayNodes(GetInternal(), otherGeoObject, fromSys);

      return new MultiPolygon(this.CoordSys, newGeoObject, false);
    }

    /// <summary>
    /// Generate nodes at points of intersection with another geometry object
    /// </summary>
    /// <param name="geometry">The geometry with which to intersect</param>
    /// <param name="intersect">The type of intersection to detect</param>
    /// <returns>A new geometry containing the intersection nodes</returns>
    public MultiPoint IntersectNodes(MultiCurve geometry, IntersectTypes intersect)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      if (IsEditing || geometry.IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      TeltaTro.GeoObjectWrapper.mGeoObject newGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.IntersectNodes2(GetInternal(), otherGeoObject, fromSys, (int)intersect);
      return new MultiPoint(this.CoordSys, newGeoObject, false);
    }

    /// <summary>
    /// Generate nodes at points of intersection with another geometry object
    /// </summary>
    /// <param name="geometry">The geometry with which to intersect</param>
    /// <param name="intersect">The type of intersection to detect</param>
    /// <returns>A new geometry containing the intersection nodes</returns>
    public MultiPoint IntersectNodes(MultiPolygon geometry, IntersectTypes intersect)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      if (IsEditing || geometry.IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      TeltaTro.GeoObjectWrapper.mGeoObject newGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.IntersectNodes2(GetInternal(), otherGeoObject, fromSys, (int)intersect);
      return new MultiPoint(this.CoordSys, newGeoObject, false);
    }

    /// <summary>
    /// Generate polygons adjacent to this multipolygon within the specified multipolyon geometry
    /// </summary>
    /// <param name="geometry">Adjacent polygon data</param>
    /// <returns>A new geometry</returns>
    /// <remarks>
    /// This operation will return all polygons from the specified state that are adjacent to this multipolygon.
    /// </remarks>
    public FeatureGeometry Adjacent(MultiPolygon geometry)
    {
      CheckValid();

      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { geometry.TypeName }));
      if (IsEditing || geometry.IsEditing)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));

      TeltaTro.GeoObjectWrapper.mGeoObject otherGeoObject = geometry.GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys fromSys = this.CoordSys.GetInternal();
      if (this.CoordSys != geometry.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSys toSys = geometry.CoordSys.GetInternal();
        otherGeoObject = new TeltaTro.GeoObjectWrapper.mGeoObject(geometry.GetInternal());
        otherGeoObject.Sys1ToSys2(toSys, fromSys);
      }

      TeltaTro.GeoObjectWrapper.mGeoObject newGeoObject = TeltaTro.GeoObjectWrapper.mGeoObject.AdjacentObjects(GetInternal(), otherGeoObject, fromSys);
      // The engine decides the result type, so the factory may return a geometry other than a
      // MultiPolygon.
      return FeatureGeometry.CreateFeatureGeometry(this.CoordSys, newGeoObject, false);
    }

    #endregion

    #region Edit Helper methods

    internal void AddPolygon(CurveSegmentType type, DPoint[] Nodes, double[] zValues, double[] mValues, int numNodes)
    {
      ThrowIfNotEditing();
      ThrowIfLengthMismatch(Nodes, zValues, mValues, numNodes);
      if (!Enum.IsDefined(typeof(CurveSegmentType), type))
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));
      else if (type != CurveSegmentType.Linear)
        throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidCurveSegmentType"));

      // Get internal representation
      int section = this.RingTotal;
      TeltaTro.GeoObjectWrapper.mGeoObject mo = GetInternal();
      TeltaTro.CoordSysWrapper.mCoordSys CoordSys = this.CoordSys.GetInternal();
      
      // Drop a repeated closing point
      if (Nodes[0] == Nodes[numNodes -1])
        numNodes--;

      // Convert the points
      LPoint[] lptr = new LPoint[numNodes];
      // Nodes arrive in user coordinates and are stored as system points, so each is converted
      // through the coordinate system before insertion.
      CoordSys.UserToSys(Nodes, lptr, numNodes);

      // Insert this new ring into the object
      bool bOK = mo.InsertNodes(section, 0, lptr, numNodes, zValues, mValues, false);
      if (bOK)
        ExpandPolygons();
      else
        throw new System.InvalidProgramException(Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
    }

    internal void AddPolygon(Ring ring)
    {
      CheckValid();
      if (!ring.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { ring.TypeName }));

      ThrowIfNotEditing();
      TeltaTro.GeoObjectWrapper.mGeoObject mo = this.GetInternal();
      // A ring from another coordinate system is transformed as it is inserted, so the stored
      // object holds only this multipolygon's system.
      if (this.CoordSys != ring.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSysXForm cxForm = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(ring.CoordSys.GetInternal(), this.CoordSys.GetInternal());
        mo.InsertPoly(ring.GetInternal(), ring.GeoObjectSection, cxForm);
      }
      else
      {
        mo.InsertPoly(ring.GetInternal(), ring.GeoObjectSection);
      }

      ExpandPolygons();
    }

    internal void AddPolygon(Polygon polygon)
    {
      CheckValid();
      if (!polygon.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new object[] { polygon.TypeName }));

      ThrowIfNotEditing();
      TeltaTro.GeoObjectWrapper.mGeoObject mo = this.GetInternal();
      // The polygon is inserted with its holes in one call, which keeps its holes right after its
      // outer ring as GetPolygonInfo expects.
      if (this.CoordSys != polygon.CoordSys)
      {
        TeltaTro.CoordSysWrapper.mCoordSysXForm cxForm = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(polygon.CoordSys.GetInternal(), this.CoordSys.GetInternal());
        mo.InsertPolyAndHoles(polygon.GetInternal(), polygon.GeoObjectStartSection, cxForm);
      }
      else
      {
        mo.InsertPolyAndHoles(polygon.GetInternal(), polygon.GeoObjectStartSection);
      }

      ExpandPolygons();
    }

    /// <summary>
    /// Takes polygon iSection out of both parallel arrays, keeping the order. Later polygons move
    /// down by the rings it held. For example, removing {3,1} turns a following {5,0} into {3,0}.
    /// The removed wrapper is invalidated so callers holding it can no longer use it.
    /// </summary>
    private void RemovePolygonInfo(int iSection)
    {
      CheckValid();
      PolygonInfo[] oldPolyInfo = new PolygonInfo[m_PolygonInfo.Length - 1];
      Polygon[] oldPoly = new Polygon[m_PolygonInfo.Length - 1];
      int index = 0;

      while (index < iSection)
      {
        oldPoly[index] = m_Polygons[index];
        oldPolyInfo[index] = m_PolygonInfo[index];
        index++;
      }
      if (m_Polygons[iSection] != null)
        m_Polygons[iSection].SetInvalid();
      index++;
      int shift = m_PolygonInfo[iSection].numWithin + 1;

      while (index < m_PolygonInfo.Length)
      {
        oldPoly[index - 1] = m_Polygons[index];
        oldPolyInfo[index - 1] = m_PolygonInfo[index];
        oldPolyInfo[index - 1].startingSection -= shift;
        index++;
      }
      if (m_Polygons[iSection] != null)
        m_Polygons[iSection].SetInvalid();

      m_PolygonInfo = oldPolyInfo;
      m_Polygons = oldPoly;
    }
    #endregion

    /// <summary>
    /// Appends a layout entry for a polygon just inserted after all existing rings. Its starting
    /// section is the total ring count of the existing polygons. For example, {0,2} and {3,0} give
    /// a new start of 4. The wrapper slot stays null until the indexer builds it.
    /// </summary>
    private void ExpandPolygons()
    {
      PolygonInfo[] newPolyInfo;
      Polygon[] newPoly;

      newPolyInfo = new PolygonInfo[m_PolygonInfo.Length + 1];
      newPoly = new Polygon[m_PolygonInfo.Length + 1];
      int index = 0;
      int totalSection = RingTotal - 1;
      totalSection = 0;
      while (index < m_PolygonInfo.Length)
      {
        newPoly[index] = m_Polygons[index];
        newPolyInfo[index] = m_PolygonInfo[index];
        totalSection += m_PolygonInfo[index].numWithin + 1;
        index++;
      }

      int numHoles = GetInternal().PolyWithin(totalSection);

      newPolyInfo[index].startingSection = totalSection;
      newPolyInfo[index].numWithin = numHoles;
      m_PolygonInfo = newPolyInfo;
      m_Polygons = newPoly;

      // Tells subscribers that one section was added at the new polygon's outer ring. The revision
      // is bumped so earlier enumerators see a different value.
      GeoObjectEditEventArgs geEvent = new GeoObjectEditEventArgs(eEditReason.SectionAdded, totalSection, 1);
      EditsMade(this, geEvent);
      m_Revision++;
    }

    internal void RemovePolygon(int iPolygon)
    {
      CheckValid();
      ThrowIfNotEditing();
      if (iPolygon >= 0 && iPolygon < PolygonCount)
      {
        TeltaTro.GeoObjectWrapper.mGeoObject mgo = GetInternal();
        PolygonInfo oldPoly = m_PolygonInfo[iPolygon];
        bool bOk = true;
        // Rings are removed from the last hole back to the outer ring, so lower section numbers
        // stay put while the loop runs. Stopping at the first failure leaves the object partly
        // changed, and then the method throws.
        for (int i = oldPoly.startingSection + oldPoly.numWithin; i >= oldPoly.startingSection && bOk; i--)
        {
          bool bResult = mgo.RemovePoly(i, false);
          if (!bResult)
            bOk = false;
        }
        if (bOk)
        {
          // The event is raised before RemovePolygonInfo, while m_PolygonInfo still holds the
          // removed polygon's start and ring count, numWithin + 1. The revision bump lets
          // enumerators made before this edit see a different value.
          m_Revision++;
          GeoObjectEditEventArgs geEvent = new GeoObjectEditEventArgs(eEditReason.SectionRemoved, m_PolygonInfo[iPolygon].startingSection, m_PolygonInfo[iPolygon].numWithin + 1);
          EditsMade(this, geEvent);
          RemovePolygonInfo(iPolygon);
        }
        else
          throw new System.InvalidProgramException(Session.Current.Resources.GetString("TeltaTro.Geometry.InternalError"));
      }
      else
        throw new System.IndexOutOfRangeException();
    }

    internal IPolygonEdit GetPolygonEdit(int iPolygon)
    {
      CheckValid();
      ThrowIfNotEditing();

      return this[iPolygon].GetPolygonEditor();
    }

    /// <summary>
    /// Reads are allowed once editing has been finished, even if IsEditing is still set. They are
    /// refused only while edits are in progress.
    /// </summary>
    private void ThrowIfEditing()
    {
      CheckValid();
      if (IsEditing && !IsFinished)
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotWhileEditing"));
    }

    /// <summary>
    /// Rebuilds m_PolygonInfo from the ring sequence. Each polygon is an outer ring whose
    /// PolyWithin count of holes follows it directly. The first pass only counts polygons so the
    /// array can be sized, and the second pass fills it. For example, ring counts [outer+2 holes,
    /// outer+0] give sections 0..3 and entries {0,2} and {3,0}. An object with no rings gives an
    /// empty array.
    /// </summary>
    private void GetPolygonInfo()
    {
      int numPolys = 0;
      int numPolylines = GetInternal().NumPolylines();
      int sect = 0;
      int numWithin = 0;

      CheckValid();
      while (sect < numPolylines)
      {
        sect += GetInternal().PolyWithin(sect);
        sect++;   // jump over the non-hole
        numPolys++;
      }
      m_PolygonInfo = new PolygonInfo[numPolys];

      sect = 0;
      int index = 0;
      while (sect < numPolylines)
      {
        numWithin = GetInternal().PolyWithin(sect);
        m_PolygonInfo[index].startingSection = sect;
        m_PolygonInfo[index].numWithin = numWithin;

        sect += numWithin;
        sect++;   // jump over the non-hole
        index++;
      }

    }

    internal override TeltaTro.GeoObjectWrapper.mGeoObject GetInternal()
    {
      CheckValid();

      TeltaTro.GeoObjectWrapper.mGeoObject mgo = base.GetInternal();
      // This bit needed because a mGeoObj containing a region seems to lend itself to behaving
      // as a region.  Thus a multipolygon acquired after the object has been converted to a region
      // (e.g. recordset value) will behave like a multipolygon while a object created clean as a multipolygon
      // object (i.e. with no regions) will only yield mGeoObjects from GetInternal.
      // This causes problems particularly when we test for IsRegion.
      if (mgo.Type() == GeoObjectWrapper.eObjectType.eRegionObj)
      {
        if (mgo.HasRegion())
          mgo = mgo.Region();
        else
          throw new InvalidProgramException();
      }
      return mgo;
    }

    public override IGeometryEdit GetGeometryEditor()
    {
      CheckValid();
      return GetMultiPolygonEditor();
    }

    /// <summary>
    /// Return editor object to complete modification of this MultiPolygon
    /// </summary>
    /// <returns>Edit object for this MultiPolygon</returns>
    /// <exception cref="System.InvalidOperationException">Raised if the MultiPolygon is not editable</exception>
    /// <remarks>
    /// If the MultiPolygon is not in edit mode then it will be placed in edit mode.
    /// </remarks>
    /// <seealso cref="IMultiPolygonEdit"/>
    public IMultiPolygonEdit GetMultiPolygonEditor()
    {
      CheckValid();
      // The editor is created once and reused. Asking for it switches the multipolygon into edit
      // mode.
      if (IsEditable)
      {
        if (m_MultiPolygonEdit == null)
          m_MultiPolygonEdit = new MultiPolygonEditImpl(this);
        if (!IsEditing)
          SetEditMode = true;
        return m_MultiPolygonEdit;
      }
      else
        throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.NotEditable", new object[] { this.TypeName }));
    }

    /// <summary>
    /// Finish editing the object and set the <c>IsEditing</c> property to <c>False</c>.
    /// </summary>
    public override void EditingComplete()
    {
      CheckValid();
      if (IsEditing)
      {
        // A multipolygon inside a collection must be finished through its root parent, so
        // finishing it directly is refused.
        if (IsGeometryPart)
          throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidEditingComplete", new object[] { this.TypeName, this.RootGeometryParent.TypeName }));

        EditingReallyComplete(false);
        SetEditMode = false;
      }
    }


    /// <summary>
    /// SetEditMode is cleared before ObjectFinished is raised, so child callbacks see this object
    /// as no longer editing. IsFinished keeps Finish from running again if the event leads back
    /// here.
    /// </summary>
    private void EditingReallyComplete(bool withinset)
    {
      if (IsEditing)
      {
        SetEditMode = false;
        GeoObjectEditEventArgs geEvent = new GeoObjectEditEventArgs(eEditReason.ObjectFinished, 0, 0);
        EditsMade(this, geEvent);
        // Check finished is not reentrant
        if (!IsFinished)
        {
          IsFinished = true;
          GetInternal().Finish(false, withinset);
        }
        // The object may or may not be still valid after this call, Finish may have invoked
        // events that invalidated the object

        ResetAfterEdit();
      }

    }

    /// <summary>
    /// Finish editing the object and set the <c>IsEditing</c> property to <c>False</c>. Specify whether curves and lines are to be within the boundary set.
    /// </summary>
    /// <param name="withinSpecified">
    /// A <c>bool</c> specifying whether curves and lines are to be within the boundary set.
    /// </param>
    public void EditingComplete(bool withinSpecified)
    {
      CheckValid();
      if (IsEditing)
      {
        if (IsGeometryPart)
          throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidEditingComplete", new object[] { this.TypeName, this.RootGeometryParent.TypeName }));

        EditingReallyComplete(withinSpecified);
        SetEditMode = false;
      }
    }

    /// <summary>
    /// Edits can split, join or reorder rings, so the layout is read again from the object. All
    /// cached wrappers are dropped, and the revision is bumped so earlier enumerators see a
    /// different value.
    /// </summary>
    internal void ResetAfterEdit()
    {
      m_Revision++;
      GetPolygonInfo();
      m_Polygons = new Polygon[m_PolygonInfo.Length];
    }

    /// <summary>
    /// Unsubscribes from both the root parent's and its own edit events, so the callback stops
    /// firing on a dead instance. All cached polygon wrappers are invalidated with it.
    /// </summary>
    internal override void SetInvalid()
    {
      if (IsValid)
      {
        if (HasGeometryParent)
          RootGeometryParent.GeoObjectEdited -= new GeoObjectEditHandler(GeoObjectEditedCallback);
        GeoObjectEdited -= new GeoObjectEditHandler(GeoObjectEditedCallback);
        base.SetInvalid();

        if (m_Polygons != null)
        {
          for (int i = 0; i < m_Polygons.Length; i++)
          {
            if (m_Polygons[i] != null)
            {
              m_Polygons[i].SetInvalid();
              m_Polygons[i] = null;
            }
          }
          m_Polygons = null;
        }
      }
    }

    /// <summary>
    /// Swaps in a new underlying object for a transient geometry. The old state is invalidated
    /// first, then the new region is attached and the layout is rebuilt.
    /// </summary>
    internal override void ReplaceTransient(TeltaTro.GeoObjectWrapper.mGeoObject geoObject)
    {
      if (!IsTransient)
        throw new InvalidOperationException();  // should never happen!

      if (!geoObject.IsRegion())
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.ReplaceTransient", new
          object[] { TypeName }) + Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeoObject"));

      TeltaTro.GeoObjectWrapper.mGeoObject mgo;
      if (geoObject.IsRegion())
      {
        mgo = geoObject;
      }
      else
      {
        mgo = TeltaTro.GeoObjectWrapper.mGeoObject.CreateNodeObject(geoObject, true, 100);
      }
      if (IsValid)
        SetInvalid();
      ReValidate(mgo);
      Initialize();
    }

    /// <summary>
    /// Interrogate this multi polygon for the presence of a specified sub-geometry
    /// </summary>
    /// <remarks>
    /// Only Polygon, Ring and LineString geometries are looked for as children of <c>MultiPolygon</c> geometries.
    /// </remarks>
    /// <param name="geometry">The geometry to test for presence in this MultiPolygon</param>
    /// <returns>True if contained, otherwise false</returns>
    /// <exception cref="System.ArgumentException">Raised if the specified geometry is invalid</exception>
    public override bool ContainsChild(Geometry geometry)
    {
      CheckValid();
      if (!geometry.IsValid)
        throw new ArgumentException(Session.Current.Resources.GetString("TeltaTro.Geometry.InvalidGeometry", new
          object[] { geometry.TypeName }));

      // Only wrappers already built through the indexer are searched. A polygon instance not
      // obtained from this multipolygon is never reported as a child.
      switch (geometry.Type)
      {
        case GeometryType.Polygon:
          if (m_Polygons != null && m_Polygons.Length > 0)
          {
            for (int i = 0; i < m_Polygons.Length; i++)
            {
              if (m_Polygons[i] != null)
              {
                // The cast to object forces a reference comparison, so only the identical wrapper
                // counts, never an equal one.
                if ((object)m_Polygons[i] == (object)geometry)
                  return true;
              }
            }
          }
          return false;

        case GeometryType.Ring:
        case GeometryType.LineString:
          if (m_Polygons != null && m_Polygons.Length > 0)
          {
            for (int i = 0; i < m_Polygons.Length; i++)
            {
              if (m_Polygons[i] != null)
              {
                if (m_Polygons[i].ContainsChild(geometry))
                  return true;
              }
            }
          }
          return false;

        default:
          return false;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this multipolygon contains a z axis
    /// </summary>
    /// <returns>
    /// <c>true</c> if this multipolygon contains a z axis, otherwise <c>false</c>.
    /// </returns>
    public override bool Is3D
    {
      get
      {
        return GetInternal().HasZ();
      }
    }

    /// <summary>
    /// Gets a value indicating whether this multipolygon is measured, i.e. whether it 
    /// contains m values.
    /// </summary>
    /// <returns>
    /// <c>true</c> if this multipolygon object is measured (i.e. contains m values), otherwise <c>false</c>.
    /// </returns>
    public override bool IsMeasured
    {
      get
      {
        return GetInternal().HasM();
      }
    }

    /// <summary>
    /// Gets the Z axis range of this multipolygon object, i.e. min z and max z values.
    /// </summary>
    /// <returns>
    /// A <c>DRange</c> holding the min and max z values.
    /// </returns>
    public override DRange ZRange
    {
      get
      {
        return GetInternal().ZRange();
      }
    }

    /// <summary>
    /// Gets the M axis range of this multipolygon object, i.e. the min m value and the max m value.
    /// </summary>
    /// <returns>
    /// A <c>DRange</c> holding the min and max m values.
    /// </returns>
    public override DRange MRange
    {
      get
      {
        return GetInternal().MRange();
      }
    }
  }
}
