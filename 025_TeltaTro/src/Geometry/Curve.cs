/*
 * Represents a one-dimensional geometry whose nodes sit in one section of a native POLYGON
 * mGeoObject. The nodes are viewed as an ordered list of LineString segments over consecutive node
 * ranges, and each segment shares its boundary node with its neighbour. Constructors build or copy
 * the native object, call SetInternal, and then initialise the segment list. Editing goes through
 * the cached CurveEditImpl from GetCurveEditor. The Add, Append, Prepend, Insert, Create and
 * Remove paths check edit mode, report native node changes through EditsMade, and rebuild the
 * segment array. CurveSegmentEditEnumerator hands out segment editors and throws once the curve's
 * Revision differs from the one it captured.
 */
namespace TeltaTro.Geometry
{
	using System;
	using System.Collections;
	using TeltaTro.CoordSysWrapper;
	using TeltaTro.Engine;
	using GeoObjectWrapper;

	//-----------------------------------------------------------------------------------------------------
	// Class : Curve  
	//-----------------------------------------------------------------------------------------------------

	public sealed class Curve : CurveSegmentList
	{
		/// <summary>
		/// Created lazily by GetCurveEditor and reused on every later call, so all editor handles
		/// for one curve are the same object.
		/// </summary>
		private CurveEditImpl m_CurveEdit;

		/// <summary>
		/// Builds a curve that is one section of a parent geometry; the starting section and
		/// callback flag go straight to CurveSegmentList.
		/// </summary>
		internal Curve( Geometry parent, int startingSection, bool bAddCallback ) 
			: base( parent, startingSection, bAddCallback ) 
		{
		}

		public Curve( CoordSys coordSys )
			: base( coordSys )
		{
			// Starts from an empty native POLYGON object with no segments; segments are added
			// later through the editor.
			mGeoObject go = mGeoObject.CreateEmptyObj( eObjectType.POLYGON );

			SetInternal( go );
		}

		public Curve( CoordSys coordSys, CurveSegmentList curveSegmentList )
			: base( coordSys, curveSegmentList, false )
		{
		}
        
		public Curve( CoordSys coordSys, CurveSegment curveSegment )
			: base( coordSys, curveSegment, false )
		{
		}
        
		public Curve( CoordSys coordSys, CurveSegment[] curveSegments )
			: base( coordSys, curveSegments, false )
		{
		}

		public Curve( CoordSys coordSys, CurveSegmentType type, DPoint[] points )
			: base( coordSys )
		{
			// Only checks that type is a defined CurveSegmentType; whatever its value, the single
			// segment built below is a LineString.
			if ( !Enum.IsDefined( typeof( CurveSegmentType ), type ) )
			{
				throw new ArgumentOutOfRangeException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InvalidCurveSegmentType" ) );
			}

			mGeoObject go = mGeoObject.CreateObjWithData( eObjectType.POLYGON, points, coordSys.GetInternal(), points != null ? points.Length : 0 );

			SetInternal( go );

			// One LineString in section 0, starting at node 0 and covering points.Length nodes, so
			// the whole point array forms a single segment.
			CurveSegment section = new LineString( this, 0, 0, points.Length, true );

			InitFromSegment( section, false, true );
		}

		public Curve( CoordSys coordSys, CurveSegmentType type, DPoint[] points, double[] zValues, double[] mValues )
			: base( coordSys )
		{
			if ( !Enum.IsDefined( typeof( CurveSegmentType ), type ) )
			{
				throw new ArgumentOutOfRangeException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InvalidCurveSegmentType" ) );
			}

			mCoordSys coordSysWrapper = coordSys.GetInternal();

			mGeoObject go;

			// With neither Z nor M values the plain 2D creation call is used; otherwise each
			// supplied array must match the point count.
			if ( zValues == null && mValues == null )
			{
				go = mGeoObject.CreateObjWithData( eObjectType.POLYGON, points, coordSysWrapper, points != null ? points.Length : 0 );
			}
			else if ( points != null )
			{
				// && binds tighter than ||, so this reads (Z given and its length differs) or (M
				// given and its length differs); 4 points with 3 Z values throws, while 4 points,
				// null Z and 4 M values passes.
				if ( zValues != null && ( points.Length != zValues.Length ) || ( mValues != null && points.Length != mValues.Length ) )
				{
					throw new ArgumentException( Session.Current.Resources.GetString( "TeltaTro.Geometry.LengthNotEqual" ) );
				}

				go = mGeoObject.CreateObjWithData( eObjectType.POLYGON, points, coordSysWrapper, zValues, mValues, points.Length );
			}
			else
			{
				// Reached only when Z or M values were given but points is null.
				throw new ArgumentNullException( "points" );
			}

			SetInternal( go );

			CurveSegment section = new LineString( this, 0, 0, points.Length, true );

			InitFromSegment( section, false, true );
		}

		public Curve( CoordSys coordSys, Curve curveFrom, double[] zValues, double[] mValues )
			: base( coordSys )
		{
			// The source's nodes are read from its native object, so an invalid source is rejected
			// before any access.
			if ( !curveFrom.IsValid )
			{
				throw new ArgumentException( Session.Current.Resources.GetString( "TeltaTro.Geometry.Constructor", TypeName ) + Session.Current.Resources.GetString( "TeltaTro.Geometry.InvalidGeometry", curveFrom.TypeName ) );
			}

			mCoordSys coordSysWrapper = coordSys.GetInternal();

			mCoordSys fromCoordSysWrapper = curveFrom.CoordSys.GetInternal();

			mGeoObject go = curveFrom.GetInternal();

			// Nodes are read in the source curve's coordinate system, so the new object is built
			// in that system first and converted afterwards.
			int nodeCount = go.NumNodes( curveFrom.GeoObjectSection );

			DPoint[] nodes = new DPoint[ nodeCount ];

			go.GetNodes( curveFrom.GeoObjectSection, 0, nodes, nodeCount, fromCoordSysWrapper );

			if ( zValues == null && mValues == null )
			{
				// go is reassigned to the newly created object, so the conversion at the end acts
				// on it rather than on the object read from curveFrom.
				go = mGeoObject.CreateObjWithData( go.Type(), nodes, fromCoordSysWrapper, nodes != null ? nodes.Length : 0 );
			}
			else if ( nodes != null )
			{
				// Same length rule as the point-array constructor: a supplied Z or M array must
				// have exactly one value per node.
				if ( zValues != null && ( nodes.Length != zValues.Length ) || ( mValues != null && nodes.Length != mValues.Length ) )
				{
					throw new ArgumentException( Session.Current.Resources.GetString( "TeltaTro.Geometry.LengthNotEqual" ) );
				}

				go = mGeoObject.CreateObjWithData( go.Type(), nodes, fromCoordSysWrapper, zValues, mValues, nodes.Length );
			}
			else
			{
				throw new ArgumentNullException( "points" );
			}

			// The native nodes are transformed from the source system to coordSys only when the
			// two systems differ by the != operator.
			if ( curveFrom.CoordSys != coordSys )
			{
				go.Sys1ToSys2( fromCoordSysWrapper, coordSysWrapper );
			}

			SetInternal( go );

			// The copy becomes a single LineString over all its nodes, whatever segments the
			// source had.
			CurveSegment section = new LineString( this, 0, 0, nodes.Length, true );

			InitFromSegment( section, true, true );
		}

		//
		// From Geometry
		//

		public override GeometryType Type
		{
			get 
			{
				return GeometryType.Curve;
			}
		}

		public override string TypeName
		{
			get 
			{ 
				return "Curve"; 
			}
		}

		public override int GetHashCode() 
		{
			// XORs the base hash with the segment and control point counts; counts 2 and 5 change
			// the base hash by 2 ^ 5 = 7.
			return base.GetHashCode() ^ this.CurveSegmentCount ^ this.ControlPointCount;
		}

		public override Geometry Copy()
		{ 
			CheckValid();
			// CopyCurve checks validity again before building the copy.
			return CopyCurve();
		}
        
		public override Geometry Copy( CoordSys coordSys )
		{ 
			CheckValid();
			return CopyCurve( coordSys );
		}

		//
		// Specialized copies/reverse
		//

		public Curve CopyCurve()
		{ 
			CheckValid();
			// Overload resolution picks the (CoordSys, CurveSegmentList) constructor, since a
			// Curve is a CurveSegmentList, so the copy is built from this curve's segments.
			return new Curve( CoordSys, this );
		}
        
		public Curve CopyCurve( CoordSys coordSys )
		{ 
			CheckValid();
			// Same constructor, given the requested coordinate system instead of this curve's.
			return new Curve( coordSys, this );
		}

		public Curve Reverse()
		{
			CheckValid();
            
			// Segments are reversed both in order and individually: for A, B, C the result is C
			// reversed, B reversed, A reversed, with ii filling from the front while jj reads from
			// the back.
			CurveSegment[] sections = new CurveSegment[CurveSegmentCount];

			for ( int ii = 0, jj = CurveSegmentCount - 1; jj >= 0; jj--, ii++ )
			{
				sections[ii] = this[jj].Reverse();
			}

			// The result starts as a new empty curve and receives the reversed segments through
			// InitFromSegments; this curve is left unchanged.
			Curve newCurve = new Curve( CoordSys );

			newCurve.InitFromSegments( sections, false, false );

			return newCurve;
		}
        
		public Curve Reverse( CoordSys coordSys )
		{
			CheckValid();
            
			CurveSegment[] sections = new CurveSegment[CurveSegmentCount];

			for ( int ii = 0, jj = CurveSegmentCount - 1; jj >= 0; jj--, ii++ )
			{
				// Each segment returns its reversed copy already in the target system, and the new
				// curve is created in that system to match.
				sections[ii] = this[jj].Reverse( coordSys );
			}

			Curve newCurve = new Curve( coordSys );

			newCurve.InitFromSegments( sections, false, false );

			return newCurve;
		}

        public override int GeometryDimension
        {
            get
            {
                // A curve is one-dimensional however many segments it has.
                return 1;
            }
        }
		//
		// Editing
		//

		public override IGeometryEdit GetGeometryEditor()
		{
			// Returns the curve editor, which also switches the curve into edit mode.
			return GetCurveEditor();
		}

		public ICurveEdit GetCurveEditor()
		{
			// A curve that is not editable raises InvalidOperationException instead of returning
			// an editor.
			if ( IsEditable )
			{
				if ( m_CurveEdit == null)
				{
					m_CurveEdit = new CurveEditImpl ( this );
				}

				// Edit mode is set on every call, including when the cached editor is reused.
				SetEditMode = true;

				return m_CurveEdit;
			}
			else
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.NotEditable", TypeName ) );
			}
		}

		public override void EditingComplete()
		{
			// Does nothing when the curve is not in edit mode.
			if ( IsEditing )
			{
				// A curve inside a geometry whose parent is still editing cannot finish on its
				// own; the message names the root parent's type.
				if ( HasGeometryParent && GeometryParent.IsEditing )
				{
					throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InvalidEditingComplete", TypeName, RootGeometryParent.TypeName ) );
				}

				SetEditMode = false;

				// After edit mode is cleared, each segment gets EditingComplete in index order.
				for ( int ii = 0; ii < CurveSegmentCount; ii++ )
				{
					this[ii].EditingComplete();
				}
			}
		}

		internal void SetStartPoint( DPoint value )
		{
			// Moves the first segment's start point, so at least one segment must exist.
			this[0].SetStartPoint( value );
		}

		internal void SetEndPoint( DPoint value )
		{
			// Moves the last segment's end point, at index CurveSegmentCount - 1.
			this[CurveSegmentCount - 1].SetEndPoint( value );
		}

		internal ILineStringEdit CreateLineString( bool append )
		{
			CheckValid();
			ThrowIfNotEditing();

			LineString section;

			if ( CurveSegmentCount == 0 ) // Insert the first LineString
			{
				// With no segments, the new LineString starts at node 0 with zero nodes and
				// becomes the only segment.
				section = new LineString( this, GeoObjectSection, 0, 0, true );

				ExpandCurveSegments( section, true );

				return section.GetLineStringEditor();
			}
			else
			{
				if ( IsEmpty ) // Not a true empty. breaks yield empty LineStrings as sections
				{
					throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.NotContiguous" ) );
				}

				int insertIndex;

				// No native node is inserted for a non-empty curve. The new segment is a one-node
				// view of the existing last node when appending, or of node 0 when prepending, so
				// it starts contiguous. For example, with 5 control points an append gives a
				// segment at node 4 covering 1 node.
				if ( append )
				{
					// Insert a LineString with no nodes at the end
					insertIndex = ControlPointCount - 1;
				}
				else
				{
					// Insert a LineString with no nodes at the beginning
					insertIndex = 0;
				}

				// The event reports zero nodes added at insertIndex and is raised before the new
				// segment exists.
				GeoObjectEditEventArgs eventArgs  = new GeoObjectEditEventArgs( eEditReason.NodesAdded, GeoObjectSection, 1, insertIndex, 0 );

				EditsMade( this, eventArgs );

				section = new LineString( this, GeoObjectSection, insertIndex, 1, true );

				ExpandCurveSegments( section, append );

				// The editor returned belongs to the new segment, and the caller adds further
				// nodes through it.
				return section.GetLineStringEditor();
			}
		}

		internal ICurveSegmentEdit CreateCurveSegment( bool append, CurveSegmentType sectionType )
		{
			// LineString is the only type that can be created; any other value throws.
			if ( sectionType == CurveSegmentType.LineString )
			{
				return CreateLineString( append );
			}

			throw new ArgumentOutOfRangeException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InvalidCurveSegmentType" ) );
		}

		internal void AppendCurveSegment( CurveSegment section )
		{
			CheckValid();
			ThrowIfNotEditing();

			// Just add a LineString if it's empty

			if ( section.IsEmpty )
			{
				// An empty section becomes a new empty LineString at the end; the section itself
				// is not stored and the returned editor is dropped.
				CreateLineString( true );

				return;
			}

			// If it's a match, just add it

			if ( ControlPointCount > 0 && ( ( section.StartPoint == EndPoint ) ) )
			{
				// A section starting at the curve's end point goes through AddCurveSegment, which
				// stores it sharing that node.
				AddCurveSegment( section );

				return;
			}

			if ( section.CurveSegmentType != CurveSegmentType.LineString )
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
			}

			LineString lineString = section as LineString;

			if ( lineString != null )
			{
				// Otherwise the points are taken in this curve's coordinate system with their Z
				// and M values and inserted as the new last segment. InsertNodesInGeoObject
				// replaces the curve's end node with them.
				LPoint[] lNodes = lineString.GetLPoints( CoordSys );
			    double[] zValues = lineString.GetZValues();
			    double[] mValues = lineString.GetMValues();

                InsertNodesInGeoObject( lNodes, CurveSegmentCount, zValues, mValues );

				return;
			}

			throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
		}

		internal void PrependCurveSegment( CurveSegment section )
		{
			CheckValid();
			ThrowIfNotEditing();

			// Just add a LineString if it's empty

			if ( section.IsEmpty )
			{
				CreateLineString( false );

				return;
			}

			// If it's a match, just add it

			if ( ControlPointCount > 0 && ( ( section.EndPoint == StartPoint ) ) )
			{
				// AddCurveSegment tests end-to-start first, so a section matching the curve at
				// both ends is appended rather than prepended.
				AddCurveSegment( section );

				return;
			}

			if ( section.CurveSegmentType != CurveSegmentType.LineString )
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
			}

			LineString lineString = section as LineString;

			if ( lineString != null )
			{
				LPoint[] lNodes = lineString.GetLPoints( CoordSys );
			    double[] zValues = lineString.GetZValues();
			    double[] mValues = lineString.GetMValues();

			    // Section index 0 makes InsertNodesInGeoObject replace the curve's first node with
			    // these nodes.
			    InsertNodesInGeoObject( lNodes, 0, zValues, mValues );

				return;
			}

			throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
		}

		internal void InsertCurveSegment( CurveSegment section, int index )
		{
			CheckValid();
			ThrowIfNotEditing();

			// Unlike Append and Prepend, no endpoint match is looked for; any LineString is
			// spliced in at index, and InsertNodesInGeoObject range-checks that index.
			if ( section.CurveSegmentType != CurveSegmentType.LineString )
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
			}

			LineString lineString = section as LineString;

			if ( lineString != null )
			{
				LPoint[] lNodes = lineString.GetLPoints( CoordSys );
			    double[] zValues = lineString.GetZValues();
			    double[] mValues = lineString.GetMValues();

			    InsertNodesInGeoObject( lNodes, index, zValues, mValues );

				return;
			}

			throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
		}

		internal void AddCurveSegment( CurveSegment section )
		{
			CheckValid();
			ThrowIfNotEditing();

			// Just add a LineString if it's empty

			if ( section.IsEmpty )
			{
				// An empty section is accepted only as the first segment of a curve that has none.
				if ( CurveSegmentCount == 0 )
				{
					CreateLineString( true );

					return;
				}
				else
				{
					throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.NotContiguous" ) );
				}
			}

			bool append;

			// Direction follows which end matches: curve end equal to section start appends, and
			// curve start equal to section end prepends. A curve with no segments takes the
			// section at the front.
			if ( CurveSegmentCount == 0 )
			{
				append = false;
			}
			else if ( EndPoint == section.StartPoint )
			{
				append = true;
			}
			else if ( StartPoint == section.EndPoint )
			{
				append = false;
			}
			else
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.NotContiguous" ) );
			}

			if ( section.CurveSegmentType != CurveSegmentType.LineString )
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
			}

			LineString lineString = section as LineString;

			if ( lineString != null )
			{
				// Test for a 0 length LineString

				int controlPointCount = lineString.ControlPointCount;

				if ( controlPointCount != 0 )
				{
					//
					// Might be some shared control points
					//

					int startIndex;

					// The node shared with the curve is dropped so it is not stored twice.
					// Appending [P, Q, R] to a curve ending at P copies Q and R (start 1, count
					// 2). Prepending [x, y, S] to a curve starting at S copies x and y (start 0,
					// count 2).
					if ( CurveSegmentCount == 0 )
					{
						startIndex = 0;
					}
					else if ( append )
					{
						controlPointCount -= 1;
						startIndex = 1;
					}
					else
					{
						controlPointCount -= 1;
						startIndex = 0;
					}

					LPoint[] lPoints = lineString.GetLPoints( CoordSys, startIndex, controlPointCount );
					double[] zValues = lineString.GetZValues( startIndex, controlPointCount );
					double[] mValues = lineString.GetMValues( startIndex, controlPointCount );

					AddNodesToGeoObject( lPoints, append, zValues, mValues );

					return;
				}

				// Reached for a LineString with no control points: instead of copying nodes, an
				// empty LineString at node 0 is added at the chosen end.
				LineString newLineString = new LineString( this, GeoObjectSection, 0, 0, true );

				ExpandCurveSegments( newLineString, append );

				return;
			}

			throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
		}

		private void InsertNodesInGeoObject( LPoint[] lNodes, int sectionIndex, double[] zValues, double[] mValues )
		{
			// Valid indexes run from 0 to CurveSegmentCount, where the upper bound means after the
			// last segment.
			if ( sectionIndex < 0 || sectionIndex > CurveSegmentCount )
			{
				throw new ArgumentOutOfRangeException( Session.Current.Resources.GetString( "TeltaTro.Geometry.CurveSegmentIndex" ) );
			}

			int firstNodeIndex;

			// The node at firstNodeIndex is removed and the new nodes are inserted in its place.
			// That node is the first node for index 0, the last node for the end, and otherwise
			// the start node of the segment at sectionIndex. For example, nodes [a, b, c] with [d,
			// e] at the end become [a, b, d, e].
			if ( sectionIndex == 0 )
			{
				firstNodeIndex = 0;
			}
			else if ( sectionIndex == CurveSegmentCount )
			{
				firstNodeIndex = ControlPointCount - 1;
			}
			else
			{
				firstNodeIndex = ( this[sectionIndex] as LineString ).StartIndex;
			}

			// With no control points, the short-circuit || skips the removal and the nodes are
			// inserted directly.
			if ( ControlPointCount == 0 || GetInternal().RemoveNodes( GeoObjectSection, firstNodeIndex, 1, false ) )
			{
                if ( GetInternal().InsertNodes( GeoObjectSection, firstNodeIndex, lNodes, lNodes.Length, zValues, mValues, false ) )
				{
					// The event reports lNodes.Length - 1 nodes, the net growth after one node was
					// removed and lNodes.Length were inserted.
					GeoObjectEditEventArgs eventArgs  = new GeoObjectEditEventArgs( eEditReason.NodesAdded, GeoObjectSection, 1, firstNodeIndex, lNodes.Length - 1 );

					EditsMade( this, eventArgs );

					LineString newSection = new LineString( this, GeoObjectSection, firstNodeIndex, lNodes.Length, true );
                    
				    InsertCurveSegments( newSection, sectionIndex );
				}
				else
				{
					// A failed insert marks the curve invalid before throwing; by then the removal
					// above has already happened.
					SetInvalid();

					throw new ObjectDisposedException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InternalError" ) );
				}
			}
			else
			{
				SetInvalid();

				throw new ObjectDisposedException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InternalError" ) );
			}
		}

		private void AddNodesToGeoObject( LPoint[] lNodes, bool append, double[] zValues, double[] mValues )
		{
			int firstNodeIndex;

			if ( append )
			{
				// Appending inserts after the current last node; prepending inserts before node 0.
				firstNodeIndex = ControlPointCount;
			}
			else
			{
				firstNodeIndex = 0;
			}

			if ( GetInternal().InsertNodes( GeoObjectSection, firstNodeIndex, lNodes, lNodes.Length, zValues, mValues, false ) )
			{
				GeoObjectEditEventArgs eventArgs = new GeoObjectEditEventArgs( eEditReason.NodesAdded, GeoObjectSection, 1, firstNodeIndex, lNodes.Length );

				EditsMade( this, eventArgs );

				// The new segment also covers the shared node already in the curve. With nodes [a,
				// b, P] and [Q, R] inserted at 3, it starts at 2 and spans 3 nodes, [P, Q, R].
				// When prepending, the shared node follows the inserted ones, so only the count
				// grows.
				if ( append )
				{
					// Need to start at the first point in the appended geometry
					firstNodeIndex--;
				}

				int numNodes = lNodes.Length;

				// On a curve with no segments there is no shared node, so the segment spans
				// exactly the inserted nodes.
				if ( CurveSegmentCount > 0 )
				{
					numNodes++;
				}

				LineString newLineString = new LineString( this, GeoObjectSection, firstNodeIndex, numNodes, true );

				ExpandCurveSegments( newLineString, append );
			}
			else
			{
				SetInvalid();

				throw new ObjectDisposedException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InternalError" ) );
			}
		}

		private void ExpandCurveSegments( CurveSegment section, bool append )
		{
			// The segment array is rebuilt one longer, with the new segment first or last;
			// existing segments keep their order.
			CurveSegment[] newSegments = new CurveSegment[CurveSegmentCount + 1];

			if ( CurveSegmentCount != 0 )
			{
				if ( append )
				{
					for ( int ii = 0; ii < CurveSegmentCount; ii++ )
					{
						newSegments[ii] = this[ii];
					}

					newSegments[CurveSegmentCount] = section;
				}
				else
				{
					newSegments[0] = section;

					for ( int ii = 0; ii < CurveSegmentCount; ii++ )
					{
						newSegments[ii + 1] = this[ii];
					}
				}
			}
			else
			{
				newSegments[0] = section;
			}

			SetSegments( newSegments );

			Revised();
		}

		private void InsertCurveSegments( CurveSegment section, int sectionIndex )
		{
			// Segments before sectionIndex keep their slots, the new one takes sectionIndex and
			// the rest move up one: [A, B, C] with index 1 gives [A, N, B, C].
			CurveSegment[] newSegments = new CurveSegment[CurveSegmentCount + 1];

			int ii = 0;

			if ( CurveSegmentCount != 0 )
			{
				if ( sectionIndex > 0)
				{
					for (; ii < sectionIndex; ii++ )
					{
						newSegments[ii] = this[ii];
					}
				}

				newSegments[ii] = section;

				// ii continues from sectionIndex, so each later segment is written one slot
				// further on.
				for ( ; ii < CurveSegmentCount; ii++ )
				{
					newSegments[ii + 1] = this[ii];
				}
			}
			else
			{
				newSegments[0] = section;
			}

			SetSegments( newSegments );

			Revised();
		}

		internal void RemoveCurveSegmentsFromCurve( int iSection, int numSections, bool bForceContig )
		{
			CheckValid();
			ThrowIfNotEditing();

			GetActualCurveSegmentIndex( iSection );

			// A non-positive count throws, and a count past the end is clamped: with 5 segments,
			// iSection 3 and numSections 4 removes 2.
			if ( numSections <= 0 )
			{
				throw new ArgumentOutOfRangeException( Session.Current.Resources.GetString( "TeltaTro.Geometry.CurveSegmentIndex" ) );
			}

			if ( numSections > ( CurveSegmentCount - iSection ) )
			{
				numSections = CurveSegmentCount - iSection; // Make sure we only remove up to the last section
			}

			//
			// Setup the new sections array
			//

			Revised();

			int newCount = CurveSegmentCount - numSections;

			// The segments before and after the removed range are collected in order, taken from
			// the array as it is before any node changes.
			CurveSegment[] newSections = new CurveSegment[newCount];

			int jj = 0;

			for ( int ii = 0; ii < iSection; ii++ )
			{
				newSections[jj] = this[ii];

				jj++;
			}
            
			for ( int ii = iSection + numSections; ii < CurveSegmentCount; ii++ )
			{
				newSections[jj] = this[ii];

				jj++;
			}

			// Check the sections are contiguous
            
			if ( !bForceContig && newSections.Length > 1 )
			{
				// The survivors must join end to start only when bForceContig is false; both
				// CurveEditImpl.Remove overloads pass true, so they skip this check.
				for ( int ii = 1; ii < newSections.Length; ii++ )
				{
					if ( newSections[ii - 1].EndPoint != newSections[ii].StartPoint )
					{
						throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.NotContiguous" ) );
					}
				}
			}

			// 
			// Work out the nodes to remove
			//

			LineString firstSectionToRemove = this[iSection] as LineString;

			LineString lastSectionToRemove = this[iSection + numSections - 1] as LineString;

			// Boundary nodes are shared with neighbours, so the node range is trimmed. The first
			// node is kept when a segment precedes the range. The last node is kept when a segment
			// follows, unless the neighbours on both sides meet at the same point.
			int firstNodeIndex = firstSectionToRemove.StartIndex; // assume we're removed from the start

			int lastNodeIndex = lastSectionToRemove.EndIndex;

			if ( iSection != 0 ) // Unless we're the first we drop the first node
			{
				firstNodeIndex++;
			}

			if ( iSection + numSections != CurveSegmentCount ) // Unless we removed the last section
			{
				if ( iSection == 0 || newSections[iSection - 1].EndPoint != newSections[iSection].StartPoint ) // Ignore this bit if we've preserved a contiguous virtual section
				{
					lastNodeIndex--; // Then we remove the last node as well
				}
			}

			// Take segments [0..2], [2..4] and [4..6] and remove the middle one: first becomes 3
			// and last is 4. If nodes 2 and 4 differ, last becomes 3 and one node is removed;
			// otherwise nodes 3 and 4 both go.
			int numNodesToRemove = lastNodeIndex - firstNodeIndex + 1;

			// 
			// Remove the nodes
			//
			
			if ( GetInternal().RemoveNodes( GeoObjectSection, firstNodeIndex, numNodesToRemove, false ) )
			{
				GeoObjectEditEventArgs eventArgs = new GeoObjectEditEventArgs( eEditReason.NodesRemoved, GeoObjectSection, 1, firstNodeIndex, numNodesToRemove );

				EditsMade( this, eventArgs );

				// Add the extra node back in if it's contiguos

				if ( iSection > 0 && iSection < newSections.Length )
				{
					// When segments survive on both sides, the one now at iSection, the former
					// follower, gets PrependPreviousEndPoint after the removal.
					LineString nextSection = newSections[iSection] as LineString;

					if ( nextSection != null )
					{
						nextSection.PrependPreviousEndPoint();
					}
					else
					{
						throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.OnlyLineString" ) );
					}
				}
			}

			// this still indexes the old segment array here, so these are the removed segments,
			// which are now marked invalid.
			for ( int ii = iSection; ii < iSection + numSections; ii++ )
			{
				( this[ii] as LineString ).SetInvalid();
			}

			// The survivors become the new segment list; removing every segment leaves the curve
			// empty instead.
			if ( newCount > 0 )
            {
                InitFromSegments( newSections, false, true );
            }
            else
            {                
                SetEmpty();
            }
		}

		internal void RemoveFromGeoObject()
		{
			// Remove the geoobject from it's parent

			if ( !GetInternal().RemovePoly( GeoObjectSection, false ) )
			{
				SetInvalid();

				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.InternalError" ) );
			}

			GeoObjectEditEventArgs eventArgs = new GeoObjectEditEventArgs( eEditReason.SectionRemoved, GeoObjectSection, 1 );

			// After the SectionRemoved event the curve is marked invalid, so it cannot be used
			// again.
			EditsMade( this, eventArgs );

			SetInvalid();
		}

		internal void Offset( int lDeltaX, int lDeltaY )
		{
			CheckValid();
			ThrowIfNotEditing();

			// Deltas are integers in the native object's internal coordinates; each node is read,
			// shifted and written back one at a time.
			if ( ControlPointCount > 0 )
			{
				LPoint lptOldNode = new LPoint( 0, 0 );

				for ( int ii = 0; ii < ControlPointCount; ii++ )
				{
					GetInternal().GetNode( GeoObjectSection, ii, ref lptOldNode );

					lptOldNode.x += lDeltaX;
					lptOldNode.y += lDeltaY;

					GetInternal().SetNode( GeoObjectSection, ii, lptOldNode, false );
				}

				// One NodesEdited event covers all nodes from 0 rather than one event per node; a
				// curve with no control points raises none.
				GeoObjectEditEventArgs eventArgs = new GeoObjectEditEventArgs( eEditReason.NodesEdited, GeoObjectSection, 1, 0, ControlPointCount );

				EditsMade( this, eventArgs );
			}
		}
	}

	/// <summary>
	/// Editor returned by Curve.GetCurveEditor. It forwards to the curve it wraps, and most members
	/// first call ThrowIfNotEditing, so they fail once editing is complete.
	/// </summary>
	internal class CurveEditImpl : ICurveEdit
	{
		private Curve m_Curve;

		internal CurveEditImpl( Curve curve )
		{
			m_Curve = curve;
		}

		/// <summary>
		/// Returns the curve without the edit-mode check that the other getters make.
		/// </summary>
		public Geometry Geometry
		{
			get
			{ 
				return m_Curve;
			}
		}
	
		public Curve Curve
		{ 
			get
			{
				m_Curve.ThrowIfNotEditing();
			
				return m_Curve;
			}
		}
		
		public CoordSys CoordSys
		{ 
			get 
			{ 
				m_Curve.ThrowIfNotEditing();

				return m_Curve.CoordSys;
			}
		}
	
		public GeometryType Type
		{
			get
			{ 
				m_Curve.ThrowIfNotEditing();
			
				return m_Curve.Type;
			}
		}

		public DRect Bounds
		{ 
			get
			{ 
				m_Curve.ThrowIfNotEditing();
    
				return m_Curve.Bounds;
			}
		}
	
		public void OffsetByXY( double deltaX, double deltaY, DistanceUnit unit, DistanceType type )
		{
			m_Curve.ThrowIfNotEditing();

			// The offset in world units is turned into an integer offset in internal coordinates
			// before it is applied.
			LPoint pt = m_Curve.GetOffsetByXY( deltaX, deltaY, unit, type );

			// A curve inside a collection moves through Curve.Offset, which edits node by node and
			// raises NodesEdited; a standalone curve shifts its native object in one call.
			if ( m_Curve.HasGeometryParent )
			{
				// We're in a collection so we have to edit via the curve Editor

				m_Curve.Offset( pt.x, pt.y );
			}
			else
			{
				m_Curve.GetInternal().Offset( pt.x, pt.y );
			}
		}

		public void OffsetByAngle( double angle, double distance, DistanceUnit unit, DistanceType type )
		{
			m_Curve.ThrowIfNotEditing();

			LPoint pt = m_Curve.GetOffsetByAngle( angle, distance, unit, type );

			if ( m_Curve.HasGeometryParent )
			{
				// We're in a collection so we have to edit via the curve Editor

				m_Curve.Offset( pt.x, pt.y );
			}
			else
			{
				m_Curve.GetInternal().Offset( pt.x, pt.y );
			}
		}

		public void Rotate( DPoint anchorPoint, double angle )
		{
			m_Curve.ThrowIfNotEditing();

			if ( m_Curve.HasGeometryParent ) // We're in a collection so we have to edit the parent
			{
				m_Curve.RotateAtAnchor( anchorPoint, angle );
			}
			else
			{
				// The anchor is converted from user to internal coordinates before the native
				// rotation.
				LPoint anchorPointL = this.CoordSys.GetInternal().UserToSys( anchorPoint );

				m_Curve.GetInternal().Rotate( CoordSys.GetInternal(), anchorPointL, angle );
			}
		}
	
		//
		// Curve specific editing
		//

		public ICurveSegmentEdit this[int iSection]
		{
			get
			{
				// Hands out the segment's own editor; no edit-mode check is made here.
				return m_Curve[iSection].GetCurveSegmentEditor();
			}
		}

		public DPoint StartPoint
		{
			get
			{
				m_Curve.ThrowIfNotEditing();

				return m_Curve.StartPoint;
			}
            set
            {
                // Setting moves the first segment's start point; only the getter checks edit mode.
                m_Curve.SetStartPoint( value );
            }
		}

		public DPoint EndPoint
		{
			get
			{
				m_Curve.ThrowIfNotEditing();

				return m_Curve.EndPoint;
			}
			set
			{
				// Setting moves the last segment's end point.
				m_Curve.SetEndPoint( value );
			}
		}

		public ICurveSegmentEdit CreateCurveSegment( bool append, CurveSegmentType sectionType )
		{
			return m_Curve.CreateCurveSegment( append, sectionType );
		}

		public ILineStringEdit CreateLineString( bool append )
		{
			return m_Curve.CreateLineString( append );
		}

		public void Add( CurveSegment section )
		{
			m_Curve.AddCurveSegment( section );
		}

		public void Append( CurveSegment section )
		{
			m_Curve.AppendCurveSegment( section );
		}

		public void Prepend( CurveSegment section )
		{
			m_Curve.PrependCurveSegment( section );
		}

		public void Insert( CurveSegment section, int index )
		{
			m_Curve.InsertCurveSegment( section, index );
		}

		public void Remove( int iSection )
		{
			// Removes exactly one segment at iSection.
			m_Curve.RemoveCurveSegmentsFromCurve( iSection, 1, true );
		}

		public void Remove( int iSection, int numSections )
		{
			m_Curve.RemoveCurveSegmentsFromCurve( iSection, numSections, true );
		}

		public int CurveSegmentCount
		{
			get
			{
				m_Curve.ThrowIfNotEditing();

				return m_Curve.CurveSegmentCount;
			}
		}

		public int ControlPointCount
		{
			get
			{
				m_Curve.ThrowIfNotEditing();

				return m_Curve.ControlPointCount;
			}
		}

		/// <summary>
		/// Internal so that GetEnumerator can capture the revision the enumerator later compares
		/// against.
		/// </summary>
		internal int Revision
		{
			get
			{
				m_Curve.ThrowIfNotEditing();

				return m_Curve.Revision;
			}    
		}

		public ICurveSegmentEditEnumerator GetEnumerator()
		{
			// handles empty curve correctly - returning an empty enumerator

			m_Curve.ThrowIfNotEditing();

			// The enumerator records the current Revision and throws as soon as the curve's
			// Revision differs.
			return new CurveSegmentEditEnumerator( m_Curve, Revision );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	//-----------------------------------------------------------------------------------------------------
	// Class : CurveSegmentEditEnumerator  
	//-----------------------------------------------------------------------------------------------------

	internal class CurveSegmentEditEnumerator : ICurveSegmentEditEnumerator
	{
		/// <summary>
		/// -1 before the first MoveNext; Current is valid only from 0 to CurveSegmentCount - 1.
		/// </summary>
		private int m_Index;
		private int m_Revision;
		private CurveSegmentList m_Curve;

		internal CurveSegmentEditEnumerator( CurveSegmentList curve, int revision ) 
			: base()
		{
			m_Revision = revision;
			m_Curve = curve;
			m_Index = -1;
		}

		// 
		// From IEnumerator
		// 

		public bool MoveNext()
		{
			CheckVersion();

			// Increments first, then compares: with 2 segments, successive calls return true (0),
			// true (1), then false (2).
			return ( ++ m_Index ) < m_Curve.CurveSegmentCount;
		}

		public ICurveSegmentEdit Current
		{
			get 
			{
				CheckVersion();
	           
				if ( m_Index < 0 || m_Index >= m_Curve.CurveSegmentCount )
				{
					throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.EnumeratorCurrent" ) );
				}
	            
				// Returns the segment's editor rather than the segment itself.
				return m_Curve[ m_Index ].GetCurveSegmentEditor();
			}
		}

		object IEnumerator.Current
		{
			get	
			{ 
				return Current;
			}
		}

		public void Reset()
		{
			// Rewinds without the revision check, so a stale enumerator only fails on its next
			// MoveNext or Current.
			m_Index = -1;
		}
        
		private void CheckVersion()
		{
			if ( m_Revision != m_Curve.Revision )
			{
				throw new InvalidOperationException( Session.Current.Resources.GetString( "TeltaTro.Geometry.EnumeratorObjModified" ) );
			}
		}
	}
}
