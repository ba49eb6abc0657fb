namespace TeltaTro.Mapping
{
    using TeltaTro.Data;
    using TeltaTro.Engine;
    using TeltaTro.Geometry;
    using TeltaTro.Mapping.Legends;
    using TeltaTro.Tools;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using Point = System.Drawing.Point;
    using Rectangle = System.Drawing.Rectangle;

    /// <summary>
    /// A Map is a Viewer for vector Feature data such as Tables or Features.
    /// </summary>
    /// <example><para>The Map constructor is internal to TeltaTro.NET.  To create a Map, use MapFactory.CreateMap</para>
    /// <code>FeatureLayer layer = Session.Current.Catalog.OpenTable(@"c:\teltatro\data\World\World.tab", false,
    /// System.Text.Encoding.Default);
    /// MapFactory mapFactory = Session.Current.MapFactory;
    /// Map map = mapFactory.CreateMap("Untitled1");
    /// map.Layers.Add(layer);
    /// map.ViewType = MapViewType.Normal;
    /// Session.Current.MapFactory.Add(map);</code>
    /// </example>
    /// <see cref="MapFactory.CreateMap(string)">MapFactory.CreateMap (string)</see>
    /// <see cref="MapFactory.CreateMap(string,string)">MapFactory.CreateMap (string,string)</see>
    /// <see cref="MapFactory.CreateMap(string,IntPtr,Size)">MapFactory.CreateMap (string,IntPtr,Size)</see>
    /// <see cref="MapFactory.CreateMap(string,IntPtr,Size,Object)">MapFactory.CreateMap(string,IntPtr,Size,Object)</see>
    /// <see cref="MapFactory.CreateMap(string,string,IntPtr,Size)">MapFactory.CreateMap(string,string,IntPtr,Size)</see>
    /// <see cref="MapFactory.CreateMap(string,string,IntPtr,Size,Object)">MapFactory.CreateMap(string,string,IntPtr,Size,Object)</see>
    /// <seealso cref="FeatureViewer">FeatureViewer Class</seealso>
    /// <remarks>You manipulate the Map structure and appearance via the Layers, Legends, Adornments and DrawingAttributes properties.
    /// To display the map and its contents, use the Draw method.
    /// <P>
    /// Note: The Map is an exception to TeltaTro.NET's philosophy of hiding Windows-specific details from the API.
    /// The MapCtrl ActiveX Viewer is one Viewer that can be embedded in a Window, so if you want to access a Handle to a Window,  
    /// you need to use the Map. You will commonly want to do this when you run TeltaTro.NET inside another application like Office.
    /// </P>
    /// </remarks>
    [Serializable]
    public class Map : FeatureViewer, ICloneable, ISerializable
    {
        #region private fields
        private LegendFactory _legends;
        private Adornments _adornments;
        /// <summary>
        /// lower level map object
        /// </summary>
        private TeltaTro.GeoObjectDocWrapper.mViewDoc _pViewDoc = null;
        internal TeltaTro.GeoObjectDocWrapper.mViewDoc ViewDoc
        {
            get { return this._pViewDoc; }
        }
        //indicates whether to preserve zoom or pan
        private ResizeMethod _resizeMethod = TeltaTro.Mapping.ResizeMethod.PreserveZoom;
        //default Zoom for view is 1 mile or sthing
        private TeltaTro.Geometry.Distance _zoom;
        private string _uniqueId = null;

        internal Rectangle WatermarkExtent;
        #endregion

        #region private events
        private event MapDrawEventHandler _drawEvent;
        #endregion

        #region internal constructors
        /// <summary>
        /// Map constructor
        /// </summary>
        /// <param name="name">A friendly name</param>
        /// <param name="alias">An Application-unique alias for the MapWindow</param>
        /// <param name="handle">Handle to the containing window</param>
        internal Map(string name, string alias, IntPtr handle, Size size, object Parent)
            : base(handle, size, Parent)
        {
            this.Name = name;
            this.Alias = alias;
            // The default zoom is 1 mile. The layer handler is attached before the view document
            // is initialized.
            _zoom = new Distance(1, DistanceUnit.Mile);
            _layers = new Layers(this);
            _legends = new LegendFactory(this);
            _adornments = new Adornments(this);
            _layers.Added += new CollectionEventHandler(OnLayerAdded);
            /* Initialize lower level Document Map */
            _pViewDoc = InitForMap();
        }

        public override void ReleaseResources()
        {
            // The layer-added handler is detached before the collections are cleared. The view
            // document is disposed only after the base releases its resources.
            _layers.Added -= new CollectionEventHandler(OnLayerAdded);
            _layers.Clear();
            _legends.Clear();
            _adornments.Clear();
            base.ReleaseResources();
            if (_pViewDoc != null)
            {
                _pViewDoc.Dispose();
                _pViewDoc = null;
            }
        }

        /// <summary>
        /// Returns a bool indicating whether the viewer has any visible animation layers or not
        /// </summary>
        internal bool HasVisibleAnimationLayers()
        {
            foreach (IMapLayer mlayer in this.Layers.GetMapLayerEnumerator())
            {
                // Visibility is checked first. The volatility hint comes from the overriding
                // layer, not directly from mlayer.
                if (mlayer.IsVisible && mlayer.GetOverridingLayer(OverriddenLayerProperties.VolatilityHint).VolatilityHint == LayerVolatilityHint.Animate)
                {
                    return true;
                }
            }
            return false;
        }
        internal double CanvasScaleFactor
        {
            get
            {
                return _pViewDoc.GetScaleFactor();
            }
            set
            {
                _pViewDoc.SetScaleFactor(Window, value);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Loads each map in the client area of Map.
        /// </summary>
        /// <param name="loader">The map loader to be used to load the previous environment.</param>
        public void Load(MapLoader loader)
        {
            loader.Load(this);

            bool bWMS = false;
            // The raster scan runs only when something can still change: reprojection is Never, or
            // anti-aliasing is not yet on.
            if (this.RasterReprojectionMethod == ReprojectionMethod.None
                || this.DrawingAttributes.SmoothingMode != SmoothingMode.AntiAlias)
            {
                // only perform this check if neccessary				
                ITableEnumerator rasters =
                    this.Layers.GetTableEnumerator(
                    new FilterByLayerType(
                        LayerType.Raster,
                        LayerType.Seamless,
                        LayerType.TileServer,
                        LayerType.Wms),
                    MapLayerEnumeratorOptions.Recurse);
                while (rasters.MoveNext())
                {
                    // A TileServer table switches on anti-aliasing and ends the scan. Reprojection
                    // is forced to Always only if a WMS table was enumerated earlier.
                    if (rasters.Current.TableInfo.TableType == TeltaTro.Data.TableType.TileServer)
                    {
                        this.DrawingAttributes.SmoothingMode = SmoothingMode.AntiAlias;
                        if (!bWMS)
                        {
                            break;
                        }
                        this.RasterReprojectionMethod = ReprojectionMethod.Always;
                        break;
                    }
                    else if (rasters.Current.TableInfo.TableType == TeltaTro.Data.TableType.Wms)
                    {
                        bWMS = true;
                        this.DrawingAttributes.SmoothingMode = SmoothingMode.AntiAlias;
                    }
                    else if (rasters.Current.TableInfo.TableType == TeltaTro.Data.TableType.Raster)
                        this.DrawingAttributes.SmoothingMode = SmoothingMode.AntiAlias;
                    else if (rasters.Current.TableInfo.TableType == TeltaTro.Data.TableType.Seamless)
                    {
                        // A seamless table counts as raster only when it has a column aliased
                        // "MI_Raster". The comparison ignores case.
                        foreach (Column col in rasters.Current.TableInfo.Columns)
                            if (col.Alias.Equals("MI_Raster", StringComparison.OrdinalIgnoreCase))
                            {
                                this.DrawingAttributes.SmoothingMode = SmoothingMode.AntiAlias;
                                break;
                            }
                    }
                }
            }

            if (HasRasterLayers)
            {
                // Re-applying the current display coordinate system makes the engine recompute the
                // client bounds for reprojected rasters. A read-only one, which SetDisplayCoordSys
                // refuses, is left as it is.
                if (this.RasterReprojectionMethod == ReprojectionMethod.Always
                    || this.RasterReprojectionMethod == ReprojectionMethod.Optimized)
                {
                    //force the curClientBounds to recalculate
                    CoordSys csysDisplay = GetDisplayCoordSys();
                    if (!this.IsDisplayCoordSysReadOnly)
                        this.SetDisplayCoordSys(csysDisplay);
                }
            }
        }
        #endregion

        #region public properties
        public override string Alias
        {
            get
            {
                return base.Alias;
            }
            set
            {
                // Uniqueness is checked only for maps owned by a MapFactory. Re-assigning a map
                // its own alias is allowed.
                MapFactory mapFactory = this.Parent as MapFactory;
                if (mapFactory != null)
                {
                    Map map = mapFactory[value];
                    if (!object.ReferenceEquals(map, this) && (map != null))
                    {
                        // must be unique
                        throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Map.AliasNotUnique"));
                    }
                }
                base.Alias = value;
            }
        }

        /// <summary>
        /// Gets/Sets the DPoint defining the view center.
        /// </summary>
        /// <see cref="DPoint">DPoint class</see>
        public override DPoint Center
        {
            get
            {
                return base.Center;
            }
            set
            {
                // The world center is passed to the view document in native units, so the
                // user-unit point is converted first. base.Center keeps the user-unit value.
                DPoint[] winPoints = new DPoint[1];
                winPoints[0] = value;
                DPoint[] csysPoints = new DPoint[1];
                csysPoints[0] = value;
                // UserToNative converts one point from winPoints into csysPoints. Both arrays hold
                // exactly one element.
                this._pViewDoc.GetCoordSys().UserToNative(winPoints, csysPoints, 1);
                this._pViewDoc.ViewSetWorldCenter(this.Window, ref csysPoints[0], true);
                base.Center = value;
                OnViewChanged(new ViewChangedEventArgs());
            }
        }

        private void SetLLStdParallel(DPoint value, bool bFixed)
        {
            DPoint[] winPoints = new DPoint[1];
            winPoints[0] = value;
            DPoint[] csysPoints = new DPoint[1];
            csysPoints[0] = value;
            // The point is converted to native units like in Center. Here it sets the standard
            // parallel rather than the view center.
            this._pViewDoc.GetCoordSys().UserToNative(winPoints, csysPoints, 1);
            this._pViewDoc.SetLLStdParallel(this.Window, ref csysPoints[0], bFixed, true);
            OnViewChanged(new ViewChangedEventArgs());
        }

        public string UniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        /// <summary>
        /// Gets/Sets the scale of the map view.
        /// </summary>
        /// <seealso cref="TeltaTro.Geometry.Distance.Unit">Distance.Unit</seealso>
        public double Scale
        {
            get
            {
                // get the resolution of the display in press/inch
                double dpiunit_x = this.DpiX;

                // Scale is zoom divided by the screen width expressed in the zoom unit. For
                // example, a width of 960 px at 96 dpi is 10 inches, which is about 0.000158
                // miles. A 10-mile zoom then gives 10 / 0.000158, or a scale of about 63,360.
                double psWidth = (double)this.Size.Width / dpiunit_x;
                double scZoom = System.Math.Round(_pViewDoc.ViewGetZoomLevel(), 6);

                // convert the screen width to the zoom units
                TeltaTro.CoordSysWrapper.mCoordSys.ConvertUnits(ref psWidth,
                    _pViewDoc.GetDistanceUnit(), ref psWidth,
                    DistanceUnit.Inch);

                // A zero width (no size yet) would divide by zero, so 0.0 is returned instead of a
                // scale.
                if (psWidth != 0.0)
                {
                    return scZoom / psWidth;
                }
                return 0.0;
            }
            set
            {
                // Scale must be strictly positive. Zero or negative values throw before anything
                // is changed.
                if (value <= 0.0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // get the resolution of the display in press/inch
                double dpiunit_x = this.DpiX;

                // This is the inverse of the getter: zoom = scale × screen width in the view's
                // distance unit. For example, a scale of 63,360 over a 10-inch-wide view gives a
                // zoom of 10 miles.
                double psWidth = (double)this.Size.Width / dpiunit_x;

                // convert the screen width to the zoom units
                TeltaTro.CoordSysWrapper.mCoordSys.ConvertUnits(ref psWidth,
                    _pViewDoc.GetDistanceUnit(), ref psWidth,
                    DistanceUnit.Inch);
                // The zoom is kept in the view's current distance unit, so this setter never
                // changes the unit.
                _zoom.Value = value * psWidth;
                _zoom.Unit = _pViewDoc.GetDistanceUnit();
                _pViewDoc.ViewSetWorldZoom(this.Window, _zoom.Value, _zoom.Unit);
                OnViewChanged(new ViewChangedEventArgs());
            }
        }

        public ReprojectionMethod RasterReprojectionMethod
        {
            get
            {
                return (TeltaTro.Mapping.ReprojectionMethod)this._pViewDoc.RasterReprojectionMethod();
            }
            set
            {
                //make sure requested enum is valid
                if (!Enum.IsDefined(typeof(ReprojectionMethod), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                // The view is invalidated only on an actual change, so assigning the current
                // method does not cause a redraw.
                if ((ReprojectionMethod)this._pViewDoc.RasterReprojectionMethod() != value)
                {
                    this._pViewDoc.RasterReprojectionMethod(this.Window, (TeltaTro.GeoObjectDocWrapper.eRasterReprojectionMethod)value);
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets/Sets the zoom of the map view.
        /// </summary>
        /// <seealso cref="TeltaTro.Geometry.Distance.Unit">Distance.Unit</seealso>
        public override Distance Zoom
        {
            get
            {
                double zoom = _pViewDoc.ViewGetZoomLevel();
                // The getter overwrites and returns the same cached Distance instance each time,
                // rounded to 6 decimal places. A caller that keeps the returned object sees it
                // change on later reads.
                _zoom.Unit = _pViewDoc.GetDistanceUnit();
                //round off the value to 6 decimal places
                _zoom.Value = System.Math.Round(zoom, 6);
                return _zoom;
            }
            set
            {
                // The caller's Distance object is stored by reference and becomes the cached zoom
                // instance. Its unit also becomes the view's distance unit.
                _zoom = value;
                _pViewDoc.SetDistanceUnit(_zoom.Unit);
                _pViewDoc.ViewSetWorldZoom(this.Window, _zoom.Value, _zoom.Unit);
                OnViewChanged(new ViewChangedEventArgs());
            }
        }

        /// <summary>
        /// Gets or sets the View rotation in Degrees.
        /// </summary>
        public double Rotation
        {
            get
            {
                return _pViewDoc.GetRotation();
            }
            set
            {
                // Rotation can only change when the coordinate system is settable. Otherwise the
                // setter throws and the rotation stays as it is.
                if (!_pViewDoc.IsCoordSysSettable())
                {
                    throw new InvalidOperationException();
                }
                _pViewDoc.SetRotation(this.Window, value);
                OnRotationChanged();
                Invalidate();
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Sets the map view using the specified bounding rectangle and coordinate system.
        /// </summary>
        /// <param name="rect">A bounding rectangle that defines the map view.</param>
        /// <param name="csys">A coordinate system used by the bounding rectangle.</param>
        public void SetView(DRect rect, CoordSys csys)
        {
            DRect tempRect = rect;

            if (csys == null)
            {
                throw new ArgumentNullException("csys");
            }
            // A degenerate rectangle with zero width and height (a single point) cannot define a
            // view. It is widened by 1/16 of the coordinate system's full bounds on each side. For
            // example, bounds 360 wide add 22.5 left and right, giving a rectangle 45 wide.
            if ((tempRect.Width() == 0) && (tempRect.Height() == 0))
            {
                DRect temp = csys.Bounds;
                double l = ((temp.x2 - temp.x1) / 16);
                double w = ((temp.y2 - temp.y1) / 16);
                tempRect.x1 -= l;
                tempRect.y1 -= w;
                tempRect.x2 += l;
                tempRect.y2 += w;
                tempRect.Sort();
            }
            // The rectangle is first transformed from the caller's coordinate system into the
            // view's user system, then into native units, before the view is changed.
            TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(csys.GetInternal(), this._pViewDoc.GetCoordSys()).User1ToUser2Rect(ref tempRect, ref tempRect);
            this._pViewDoc.GetCoordSys().UserToNativeRect(ref tempRect, ref tempRect);
            this._pViewDoc.ChangeViewWithRect(this.Window, ref tempRect, true, true);
            OnViewChanged(new ViewChangedEventArgs());
        }

        /// <summary>
        /// Sets the map view using the specified center point, coordinate system, and scale.
        /// </summary>
        /// <param name="center">The center of the view.</param>
        /// <param name="csys">An optional coordinate system used by the specified center point.</param>
        /// <param name="scale">The new scale of the map view.</param>
        /// <remarks>The Center and Scale properties are ignored if you specify this overload.</remarks>
        public void SetView(DPoint center, CoordSys csys, double scale)
        {
            // ViewChanged is suppressed while the center moves. Only the Scale assignment that
            // follows raises it, so listeners see one change rather than two.
            BlockViewChangedEvent();
            try
            {
                TeltaTro.CoordSysWrapper.mCoordSysXForm form = TeltaTro.CoordSysWrapper.mCoordSysXForm.InitCXFORM(csys.GetInternal(), _pViewDoc.GetCoordSys());
                // The center is transformed from csys into the view's coordinate system before being
                // assigned. csys must not be null here.
                this.Center = form.User1ToUser2(center);
            }
            finally
            {
                UnblockViewChangedEvent();
            }
            this.Scale = scale;
        } // SetView

        /// <summary>
        /// Sets the map view using the specified bounding rectangle, 
        /// coordinate system, and zoom units.
        /// </summary>
        /// <param name="features">A collection of Features, the bounding rectangle of which is used to determine the view.</param>
        public void SetView(IFeatureCollection features)
        {
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }
            if (features.Envelope == null)
            {
                throw new ArgumentNullException("features.Envelope");
            }
            SetView(features.Envelope);
        }

        /// <summary>
        /// Sets the map view using the specified geometry.
        /// </summary>
        /// <param name="geometry">A specified geometry, the bounding rectangle of which is used to determine the view.</param>
        public void SetView(Geometry geometry)
        {
            if (geometry == null)
            {
                throw new ArgumentNullException("geometry");
            }
            // A point has no extent, so the view is only recentered on it and the current zoom is
            // kept.
            if (geometry.Type == TeltaTro.Geometry.GeometryType.Point)
            {
                SetView(((TeltaTro.Geometry.Point)geometry).Data, geometry.CoordSys, this.Zoom);
            }
            else
            {
                // The geometry's bounds are padded by 1/16 of their own size on each side, so the
                // feature does not touch the edges. For example, a width of 160 becomes 180 (10
                // added per side).
                DRect tempRect = geometry.Bounds;
                double l = (tempRect.x2 - tempRect.x1) / 16;
                double w = (tempRect.y2 - tempRect.y1) / 16;
                tempRect.x1 -= l;
                tempRect.y1 -= w;
                tempRect.x2 += l;
                tempRect.y2 += w;
                tempRect.Sort();
                SetView(tempRect, geometry.CoordSys);
            } // if
        } // SetView

        /// <summary>
        /// Sets the map view using the specified geometry.
        /// </summary>
        /// <param name="feature">A specified feature, the bounding rectangle of which is used to determine the view.</param>
        public void SetView(Feature feature)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }

            if (feature.Geometry == null)
            {
                throw new ArgumentNullException("feature.Geometry");
            }
            SetView(feature.Geometry);
        }

        /// <summary>
        /// Sets the map view using the specified FeatureLayer.
        /// </summary>
        /// <param name="layer">A Feature layer. The bounding rectangle of the layer is computed and that is used to set the view.</param>
        public void SetView(FeatureLayer layer)
        {
            if (layer == null)
            {
                throw new ArgumentNullException("layer");
            }
            try
            {
                this._pViewDoc.ProcessViewEntireLayer(this.Window, layer.GeoObjectViewLayer, true, false, true, null);
                OnViewChanged(new ViewChangedEventArgs());
            }
            catch (CoreEngineException x)
            {
                throw new InvalidOperationException(x.Message);
            }
        }

        /// <summary>
        /// Sets the map view using a FeatureLayer enumerator.
        /// </summary>
        /// <param name="layerEnum">A FeatureLayer enumerator, including feature layers and other layers. The bounding rectangle of the layer is computed, and that is used to set the view.</param>
        public void SetView(MapLayerEnumerator layerEnum)
        {
            if (layerEnum == null)
            {
                throw new ArgumentNullException("layerEnum");
            }

            // The first pass counts the FeatureLayers to size the array, and the second pass fills
            // it. The enumerator is reset before each pass. Non-feature layers are skipped.
            int numLayers = 0;
            layerEnum.Reset();
            while (layerEnum.MoveNext())
            {
                if (layerEnum.Current is FeatureLayer)
                {
                    numLayers++;
                }
            } // while
            TeltaTro.GeoObjectDocWrapper.mViewLayer[] pLayers = new TeltaTro.GeoObjectDocWrapper.mViewLayer[numLayers];

            numLayers = 0;
            layerEnum.Reset();
            while (layerEnum.MoveNext())
            {
                if (layerEnum.Current is FeatureLayer)
                {
                    pLayers[numLayers++] = (layerEnum.Current as FeatureLayer).GeoObjectViewLayer;
                }
            } // while
            // An enumerator with no FeatureLayer throws. An empty layer set cannot supply bounds.
            if (numLayers == 0)
            {
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.NoFeaturesInView"));
            }
            TeltaTro.GeoObjectDocWrapper.mViewLayerEnum layers = new TeltaTro.GeoObjectDocWrapper.mViewLayerEnum(pLayers);
            try
            {
                this._pViewDoc.ProcessViewEntireLayer(this.Window, null, true, true, true, layers);
                OnViewChanged(new ViewChangedEventArgs());
            }
            catch (CoreEngineException x)
            {
                throw new InvalidOperationException(x.Message);
            }
        }

        /// <summary>
        /// Sets the map view using the specified pixel offsets and zoom type.
        /// </summary>
        /// <param name="screenPoint1">A Point that offsets the specified spatial coordinates in the direction of the x-axis.</param>
        /// <param name="screenPoint2">A Point that offsets the specified spatial coordinates in the direction of the y-axis.</param>
        /// <param name="zoomtype">A ZoomType, which can be ZoomType.ZoomIn or ZoomType.ZoomOut.</param>
        public void SetView(Point screenPoint1, Point screenPoint2, ZoomType zoomtype)
        {
            LPoint maybePoint = new LPoint(screenPoint1.X, screenPoint1.Y);
            LPoint maybePointTwo = new LPoint(screenPoint2.X, screenPoint2.Y);
            if (zoomtype == ZoomType.ZoomIn)
            {
                _pViewDoc.ObjWinChangeSize(this.Window, TeltaTro.GeoObjectDocWrapper.eObjWinDrawMode.OBJWINDM_ZOOMIN, ref maybePoint, ref maybePointTwo);
            }
            else
            {
                _pViewDoc.ObjWinChangeSize(this.Window, TeltaTro.GeoObjectDocWrapper.eObjWinDrawMode.OBJWINDM_ZOOMOUT, ref maybePoint, ref maybePointTwo);
            }
        } // SetView

        /// <summary>
        /// Sets the map view using the specified pixel offsets and zoom type.
        /// </summary>
        /// <param name="screenPoint1">A Point that offsets the specified spatial coordinates in the direction of the x-axis.</param>
        /// <param name="screenPoint2">A Point that offsets the specified spatial coordinates in the direction of the y-axis.</param>
        /// <param name="zoomtype">A ZoomType, which can be ZoomType.ZoomIn or ZoomType.ZoomOut.</param>
        public void SetView(PointF screenPoint1, PointF screenPoint2, ZoomType zoomtype)
        {
            LPoint maybePoint = new LPoint(screenPoint1.X, screenPoint1.Y);
            LPoint maybePointTwo = new LPoint(screenPoint2.X, screenPoint2.Y);
            if (zoomtype == ZoomType.ZoomIn)
            {
                _pViewDoc.ObjWinChangeSize(this.Window, TeltaTro.GeoObjectDocWrapper.eObjWinDrawMode.OBJWINDM_ZOOMIN, ref maybePoint, ref maybePointTwo);
            }
            else
            {
                _pViewDoc.ObjWinChangeSize(this.Window, TeltaTro.GeoObjectDocWrapper.eObjWinDrawMode.OBJWINDM_ZOOMOUT, ref maybePoint, ref maybePointTwo);
            }
        } // SetView

        /// <summary>
        /// Moves the map contents by the given pixel offsets; the view keeps its size and zoom.
        /// </summary>
        public void Pan(int dx, int dy)
        {
            SetView(new Point(-dx, -dy), new Point(Size.Width - dx, Size.Height - dy), ZoomType.ZoomIn);
        }

        /// <summary>
        /// Sets the map view using the specified center, zoom, and coordinate system.
        /// </summary>
        /// <param name="center">A DPoint that specifies the center of the view.
        /// </param>
        /// <param name="zoom">A Distance that specifies the zoom level of the view.
        /// </param>
        /// <param name="csys">A CoordSys that specifies the projection used by the specified Center and Zoom values.
        /// </param>
        public void SetView(DPoint center, CoordSys csys, Distance zoom)
        {
            base.SetView(center, csys, zoom);
        }

        /// <summary>
        /// Removes all layers, legends and adornments from the map, and 
        /// resets the rotation to 0.0.
        /// </summary>
        public void Clear()
        {
            // Clear the Layers Collection
            _layers.Clear();

            // Clear the Legends Collection
            _legends.Clear();

            // Clear the Adornments Collection
            _adornments.Clear();

            // The public property is used so the rotation-change event fires. If the coordinate
            // system is not settable, this throws, and ViewResetDoc below is not reached after the
            // collections were cleared.
            Rotation = 0.0;     // Call public Rotation so that we reclaim.

            _pViewDoc.ViewResetDoc();
        }
        #endregion

        #region public properties
        public override DrawingAttributes DrawingAttributes
        {
            get
            {
                return base.DrawingAttributes;
            }
            set
            {
                base.DrawingAttributes = value;
            }
        }

        /// <summary>
        /// Gets or sets the resizing behavior when the resolution changes. 
        /// </summary>
        public ResizeMethod ResizeMethod
        {
            get
            {
                return _resizeMethod;
            }
            set
            {
                // Make sure requested enum is valid.
                if (!Enum.IsDefined(typeof(TeltaTro.Mapping.ResizeMethod), value))
                {
                    throw new ArgumentOutOfRangeException();
                }
                _resizeMethod = value;
                // Changing the resize method raises ViewChanged even though the view itself is
                // unchanged.
                OnViewChanged(new ViewChangedEventArgs());
            }

        }

        /// <summary>
        /// Gets a value indicating whether the map view can be set to a new coordinate system.
        /// </summary>
        public bool IsDisplayCoordSysReadOnly
        {
            get
            {
                return (!_pViewDoc.IsCoordSysSettable());
            }
        }

        /// <summary>
        /// Sets the map view's coordinate system.
        /// </summary>
        /// <param name="csys">TeltaTro.Geometry.CoordSys</param>
        /// <remarks>Once you access this property, no property except for IsCoordSysReadOnly can be accessed. 
        /// Attempting to do so results in an InvalidOperationException. If the coordinate system is read-only, when 
        /// you apply this method the bounds of the new coordinate system are applied to the existing coordinate
        /// system, and the projection of the new coordinate system is ignored.</remarks>
        public void SetDisplayCoordSys(CoordSys csys)
        {
            if (csys == null)
            {
                throw new ArgumentNullException("csys");
            }
            // Non-settable coordinate systems throw, consistent with IsDisplayCoordSysReadOnly and
            // the Rotation setter.
            if (!_pViewDoc.IsCoordSysSettable())
            {
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Map.CSysNotSettable"));
            }
            // For a LongLat system the standard parallel is taken from the latitude of the current
            // view center. Switching projection therefore keeps distortion lowest where the user
            // is looking.
            if (csys.Type == TeltaTro.Geometry.CoordSysType.LongLat)
            {
                TeltaTro.CoordSysWrapper.CoordSysParms csysParms = new TeltaTro.CoordSysWrapper.CoordSysParms();
                DPoint[] curCenter = new DPoint[1];
                csys.GetInternal().GetCSYSParms(ref csysParms);

                //get standard parallel values from the current coordinate system.
                DRect viewRect = new TeltaTro.Geometry.DRect(0.0, 0.0, 0.0, 0.0);
                this._pViewDoc.NativeCurView(ref viewRect);
                DPoint[] viewCenter = new DPoint[1];
                viewCenter[0] = viewRect.Center();
                this._pViewDoc.GetCoordSys().NativeToLL(viewCenter, curCenter, 1);

                csysParms.LL.StdParallel = curCenter[0].y;

                //create new coordinate system with the specified parameters and 
                //the standard parallel(s) as calculated from the current coordinate system
                TeltaTro.CoordSysWrapper.mCoordSys newCsys = TeltaTro.CoordSysWrapper.mCoordSys.InitCSYSWithParms(csys.Type, csysParms);

                // If the engine cannot build the coordinate system, the method returns without
                // changing the view or invalidating.
                if (newCsys == null) return;

                this._pViewDoc.ViewSetCoordSys(this.Window, newCsys);

            }
            else
            {
                this._pViewDoc.ViewSetCoordSys(this.Window, csys.GetInternal());
            }
            this.Invalidate();
        }

        /// <summary>
        /// Gets the Layers in this Map.
        /// </summary>
        /// <seealso cref="TeltaTro.Mapping.Layers">TeltaTro.Mapping.Layers</seealso>
        public Layers Layers
        {
            get
            {
                return _layers;
            }
        }

        /// <summary>
        /// Gets the Legends in this Map.
        /// </summary>
        /// <seealso cref="TeltaTro.Mapping.Legends">TeltaTro.Mapping.Legends</seealso>
        public LegendFactory Legends
        {
            get
            {
                return _legends;
            }
        }

        /// <summary>
        /// Gets the Adornments for this Map.
        /// </summary>
        /// <see cref="IAdornment">IAdornment interface</see>
        public Adornments Adornments
        {
            get
            {
                return _adornments;
            }
        }
        #endregion

        #region private methods
        //Integrated Event Handling functions from Map Control
        private void OnRotationChanged()
        {
            ViewChangedEventArgs e = new ViewChangedEventArgs();
            e.RotationChange = true;
            OnViewChanged(e);
        }

        /// <summary>
        /// A draw event fired as the layers are being drawn.
        /// </summary>
        public event MapDrawEventHandler DrawEvent
        {
            add
            {
                _drawEvent += value;
            }
            remove
            {
                _drawEvent -= value;
            }
        }

        private void OnDraw(DrawStatus Status)
        {
            if (_drawEvent != null)
            {
                MapDrawEventArgs e = new MapDrawEventArgs(Status);
                _drawEvent(this, e);
            }
        }
        #endregion

        #region private drawing functions
        /// <summary>
        /// Renders the map view into a specified area of the specified graphics context. 
        /// </summary>
        /// <see cref="FeatureViewer.Draw(Graphics, Rectangle)">Draw</see>
        public override void Draw(Graphics graphics, Rectangle updateArea)
        {
            Draw(graphics, updateArea, false, null, false);
        }
        /// <summary>
        /// Renders the map view into the specified bounding rectangle of the specified graphics context. 
        /// </summary>
        /// <param name="graphics">A System.Drawing.Graphics object to draw to.</param>
        /// <param name="updateArea">The area to be rendered.</param>
        /// <param name="watermarkg">Graphics object for drawing watermark.</param>
        internal void Draw(Graphics graphics, Rectangle updateArea, Graphics watermarkg)
        {
            Draw(graphics, updateArea, false, watermarkg, false);
        }

        internal bool HasRasterLayers
        {
            get
            {
                return this._pViewDoc.HasRasterLayers();
            }
        }

        /// <summary>
        /// Renders the map view into the specified bounding rectangle of the specified graphics context. 
        /// </summary>
        /// <see cref="FeatureViewer.Draw(Graphics, Rectangle, bool, bool )">Draw</see>
        public void Draw(Graphics graphics, Rectangle updateArea, bool drawAdornments, bool printing)
        {
            Draw(graphics, updateArea, drawAdornments, null, printing);
        }

        /// <summary>
        /// Renders the map view into the specified bounding rectangle of the specified graphics context. 
        /// </summary>
        /// <see cref="FeatureViewer.Draw(Graphics, Rectangle, bool)">Draw</see>
        public void Draw(Graphics graphics, Rectangle updateArea, bool drawAdornments)
        {
            Draw(graphics, updateArea, drawAdornments, null, false);
        }

        /// <summary>
        /// Renders the map view into the specified bounding rectangle of the specified graphics context. 
        /// </summary>
        /// <param name="graphics">A System.Drawing.Graphics object to draw to.</param>
        /// <param name="updateArea">The area to be rendered.</param>
        /// <param name="drawAdornments">Whether to draw adornments.</param>
        /// <param name="watermarkg">Graphics object for drawing watermark.</param>
        /// <param name="printing">True if drawing to a printer.</param>
        protected void Draw(Graphics graphics, Rectangle updateArea, bool drawAdornments, Graphics watermarkg, bool printing)
        {
            // Both logical-units-per-inch values come from DpiX, so horizontal and vertical units
            // stay square.
            Window.SetLogUnitsPerInchH(graphics, (short) DpiX);
            Window.SetLogUnitsPerInchV(graphics, (short) DpiX);
            // Pen widths are scaled to the graphics DPI only when printing.
            if (printing)
                Window.SetPenWidthMultiplier(graphics, (int) graphics.DpiX, (int) graphics.DpiY);
            Draw(Window, graphics, updateArea, drawAdornments, watermarkg, printing);
        }

        /// <summary>
        /// Renders the map view into the specified bounding rectangle of the specified graphics context. 
        /// </summary>
        /// <param name="mwin">TeltaTro.WindowWrapper.winwin</param>
        /// <param name="graphics">A System.Drawing.Graphics object to draw to.</param>
        /// <param name="updateArea">The area to be drawn.</param>
        /// <param name="drawAdornments">Whether to draw adornments.</param>
        /// <param name="watermarkg">Graphics object for drawing watermark.</param>
        /// <param name="printing">True if printing.</param>
        private void Draw(TeltaTro.WindowWrapper.mWindow mwin, Graphics graphics, Rectangle updateArea, bool drawAdornments, Graphics watermarkg, bool printing)
        {
            // ViewChanged is raised on every draw, before BeginDraw.
            OnViewChanged(new ViewChangedEventArgs());

            OnDraw(DrawStatus.BeginDraw);
            // A map with no layers skips the engine and just paints the background. It still
            // reports EndDraw, so listeners always see a terminating status.
            if (_layers.Count > 0)
            {
                LRect rect = new LRect(updateArea.Left, updateArea.Top, updateArea.Right, updateArea.Bottom);
                // If DrawDocument returns false, the draw was cancelled. Adornments are then not
                // drawn and DrawCancelled is raised instead of EndDraw.
                if (_pViewDoc.DrawDocument(mwin, graphics, rect, printing, this.DrawSelections))
                {
                    if (drawAdornments)
                    {
                        for (int i = 0; i < _adornments.Count; i++)
                        {
                            // Draw the adornment.
                            IAdornment adornment = _adornments[i];
                            // Adornment bounds are scaled from screen to device units for the
                            // target. The draw point passed alongside is left in screen units.
                            Rectangle rc = new Rectangle(
                                adornment.Location.X * mwin.GetScreenToDevScaleFactorX(),
                                adornment.Location.Y * mwin.GetScreenToDevScaleFactorY(),
                                adornment.Size.Width * mwin.GetScreenToDevScaleFactorX(),
                                adornment.Size.Height * mwin.GetScreenToDevScaleFactorY());
                            Point pnt = new Point(adornment.Location.X, adornment.Location.Y);

                            // safe casting instead of Type comparison to Mapping.Legend derived types
                            Legend legend = adornment as Legend;
                            TeltaTro.WindowWrapper.mWindow origWindow = null;
                            Size origSize = new Size(0, 0);
                            float originalDpiX = 0f;
                            // Legends are temporarily bound to this map's window and resized for
                            // the target's DPI. The size is taken from their inch size at
                            // graphics.DpiX, so they render at device resolution when printing.
                            // All three values are restored after drawing.
                            if (legend != null)
                            {
                                origWindow = legend.Window;
                                legend.Window = Window;

                                origSize = legend.Size;
                                ExportSize exportSize = new ExportSize(legend.Size.Width / legend.DpiX, legend.Size.Height / legend.DpiX, (short)graphics.DpiX);
                                originalDpiX = legend.DpiX;
                                legend.DpiX = (float)graphics.DpiX;
                                legend.Size = new Size(exportSize.PixelSize.Width, exportSize.PixelSize.Height);
                            }

                            DrawAdornment(adornment, graphics, rc, pnt, printing);

                            if (legend != null)
                            {
                                legend.Window = origWindow;
                                legend.Size = origSize;
                                legend.DpiX = originalDpiX;
                            }
                        }
                    }

                    OnDraw(DrawStatus.EndDraw);
                }
                else
                {
                    OnDraw(DrawStatus.DrawCancelled);
                }
            }
            else
            {
                graphics.FillRectangle(this.BackgroundBrush, updateArea);
                OnDraw(DrawStatus.EndDraw);
            }

            if (watermarkg == null)
                watermarkg = graphics;
        }

        private void DrawAdornment(IAdornment adornment, Graphics graphics, Rectangle updateArea, Point drawPnt, bool printing)
        {
            Legend legend = null;
            //check if it is a legend
            legend = adornment as Legend;
            if (legend != null)
            {
                legend._legendDrawDelegator.Draw(legend, graphics, updateArea, drawPnt, printing);
                return;
            }

            ScaleBarAdornment scaleBarAdornment = null;
            //check if it is a scalebar
            scaleBarAdornment = adornment as ScaleBarAdornment;
            if (scaleBarAdornment != null)
            {
                scaleBarAdornment._scaleBarDrawDelegator.Draw(scaleBarAdornment, graphics, updateArea, drawPnt, printing);
                return;
            }

            TitleAdornment titleAdornment = null;
            //check if it is a Title
            titleAdornment = adornment as TitleAdornment;
            if (titleAdornment != null)
            {
                titleAdornment._titleDrawDelegator.Draw(titleAdornment, graphics, updateArea, drawPnt, printing);
                return;
            }

            adornment.Draw(graphics, updateArea, drawPnt);

        }

        private void DrawWatermark(Graphics g, string s, bool annoying)
        {   // draw a "trial" watermark
            String str = s;
            Font fnt = null;
            SolidBrush br = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
            StringFormat strf = new StringFormat();
            if (annoying)
            {
                fnt = new Font("Microsoft Sans Serif", 36, FontStyle.Bold);
                strf.Alignment = StringAlignment.Center;
                strf.LineAlignment = StringAlignment.Center;
            }
            else
            {
                fnt = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                strf.Alignment = StringAlignment.Near;
                strf.LineAlignment = StringAlignment.Near;
            }
            SizeF size = g.MeasureString(str, fnt);
            // The measured text size is rounded up so the recorded extent fully covers the drawn
            // watermark.
            WatermarkExtent = new Rectangle(0, 0, (int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
            g.DrawString(str, fnt, br, 0, 0, strf);
        }

        private void DrawWatermark2(Graphics g, string s, bool annoying)
        {
            Font fnt = new Font("Microsoft Sans Serif", 48);
            SolidBrush br = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
            RectangleF rect = new RectangleF(0, 0, Size.Width, Size.Height);
            StringFormat strf = new StringFormat();
            strf.Alignment = StringAlignment.Center;
            strf.LineAlignment = StringAlignment.Center;

            GraphicsPath path = new GraphicsPath();
            float fontSize = PointsToPageUnits(g, fnt);
            SizeF size = g.MeasureString(s, fnt);
            PointF center = new PointF((Size.Width - size.Width) / 2, (Size.Height - size.Height) / 2);
            path.AddString(s, fnt.FontFamily, (int)fnt.Style, fontSize, center, new StringFormat());
            g.DrawPath(new Pen(Color.FromArgb(128, 0, 0, 0), 2), path);
        }

        private float PointsToPageUnits(Graphics grfx, Font font)
        {
            // With Display units, a page unit is 1/100 inch. A 48-point font is then 100 × 48 /
            // 72, or about 66.7 units. Other units use the device DPI instead of 100.
            if (grfx.PageUnit == GraphicsUnit.Display)
            {
                return ((100.0F * font.SizeInPoints) / 72.0F);
            }
            return ((grfx.DpiX * font.SizeInPoints) / 72.0F);
        }
        #endregion

        #region public overrides
        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                // The size is stored even when a dimension is zero, but the window is not resized
                // for it. This avoids handing a zero-sized view to the engine.
                base.Size = value;
                LPoint size = new LPoint(value.Width, value.Height);
                // ignore zero size
                if (size.x == 0 || size.y == 0) return;

                if (Window == null) return;

                Window.OnSize(size, StretchRatio);
                // PreserveZoom re-applies the zoom read before the resize around the current
                // center. The visible width in ground units stays the same and the scale changes.
                if (_resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveZoom)
                {
                    double tempZoom = _pViewDoc.ViewGetZoomLevel();
                    DPoint center;
                    DRect curBounds;
                    curBounds = new DRect();
                    this._pViewDoc.NativeCurView(ref curBounds);
                    center = curBounds.Center();
                    _pViewDoc.ChangeViewWithZoom(this.Window, ref center, tempZoom, true, false);
                }
                else if (_resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveScale)
                {
                    _pViewDoc.ObjWinGetCurView(this.Window, false);
                    this._pViewDoc.ViewUpdateCoordSys(Window);
                }
                OnViewSizeChanged();
            }
        }

        #endregion

        #region public implementation of the ICloneable interface

        /// <summary>
        /// Implementation of the ICloneable interface.
        /// </summary>
        /// <returns>A clone of this Map.</returns>
        public virtual object Clone()
        {
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();

            Map clonedMap = null;
            string orgAlias = Alias;
            try
            {
                // create temp name for new map 
                string tempName = TeltaTro.Engine.Session.Current.MapFactory.GetNextName(TeltaTro.Engine.Session.Current.Resources.GetString("Map.Name"), false);
                // The map is serialized under a fresh temporary alias so the copy does not share
                // this map's alias. The Alias setter requires aliases to be unique within the
                // MapFactory. base.Alias is used to bypass that uniqueness check on this instance.
                base.Alias = tempName;

                formatter.Serialize(stream, this);

                stream.Position = 0;
                // The original alias is restored right after serialization, before deserializing,
                // and again in finally in case Serialize throws.
                base.Alias = orgAlias;

                clonedMap = (Map)formatter.Deserialize(stream);
                // The clone is detached from this map's window and must be given its own handle
                // before it can display.
                clonedMap.Handle = IntPtr.Zero;
            }
            catch (NotImplementedException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MapException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Map.CloneError",
                    orgAlias), orgAlias, e);
            }
            finally
            {
                // Restore original map name
                base.Alias = orgAlias;
            }
            return clonedMap;
        }
        #endregion

        #region Applying one map to another ie.to have the same settings and create a copy
        public void ApplyMap(Map map)
        {
            // Applying a map to itself is a no-op. Serializing and deserializing the same instance
            // would otherwise rewrite its alias.
            if (object.ReferenceEquals(map, this))
            {
                return;
            }
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            string orgAlias = map.Alias;
            try
            {
                //Apply the current map's alias to the passed map
                map._alias = this._alias;
                //serialize the passed map
                //this will cause the the targed map to change
                formatter.Serialize(stream, map);
                //restore the original alias
                map._alias = orgAlias;
                //reset the stream position so as to deserialize it back
                stream.Position = 0;
                //Deserialize to the target one.
                //i.e Map in question
                formatter.Deserialize(stream);
                return;
            }
            catch (Exception e)
            {
                throw new MapException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.Map.ApplyError",
                    orgAlias, Alias), Alias, e);
            }
            finally
            {
                //restore info in case of error
                map._alias = orgAlias;
            }
        }
        #endregion

        #region internal implementation of events

        /// <summary>
        /// Adding a layer raises ViewChanged so listeners can refresh.
        /// </summary>
        private void OnLayerAdded(object sender, CollectionEventArgs e)
        {
            OnViewChanged(new ViewChangedEventArgs());
        }
        #endregion

        #region public static methods
        /// <summary>
        /// A static method to calculate the view scale given a certain zoom value.
        /// </summary>
        /// <param name="zoom">The ZoomRange of the view.</param>
        /// <param name="width">The view width (in pixels).</param>
        /// <param name="dpiX">The horizontal dpi of the device that the view is on.</param>
        /// <returns>The scale of the view.</returns>
        public static double ScaleFromZoom(Distance zoom, double width, float dpiX)
        {
            // get the resolution of the display in press/inch
            double dpiunit_x = dpiX;

            // Same formula as the Scale getter, but from explicit values instead of the live view.
            // A width of 0 gives 0.0, not an exception.
            double psWidth = (width / dpiunit_x);
            double scZoom = zoom.Value;

            // convert the screen width to the zoom units
            TeltaTro.CoordSysWrapper.mCoordSys.ConvertUnits(ref psWidth,
                zoom.Unit, ref psWidth,
                DistanceUnit.Inch);

            if (psWidth != 0.0)
            {
                return scZoom / psWidth;
            }
            return 0.0;
        }

        /// <summary>
        /// A static method to calculate the view scale given a certain zoom value.
        /// </summary>
        /// <param name="zoom">The ZoomRange of the view.</param>
        /// <param name="width">The view width (in pixels).</param>
        /// <param name="dpiX">The horizontal dpi of the device that the view is on.</param>
        /// <returns>The scale of the view.</returns>
        public static double ScaleFromZoom(Distance zoom, int width, float dpiX)
        {
            return ScaleFromZoom(zoom, (double)width, dpiX);
        }

        /// <summary>
        /// A static method to calculate the view zoom given a certain scale value and zoom units.
        /// </summary>
        /// <param name="scale">The scale of the view.</param>
        /// <param name="width">The view width (in pixels).</param>
        /// <param name="dpiX">The horizontal dpi of the device that the view is on.</param>
        /// <param name="zoomUnit">The distance unit used by the result Distance object.</param>
        /// <returns>The ZoomRange of the view, using the specified unit.</returns>
        public static Distance ZoomFromScale(double scale, int width, float dpiX, DistanceUnit zoomUnit)
        {
            // get the resolution of the display in press/inch
            double dpiunit_x = dpiX;

            // zoom = scale × width in zoomUnit. For example, scale 24,000 over 1920 px at 96 dpi
            // (20 inches) gives 480,000 inches in the requested unit. A width of 0 yields a zero
            // distance.
            double psWidth = (width / dpiunit_x);

            // convert the screen width to the zoom units
            TeltaTro.CoordSysWrapper.mCoordSys.ConvertUnits(ref psWidth,
                zoomUnit, ref psWidth, DistanceUnit.Inch);
            return new Distance(scale * psWidth, zoomUnit);
        }
        #endregion

        #region public overrides
        public override bool Empty
        {
            get
            {
                // A map counts as empty when it has no layers. Legends and adornments are not
                // considered.
                return (_layers.Count == 0);
            }
        }

        /// <summary>
        /// Gets/Sets the handle of the map window this map is parented to.
        /// </summary>
        public override IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
            set
            {
                base.Handle = value;
            }
        }

        public override string ToString()
        {
            return this.Name;
        }
        #endregion

        #region implementation of Serializable interface
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Alias", this.Alias);
            info.AddValue("Name", this.Name);
            info.AddValue("Size", this.Size);
            info.AddValue("IncrementalDraw", this.IncrementalDraw);
            info.AddValue("DpiX", this.DpiX);
            info.AddValue("CanvasScaleFactor", this.CanvasScaleFactor);
            info.AddValue("DrawSelections", this.DrawSelections);
            info.AddValue("RasterReprojectionMethod", this.RasterReprojectionMethod);
            info.AddValue("NativeBoundsLast", this.NativeBoundsLast);

            // Only solid background brushes are kept, by color. Any other brush is recorded as
            // "None" and is not restored.
            if (this.BackgroundBrush is System.Drawing.SolidBrush)
            {
                info.AddValue("BKBrush", "Solid");
                info.AddValue("BKBrushColor", (this.BackgroundBrush as System.Drawing.SolidBrush).Color);
            }
            else
                info.AddValue("BKBrush", "None");
            // The display coordinate system is stored as its MapBasic string and rebuilt through
            // the CoordSysFactory on load.
            info.AddValue("DisplayCsys", this.GetDisplayCoordSys().MapBasicString);
            info.AddValue("DrawingAttributes", this.DrawingAttributes);

            info.AddValue("ResizeMethod", this._resizeMethod);

            // Only the values needed to rebuild the view for the current ResizeMethod are written,
            // and SetObjectData reads exactly the same set. PreserveScale stores Zoom as well as
            // Scale so the distance unit survives the round trip.
            if (this._resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveZoom)
            {
                info.AddValue("Center", this.Center);
                info.AddValue("Zoom", this.Zoom);
            }
            else if (this._resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveScale)
            {
                info.AddValue("Center", this.Center);
                info.AddValue("Zoom", this.Zoom);
                info.AddValue("Scale", this.Scale);
            }
            else
                info.AddValue("Bounds", this.Bounds);

            info.AddValue("Rotation", this.Rotation);

            // Layers, legends, adornments and custom properties are packed into one MemoryStream
            // stored under a single key. SetObjectData can then restore them in a controlled order
            // after the view has been set.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, this._layers);
            formatter.Serialize(stream, this._legends);
            formatter.Serialize(stream, this._adornments);
            formatter.Serialize(stream, this.CustomProperties);
            info.AddValue("LayersLegendsAdornments", stream);
            stream = null;

            // SetType redirects deserialization to MapDeserializer, so no Map deserialization
            // constructor is used. State comes back through SetObjectData instead.
            info.SetType(typeof(MapDeserializer));
        }

        /// <summary>
        /// Restores the state of the Map from serialized data.
        /// </summary>
        internal void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.IncrementalDraw = (IncrementalDraw)info.GetValue("IncrementalDraw", typeof(IncrementalDraw));
            this.DpiX = info.GetSingle("DpiX");
            // CanvasScaleFactor is written as a double by GetObjectData but read back here with
            // GetSingle. The formatter's converter narrows it to float, so precision beyond float
            // is lost on a round trip.
            this.CanvasScaleFactor = info.GetSingle("CanvasScaleFactor");
            this.DrawSelections = info.GetBoolean("DrawSelections");
            this.RasterReprojectionMethod = (ReprojectionMethod)info.GetValue("RasterReprojectionMethod", this.RasterReprojectionMethod.GetType());
            this.NativeBoundsLast = (DRect)info.GetValue("NativeBoundsLast", typeof(DRect));
            //Appearance
            if (info.GetString("BKBrush") == "Solid") //SolidBrush
            {
                Color c = (Color)info.GetValue("BKBrushColor", typeof(Color));
                if (this.BackgroundBrush == null || !(this.BackgroundBrush is SolidBrush)
                    || (this.BackgroundBrush as SolidBrush).Color != c)
                    this.BackgroundBrush = new SolidBrush(c);
            }

            string displayCsys = info.GetString("DisplayCsys");
            CoordSys csysDisplay = this.GetDisplayCoordSys();
            csysDisplay =
            TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromMapBasicString(
                                                        displayCsys);

            double rotation = info.GetDouble("Rotation");

            this.DrawingAttributes = (DrawingAttributes)info.GetValue("DrawingAttributes", typeof(DrawingAttributes));
            this._resizeMethod = (ResizeMethod)info.GetValue("ResizeMethod", this._resizeMethod.GetType());
            // The keys read here must match the branch GetObjectData took for the same
            // ResizeMethod. PreserveZoom stores Center and Zoom, PreserveScale also stores Scale,
            // and any other method stores only Bounds.
            if (_resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveZoom)
            {
                DPoint center = (DPoint)info.GetValue("Center", typeof(DPoint));
                Distance zoom = (Distance)info.GetValue("Zoom", typeof(Distance));
                SetView(center,
                        csysDisplay, zoom);
            }
            else if (_resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveScale)
            {
                DPoint center = (DPoint)info.GetValue("Center", typeof(DPoint));
                double scale = info.GetDouble("Scale");
                Distance zoom = (Distance)info.GetValue("Zoom", typeof(Distance));
                // For PreserveScale the zoom is applied first, which also sets the distance unit.
                // SetView(center, csys, scale) then computes the final zoom from the scale in that
                // unit.
                this.Zoom = zoom;
                SetView(center,
                        csysDisplay, scale);
            }
            else
            {
                DRect rect = (DRect)info.GetValue("Bounds", typeof(DRect));
                SetView(rect, csysDisplay);
            }
            // When the display coordinate system is read-only, the saved projection and rotation
            // are not applied. Only the view extents restored above take effect.
            if (!this.IsDisplayCoordSysReadOnly)
            {
                SetDisplayCoordSys(csysDisplay);
                this.Rotation = rotation;
            }

            //the below flag is set so that setting of csys for the view in the
            //layers collection does'nt "zoom to entire" first layer.
            bool back = this._layers._dontZoomToFirstLayer;
            // The view is set once before the layers are restored and again after them.
            // Deserializing layers can reset the display coordinate system and view, so the second
            // pass puts back the saved center, zoom, scale or bounds.
            try
            {
                this._layers._dontZoomToFirstLayer = true;


                BinaryFormatter formatter = new BinaryFormatter();
                MemoryStream stream = (MemoryStream)info.GetValue("LayersLegendsAdornments", typeof(MemoryStream));
                stream.Position = 0;

                //first, we get the Csys of the display.  But in a readonly case,
                //later when we set the table csys, the updating of the view'd csys 
                //will cause it to be changed.

                //the following cast is not type safe, ideally the LayerFactory
                //should do the cast and the stuff internally.
                this.BlockCSysEvent();
                // CSys events are blocked only while the layers are deserialized. The view's
                // coordinate system can change as each layer is added, and those intermediate
                // changes should not be reported.
                this._layers = (Layers)formatter.Deserialize(stream);
                this.UnblockCSysEvent();

                if (!this.IsDisplayCoordSysReadOnly)
                {
                    //we need to set the properties again so that the view is appropriatley set once the last 
                    //layer is added.
                    SetDisplayCoordSys(csysDisplay);
                    double rot = info.GetDouble("Rotation");
                    this.Rotation = rotation;

                }
                //fix the clone view
                if (_resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveZoom)
                {
                    DPoint center = (DPoint)info.GetValue("Center", typeof(DPoint));
                    Distance zoom = (Distance)info.GetValue("Zoom", typeof(Distance));
                    this.SetView(center, csysDisplay, zoom);
                }
                else if (_resizeMethod == TeltaTro.Mapping.ResizeMethod.PreserveScale)
                {
                    DPoint center = (DPoint)info.GetValue("Center", typeof(DPoint));
                    double scalelocal = info.GetDouble("Scale");
                    Distance zoom = (Distance)info.GetValue("Zoom", typeof(Distance));
                    this.Zoom = zoom;
                    this.SetView(center, csysDisplay, scalelocal);
                }
                else
                {
                    DRect rect = (DRect)info.GetValue("Bounds", typeof(DRect));
                    this.SetView(rect, csysDisplay);
                }

                // The nested stream must be read in the order GetObjectData wrote it: layers,
                // legends, adornments, then custom properties. Changing the order on either side
                // breaks every previously serialized map.
                this._legends = (LegendFactory)formatter.Deserialize(stream);
                this._adornments = (Adornments)formatter.Deserialize(stream);
                if (true)
                {
                    // The existing tool property objects are captured before CustomProperties is
                    // replaced. The deserialized values are then copied into them with Set and
                    // stored back under the same keys. Other code holding these instances
                    // therefore keeps the same objects, now with the restored settings.
                    TeltaTro.Tools.MouseToolProperties mouseToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.MouseToolProperties"] as TeltaTro.Tools.MouseToolProperties;
                    TeltaTro.Tools.MapToolProperties mapToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as TeltaTro.Tools.MapToolProperties;
                    TeltaTro.Tools.SelectMapToolProperties selectMapToolProps =
                        this.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as TeltaTro.Tools.SelectMapToolProperties;
                    TeltaTro.Tools.AddMapToolProperties addMapToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as TeltaTro.Tools.AddMapToolProperties;
                    this.CustomProperties = (CustomProperties)formatter.Deserialize(stream);

                    TeltaTro.Tools.MouseToolProperties newMouseToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.MouseToolProperties"] as TeltaTro.Tools.MouseToolProperties;
                    TeltaTro.Tools.MapToolProperties newMapToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as TeltaTro.Tools.MapToolProperties;
                    TeltaTro.Tools.SelectMapToolProperties newSelectMapToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as TeltaTro.Tools.SelectMapToolProperties;
                    TeltaTro.Tools.AddMapToolProperties newAddMapToolProps = this.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as TeltaTro.Tools.AddMapToolProperties;

                    // A tool property set is merged only when both the old and the new instances
                    // exist. If either is missing, the deserialized entry (or its absence) stands
                    // as is.
                    if (mouseToolProps != null && newMouseToolProps != null)
                    {
                        mouseToolProps.Set(newMouseToolProps);
                        this.CustomProperties["TeltaTro.Tools.MapToolsDefault.MouseToolProperties"] = mouseToolProps;
                    }

                    if (mapToolProps != null && newMapToolProps != null)
                    {
                        mapToolProps.Set(newMapToolProps);
                        this.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] = mapToolProps;
                    }

                    if (selectMapToolProps != null && newSelectMapToolProps != null)
                    {
                        selectMapToolProps.Set(newSelectMapToolProps);
                        this.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] = selectMapToolProps;
                    }

                    if (addMapToolProps != null && newAddMapToolProps != null)
                    {
                        addMapToolProps.Set(newAddMapToolProps);
                        this.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] = addMapToolProps;
                    }
                }
                //close the stream
                stream.Close();
                stream = null;
                formatter = null;
            }
            finally
            {
                //restore the flag
                UnblockCSysEvent();
                this._layers._dontZoomToFirstLayer = back;
            }
        }

        #endregion
    }
}
