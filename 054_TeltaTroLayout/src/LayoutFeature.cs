/*
 * Wraps one item of a layout. The item is either a row Feature in the layout table or a frame,
 * meaning a port in the layout's port collection, identified by the same key. Most properties
 * branch on IsFrame and send the call either to the port collection or to the feature. Drop-shadow
 * state is kept in the layout's drop-shadow collection under the key string.
 * LayoutFeatureCollection reads and changes the layout's table, and its enumerator opens its own
 * connection and turns each row, in DrawOrder, into a new LayoutFeature.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Layout
{
	/// <summary>
	/// LayoutFeature is used to provide GeoSet capability to a Layout from a user's
	/// perspective.
	///
	/// Normally users will add Features, Objects or Frames using methods in the 
	/// LayoutFeatureCollection class as they can do on a Map.
	/// 
	/// LayoutFeatureCollection.Add(LayoutFeature layoutFeature)
	/// LayoutFeatureCollection.Add(FeatureGeometry geometry, Style style)
	/// </summary>
	public class LayoutFeature : IComparable
	{
        #region private internal members
        /// <summary>
        /// Null when the object was built from a key string alone. Members that use it directly
        /// then fail unless the key names a frame.
        /// </summary>
        internal Data.Feature                     _feature                  = null;
        internal ILayoutPortCollection              _layoutPortCollection     = null;
        internal Layout                             _layout                   = null;
        private  Key                                _key                      = null;

        /// <summary>
        /// Reads layout.Ports at once, so layout must not be null. The port collection may itself
        /// be null, and IsFrame allows for that.
        /// </summary>
        internal LayoutFeature(Feature feature, Key key, Layout layout) 
        {
            _feature                = feature;
            _layoutPortCollection   = layout.Ports;
            _layout                 = layout;
            _key                    = key;
        }

        /// <summary>
        /// Builds a wrapper that has only a key. It is useful for frames, whose data lives in the
        /// port collection rather than in a Feature.
        /// </summary>
        public LayoutFeature(string keyString, Layout layout)
        {
            _feature                = null;
            _layoutPortCollection   = layout.Ports;
            _layout                 = layout;
            _key                    = new Key(keyString);
        }
        #endregion

        #region public properties
        public DRect Bounds
        {
            get
            {
                // A frame's bounds come from its port. Any other item uses its geometry's bounds.
                if (IsFrame) return _layout.Ports.Bounds(_key.Value);
                return _feature.Geometry.Bounds;
            }
        }
        public Data.Feature Feature
        {
            get
            {
                return _feature;
            }
        }

        public Style Style
        {
            get
            {
                if (IsFrame)
                    return _layout.Ports.GetStyle(_key.Value);
                else
                    return _feature.Style;
            }
            // For a frame the style goes to the port. A feature is written back with Update so the
            // table row keeps the new style.
            set
            {
                if (IsFrame)
                {
                    _layout.Ports.SetStyle(_key.Value, value);
                }
                else
                {
                    _feature.Style = value;
                    _feature.Update();
                }
            }
        }

        /// <summary>
        /// Geometry
        /// <para>
        /// This property gets the geometry of the layout feature.
        /// </para>
        /// </summary>
        public FeatureGeometry Geometry
        {
            // Uses the feature directly, with no frame branch, so it needs a non-null Feature.
            get
            {
                return _feature.Geometry;
            }
        }
        public Key Key
        {
            get
            {
                return _key;
            }
        }
        public bool IsFrame
        {
            get
            {
                // Checked again on every call, so an item counts as a frame only while its key is
                // still present in the port collection.
                return _layoutPortCollection != null && 
                       _layoutPortCollection.Exists(_key.Value);
            }
        }

        public bool DropShadow
        {
            get
            {
                // False when the key has no entry or the entry is not visible.
                return _layout._dropShadowCollection.HasDropShadow(_key.Value);
            }
        }

        public double DropShadowXOffset
        {
            get
            {
                return _layout._dropShadowCollection.HorizontalOffset(_key.Value);
            }
            set
            {
                // Add keeps the current vertical offset and replaces only the horizontal one. A
                // missing entry is created with a vertical offset of 0 and marked visible.
                _layout._dropShadowCollection.Add(_key.Value, 
                                                   value, 
                                                   _layout._dropShadowCollection.VerticalOffset(_key.Value),
                                                   true);
            }
        }

        public double DropShadowYOffset
        {
            get
            {
                return _layout._dropShadowCollection.VerticalOffset(_key.Value);
            }
            set
            {
                // Mirror of the horizontal setter: the current horizontal offset is kept, or 0 if
                // there is no entry.
                _layout._dropShadowCollection.Add(_key.Value, 
                    _layout._dropShadowCollection.HorizontalOffset(_key.Value),
                                                    value,
                                                    true);
            }
        }

        public Color DropShadowColor
        {
            get
            {
                return Color.Black; // currently, no color property in Layout.DropShadowCollection
            }
        }

        /// <summary>
        /// Example: bounds x1 = 2 and x2 = 6 give 4. Only CompareTo uses it, to sort by position.
        /// </summary>
        internal double HorizontalMidpoint
        {
            get 
            {
                return (Bounds.x1 + Bounds.x2) / 2.0;
            }
        }

        internal double VerticalMidpoint
        {
            get 
            {
                return (Bounds.y1 + Bounds.y2) / 2.0;
            }
        }

        public int CompareTo(object rhs) 
        {
            // A non-LayoutFeature argument throws InvalidCastException.
            LayoutFeature featureRHS = (LayoutFeature)rhs;
            // Which axis is compared depends on the static flag that LayoutAligner sets before
            // sorting, not on either instance.
            if (_bSortHorizontal) 
            {
			    return HorizontalMidpoint.CompareTo(featureRHS.HorizontalMidpoint);
            }
            else
            {
                return VerticalMidpoint.CompareTo(featureRHS.VerticalMidpoint);
            }
        }

        internal void OffsetByXY(Layout layout, double dx, double dy, DistanceUnit distanceUnit)
        {
            if (IsFrame)
            {
                // Frames are moved through the layout, which receives the current center by
                // reference together with the shift.
                DPoint center = Bounds.Center();
                layout.OffsetGeometry(_key.Value, dx, dy, ref center, distanceUnit);
                return;
            }
            
            // The geometry editor applies the shift as Cartesian distance. EditingComplete and
            // then Update must follow, in that order, so the change is committed to the geometry
            // and saved to the row.
            IGeometryEdit geometryEdit = _feature.Geometry.GetGeometryEditor();
            geometryEdit.OffsetByXY(dx, dy, distanceUnit, DistanceType.Cartesian);
            _feature.Geometry.EditingComplete();
            _feature.Update();            
        }
        
        
        /// <summary>
        /// Port
        /// <para>
        /// Retrieve the IPort object if feature is a frame, otherwise return null
        /// </para>
        /// </summary>
        public object Port
        {
            get
            {
                if (IsFrame) 
                {
                    // Returns whatever the port collection's indexer gives for this key.
                    // Non-frames get null.
                    return _layout.Ports[_key.Value];
                }
                return null;
            }
        }
        public bool Selected
        {
            
            get 
            {
                bool bSelected = false;
                IFeatureCollection fcSelected = _layout.SelectedFeatures;
                if (fcSelected != null) 
                {
                    foreach (Feature selectedFeature in fcSelected) 
                    {
                        // Once a match is found the loop keeps going but stops comparing, so the
                        // result is true if any selected feature has the same key value.
                        if (!bSelected) 
                        {
                            bSelected = (selectedFeature.Key.Value == _key.Value);
                        }
                    }
                }
                return bSelected;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// DistanceTo
        /// <para>
        /// Returns the distance from the given point to the geometry of the LayoutFeature.
        /// </para>
        /// </summary>
        internal double DistanceTo(DPoint point)
        {
            // Builds the point in the feature geometry's own coordinate system, so the distance is
            // measured in inches on a plane.
            TeltaTro.Geometry.Point whichPoint = new TeltaTro.Geometry.Point(_feature.Geometry.CoordSys, point.x, point.y);
            return whichPoint.Distance(_feature.Geometry, DistanceUnit.Inch, DistanceType.Cartesian, true);
        }

        public double DistanceTo(System.Drawing.Point clientPoint)
        {
            // A client pixel point becomes a zero-size rectangle, so the layout's rectangle
            // conversion can turn it into user coordinates. Its first corner then serves as the
            // point.
            TeltaTro.Geometry.LRect layoutRect = new LRect(clientPoint.X, clientPoint.Y, 
                                                                     clientPoint.X, clientPoint.Y);
            TeltaTro.Geometry.DRect userRect = new TeltaTro.Geometry.DRect();
            _layout.ClientToUserRect(ref layoutRect , ref userRect);
            return DistanceTo(new DPoint(userRect.x1, userRect.y1));
        }
        #endregion
        
        #region private members
        /// <summary>
        /// Shared by every instance. It holds the sort axis only during LayoutAligner's sort.
        /// </summary>
        internal static bool _bSortHorizontal = false;
        #endregion
	}

    /// <summary>
    /// LayoutFeatureEnumerator
    /// <para>
    /// Enumerates the LayoutFeature objects contained in a LayoutFeatureCollection.
    /// </para>
    /// </summary>
    internal class LayoutFeatureEnumerator : IEnumerator, IDisposable
    {
        private Layout              _layout     = null;
        private MIDataReader        _dataReader = null;
        private MIConnection        _connection = null;
        internal LayoutFeatureEnumerator(Table table, Layout layout) 
        {
            _layout = layout;
            // Each enumerator opens its own connection, which stays open until Dispose is called.
            _connection = new MIConnection();
            _connection.Open();
            // The rows are ordered by DrawOrder, so enumeration follows drawing order.
            GalveTec command = new GalveTec("select * from " + table.Alias + 
                                " order by DrawOrder",_connection);      
            _dataReader = command.ExecuteReader();            
        }            

		object IEnumerator.Current 
        {
		    get 
            {
                Feature f = _dataReader.Current;
                // Each read of Current creates a new wrapper, so two reads give equal data in
                // distinct objects.
                return new LayoutFeature(f, f.Key, _layout);
            }
	    }

        public bool MoveNext()
        {
            return _dataReader.MoveNext();
        }
        
	    public void Reset() 
        {
            _dataReader.Reset();
	    }
        /// <summary>
        /// GetEnumerator
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Returns the data reader itself, not this enumerator.
            return _dataReader;
        }
        public void Dispose()
        {
            // Closing is skipped when the connection is already closed, so calling Dispose twice
            // does no harm.
            if ((null != _connection) && (ConnectionState.Closed != _connection.State))
            {
                _connection.Close();
            }
        }
    }

    /// <summary>
    /// LayoutFeatureCollection
    /// <para>
    /// The collection of features held in the table of a layout.
    /// </para>
    /// </summary>
    public class LayoutFeatureCollection
	{
	    private ITableFeatureCollection _collection = null;
	    private Table                   _table      = null;
	    private Layout                  _layout     = null;

		internal LayoutFeatureCollection(Layout layout) 
		{
            string layoutTableAlias = layout._mLayoutDoc.TableAlias;
	        _table = Session.Current.Catalog.GetTable(layoutTableAlias);
            // The same table object serves for both collection operations and row deletion.
            _collection = _table;
            _layout = layout;
		}

        public void Add(LayoutFeature layoutFeature)
        {
            // Copies the geometry and style into a new row rather than reusing the passed object.
            // The argument therefore needs a non-null Feature.
            Add(layoutFeature.Feature.Geometry, layoutFeature.Feature.Style);
        }
        /// <summary>
        /// <para>
        /// Adds a geometry with the given style to the layout.
        /// </para>
        /// </summary>
        /// <param name="geometry">The geometry to add.</param>
        /// <param name="style">The style of the new feature.</param>
        public LayoutFeature Add(FeatureGeometry geometry, Style style) 
        {
            Feature layoutFeature;
            // The layout creates the row and returns both its key and the new Feature, which are
            // wrapped for the caller.
            Key key = _layout.AddFeature(geometry, style, out layoutFeature);
            return new LayoutFeature(layoutFeature, key, _layout);
        }
        /// <summary>
        /// Clear
        /// </summary>
        public void Clear() 
        {
            // The null check allows layouts that have no port collection.
            if (_layout.Ports != null) _layout.Ports.Clear(); // clear frames first
            _collection.Clear();    // now clear the rest of the layout features
        }
        /// <summary>
        /// Contains
        /// </summary>
        public bool Contains(LayoutFeature layoutFeature) 
        {
            return _collection.Contains(layoutFeature.Key);
        }
        /// <summary>
        /// Remove
        /// </summary>
        public void Remove(LayoutFeature layoutFeature) 
        {
           // Deletes by key, so any wrapper carrying the same key removes the same row.
           _table.DeleteFeature(layoutFeature.Key);
        }
        /// <summary>
        /// GetEnumerator
        /// </summary>
        public IEnumerator GetEnumerator() 
        {
            // The caller owns the returned enumerator and should dispose it to close its
            // connection.
            return new LayoutFeatureEnumerator(_table, _layout);
        }
        /// <summary>
        /// Count
        /// <para>
        /// The number of features in the layout.
        /// </para>
        /// </summary>
        public int Count
        {
            get 
            {
                // Counting walks every row through a fresh query each time, so the cost grows with
                // the table size. The enumerator is disposed afterwards to release its connection.
                LayoutFeatureEnumerator layoutFeatureEnumerator = (LayoutFeatureEnumerator)GetEnumerator();

                int count = 0;
                while (layoutFeatureEnumerator.MoveNext())
                {
                    count++;
                }
                layoutFeatureEnumerator.Dispose();
                return count;
            }
        }
	}
}
