/*
 * Ties a table to a set of map labels. LabelSource holds the table, a set of default label
 * properties, a collection of label modifiers and a Labels collection. Once it is inserted into a
 * LabelLayer, it mirrors those settings into an engine-side mLabelSource. The constructor picks
 * layout defaults and a caption from the table, then routes edits to the modifiers and the default
 * properties into the Changed event. OnInsert creates the engine object and either pushes every
 * setting into it or reads the settings back from a geoset layer; OnRemove tears it down.
 * Serialization writes the settings plus map and layer aliases, and LabelSourceDeserializer turns
 * that data back into a live LabelSource.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.GeoObjectWrapper;
using TeltaTro.GeosetWrapper;
using TeltaTro.Styles;
using TeltaTro.Text;

namespace TeltaTro.Mapping
{
	#region Documentation Tag
	/// <summary>
	///		This class binds user data to a related set of labels.
	/// </summary>
	#endregion
	[Serializable]
	public sealed class LabelSource : ILabelSourceCallback, IVisibilityConstraint, ISerializable
    {
        #region Callback Members
        /// <summary>
        /// Called through the callback interface when the engine side is destroyed. It passes
        /// IntPtr.Zero to _source through SetUnManagedLabelSourceInternal, so the wrapper no longer
        /// holds that unmanaged label source.
        /// </summary>
        void ILabelSourceCallback.OnDestroyed()
        {
            _source.SetUnManagedLabelSourceInternal(IntPtr.Zero);
        }

        bool ILabelSourceCallback.Visible
        {
            get
            {
                return Visible;
            }
        }

        /// <summary>
        /// Yields 0 while the source has not been inserted into a layer, or while its layer has no
        /// map; otherwise it yields the scale of the parent's map.
        /// </summary>
        double ILabelSourceCallback.MapScale
        {
            get
            {
                if (Parent == null || Parent.Map == null)
                    return 0;
                return Parent.Map.Scale;
            }
        }

        /// <summary>
        /// False whenever the source itself is not Visible. It is true when default labels are
        /// enabled and either no visible range is set or the map lies within it. Otherwise it is
        /// true only if at least one modifier passes the visible filter, which is checked by asking
        /// the filtered enumerator for a first item.
        /// </summary>
        bool ILabelSourceCallback.HasLabelsToDraw
        {
            get
            {
                if (!Visible)
                    return false;
                if (DefaultLabelProperties.Visibility.Enabled)
                    if (!DefaultLabelProperties.Visibility.VisibleRangeEnabled || DefaultLabelProperties.Visibility.VisibleRange.Within(Parent.Map))
                        return true;
                    
                return _modifiers.GetEnumerator(LabelModifierFilterFactory.FilterVisible(true)).MoveNext();
            }
        }

        /// <summary>
        /// Always allows the table to close; the wrapper reacts to the close through
        /// OnTableIsClosingEvent instead of blocking it.
        /// </summary>
        bool ILabelSourceCallback.AllowTableClose
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs when the related table announces it is closing. The source takes itself out of its
        /// parent's Sources and then drops the table reference. The handler is attached in both
        /// Initialize overloads and detached in Deinitialize.
        /// </summary>
        private void OnTableIsClosingEvent(object sender, TableIsClosingEventArgs e)
        {
            _parent.Sources.Remove(this);
            _table = null;
        }

        /// <summary>
        /// This and the next two callbacks forward per-label changes reported by the engine, keyed
        /// by label key, to the Labels collection.
        /// </summary>
        void ILabelSourceCallback.UpdateLabelAngle(string key, double angle)
        {
            _labels.UpdateLabelAngle(key, angle);
        }

        void ILabelSourceCallback.UpdateLabelAnchor(string key, DPoint anchor)
        {
            _labels.UpdateLabelAnchor(key, anchor);
        }

        void ILabelSourceCallback.UpdateLabelDisable(string key)
        {
            _labels.UpdateLabelDisable(key);
        }

        #endregion

        #region User interface
        #region Documentation Tag
        /// <summary>
        ///		Constructor for an instance of <see cref="LabelSource"/>.
        /// </summary>
        /// <remarks>
        ///		The <see cref="LabelSource"/> uses the <see cref="TeltaTro.Data.TableInfo.Description">Description</see>
        ///		property of the <see cref="TeltaTro.Data.TableInfo"/> as a the default name and alias.
        /// </remarks>
        /// <param name="table">The table to use to create the instance.</param>
        #endregion		
        public LabelSource(Table table) : this(table, table.TableInfo.Description)
        { }

        #region Documentation Tag
        /// <summary>
        ///		Constructor for an instance of <see cref="LabelSource"/>.
        /// </summary>
        /// <remarks>
        ///		The <see cref="LabelSource"/> uses the Description property of the <see cref="TeltaTro.Data.TableInfo"/> as a default alias. The name must be client unique.
        /// </remarks>
        /// <param name="table">The table to use to create the instance.</param>
        /// <param name="name">The name to assign to the new label source object.</param>
        #endregion	
        public LabelSource(Table table, string name) : this(table, name, null)
        { }

        #region Documentation Tag
        /// <summary>
        /// Constructor for an instance of <see cref="LabelSource"/>.
        /// </summary>
        /// <remarks>
        ///		The <see cref="LabelSource"/> uses the name if the alias is a null reference. Both the name and alias must be client unique.
        /// </remarks>
        /// <param name="table">The table to use to create the instance.</param>
        /// <param name="name">The name to assign to the new label source.</param>
        /// <param name="alias">The alias to assign to the new label source.</param>
        #endregion	
        public LabelSource(Table table, string name, string alias)
        {
            // Only the first geometry column decides the defaults, because the break after the
            // switch leaves the foreach. Point tables get labels to the right of the point with an
            // arrow callout. Multi-curve tables get labels above and parallel to the line with an
            // arrow callout. Any other geometry type keeps the LabelProperties defaults.
            foreach (Column column in table.TableInfo.Columns)
                if (column is GeometryColumn)
                {
                    switch ((column as GeometryColumn).PredominantGeometryType)
                    {
                        case GeometryType.Point:
                            _defaultLabelProperties.Layout.Alignment = Alignment.CenterRight;
                            _defaultLabelProperties.CalloutLine.Use = true;
                            _defaultLabelProperties.CalloutLine.Type = CalloutLineType.Arrow;
                            break;
                        case GeometryType.MultiCurve:
                            _defaultLabelProperties.Layout.Alignment = Alignment.TopCenter;
                            _defaultLabelProperties.Layout.RelativeOrientation = RelativeOrientation.Parallel;
                            _defaultLabelProperties.Layout.UseRelativeOrientation = true;
                            _defaultLabelProperties.CalloutLine.Use = true;
                            _defaultLabelProperties.CalloutLine.Type = CalloutLineType.Arrow;
                            break;
                    }

                    break;
                }

            // _table must be set before the caption is chosen below, because the non-raster branch
            // reads _table.InternalTable.
            _name = name;
            _table = table;
            _alias = alias;

            // Every kind of change to the modifier collection (item change, add, move, remove,
            // remove all) ends in OnChanged, so Changed listeners hear about any modifier edit.
            _modifiers = new LabelModifiers(this);
            _modifiers.ItemChanged += new CollectionEventHandler(OnModifierChanged);
            _modifiers.Added += new CollectionEventHandler(OnModifierAdded);
            _modifiers.Moved += new CollectionEventHandler(OnModifierMoved);
            _modifiers.Removed += new CollectionEventHandler(OnModifierRemoved);
            _modifiers.RemovedAll += new CollectionEventHandler(OnModifierRemovedAll);
            // WMS, raster, tile server and grid tables, and seamless tables that hold a raster
            // column, get a fixed caption: the table description wrapped in single quotes, so a
            // description Roads gives 'Roads'. Every other table gets the expression built by
            // mLabelSource.MakeDefaultExpression from the internal table.
            if (table.TableInfo.TableType == TableType.Wms ||
                table.TableInfo.TableType == TableType.Raster ||
                table.TableInfo.TableType == TableType.TileServer ||
                table.TableInfo.TableType == TableType.Grid ||
                (table.TableInfo.TableType == TableType.Seamless && SeamlessTableIsRaster(table.TableInfo)))
                DefaultLabelProperties.Caption = String.Format("'{0}'", table.TableInfo.Description);
            else
                DefaultLabelProperties.Caption = mLabelSource.MakeDefaultExpression(_table.InternalTable);
            // The handler is attached only after the constructor has set layout and caption
            // defaults, so those assignments trigger no sync. _source is still null here, so a
            // sync would do nothing anyway.
            _defaultLabelProperties.Changed += new LabelProperties.ChangedHandler(OnDefaultLabelPropertiesChanged);

            // Labels is created last, once the default properties and modifiers are in place.
            _labels = new Labels(this);
        }

        /// <summary>
        /// Returns true as soon as any column has the Raster data type, and false for a table with
        /// no raster column or no columns at all.
        /// </summary>
        private bool SeamlessTableIsRaster(TableInfo tableInfo)
        {
            foreach (object column in tableInfo.Columns)
            {
                if (((Column)column).DataType == MIDbType.Raster)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// All five modifier handlers ignore the event details and just raise Changed.
        /// </summary>
        internal void OnModifierChanged(object sender, CollectionEventArgs args)
        {
            OnChanged();
        }

        internal void OnModifierAdded(object sender, CollectionEventArgs args)
        {
            OnChanged();
        }

        internal void OnModifierMoved(object sender, CollectionEventArgs args)
        {
            OnChanged();
        }

        internal void OnModifierRemoved(object sender, CollectionEventArgs args)
        {
            OnChanged();
        }

        internal void OnModifierRemovedAll(object sender, CollectionEventArgs args)
        {
            OnChanged();
        }

        #region Documentation Tag
        /// <summary>
        ///		Fires after the entity is added to the parent's collection.
        /// </summary>
        /// <param name="parent"><see cref="LabelLayer"/> parent object.</param>
        /// <param name="index">Index of the collection.</param>
        #endregion
        internal void OnInsert(LabelLayer parent, int index)
        {
            // _parent must be set before Initialize, because Initialize reads
            // _parent.InternalLabelLayer.
            _parent = parent;
            Initialize(index);
        }

        /// <summary>
        /// Used when the settings should come from an existing geoset layer rather than from this
        /// wrapper.
        /// </summary>
        internal void OnInsert(LabelLayer parent, int index, mGeosetLayer geosetLayer)
        {
            _parent = parent;
            Initialize(index, geosetLayer);
        }

        #region Documentation Tag
        /// <summary>
        ///		Fires before the element is removed from the parent's collection.
        /// </summary>
        #endregion
        internal void OnRemove()
        {
            // Deinitialize runs before _parent is cleared, because it reads
            // _parent.InternalLabelLayer.
            Deinitialize();
            _parent = null;
        }

        /// <summary>
        /// Does nothing when the parent layer has no internal layer or when an engine source
        /// already exists, so a second call leaves the existing one alone. The order matters.
        /// _source is assigned first and the table is registered at the given index. SyncWrapperAll
        /// then pushes the wrapper's settings, which only works once _source is non-null, since
        /// every Sync method skips a null source. Modifiers initialize next, and only then is the
        /// table-close handler attached.
        /// </summary>
        internal void Initialize(int index)
        {
            if (_parent.InternalLabelLayer != null && _source == null)
            {
                _source = new mLabelSource(this);
                _parent.InternalLabelLayer.CreateTable(_source, index, _table.InternalTable);
                SyncWrapperAll();
                _modifiers.Initialize();
                _table.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosingEvent);
            }
        }

        /// <summary>
        /// Reverses Initialize. Modifiers are deinitialized first, then the engine table is
        /// destroyed and the source disposed. Removing a freshly created delegate works because
        /// delegate removal matches on target and method, not on instance.
        /// </summary>
        internal void Deinitialize()
        {
            if (_parent.InternalLabelLayer != null && _source != null)
            {
                _modifiers.Deinitialize();
                _parent.InternalLabelLayer.DestroyTable(_source);
                _source.Dispose();
                _source = null;
                _table.TableIsClosingEvent -= new TableIsClosingEventHandler(OnTableIsClosingEvent);
            }
        }

        /// <summary>
        /// Works in the opposite direction to Initialize(int): the engine source is filled from the
        /// geoset layer, and its settings are then read back into the wrapper fields and default
        /// properties. Any earlier engine source is disposed before a new one is made.
        /// </summary>
        private void Initialize(int index, mGeosetLayer geosetLayer)
        {
            if (_source != null)
                _source.Dispose();
            _source = new mLabelSource(this);
            _parent.InternalLabelLayer.CreateTable(_source, index, _table.InternalTable);
            _source.InitializeFromGeoset(geosetLayer);

            // We're doing this to avoid recompiling the caption
            // We don't store the original caption, but a decompiled one,
            // which will then be different due to case and whitespace
            _defaultLabelProperties.Changed -= new LabelProperties.ChangedHandler(OnDefaultLabelPropertiesChanged);
            // The finally block reattaches the change handler even if reading a setting throws, so
            // later edits still reach the engine.
            try
            {
                // LABEL_VISIBLE and LABEL_VISIBLE_USING_ZOOM both count as enabled; only
                // LABEL_VISIBLE_USING_ZOOM also turns on the wrapper's visible range.
                _maximum = _source.LabelMax;
                _enabled = (_source.LabelVisibility == eLabelVisibility.LABEL_VISIBLE ||
                    _source.LabelVisibility == eLabelVisibility.LABEL_VISIBLE_USING_ZOOM);
                _visibleRangeEnabled = (_source.LabelVisibility == eLabelVisibility.LABEL_VISIBLE_USING_ZOOM);

                DistanceUnit unit;
                double rangeStart, rangeEnd;
                bool zoom, startInclusive, endInclusive;
                // The zoom flag picks the VisibleRange constructor: with it, the range is built
                // with the returned distance unit; without it, the overload that takes no unit is
                // used.
                _source.GetLabelZoom(out rangeStart, out rangeEnd, out unit, out zoom, out startInclusive, out endInclusive);
                if (zoom)
                {
                    _visibleRange = new VisibleRange(
                        rangeStart,
                        startInclusive,
                        rangeEnd,
                        endInclusive,
                        unit
                        );

                }
                else
                {
                    _visibleRange = new VisibleRange(
                        rangeStart,
                        startInclusive,
                        rangeEnd,
                        endInclusive
                        );
                }

                // The default properties get the same range as the wrapper, but their own
                // VisibleRangeEnabled is forced to false.
                _defaultLabelProperties.Visibility.Enabled = _source.AutoLabel;
                _defaultLabelProperties.Visibility.VisibleRangeEnabled = false;
                if (zoom)
                {
                    _defaultLabelProperties.Visibility.VisibleRange = new VisibleRange(
                        rangeStart,
                        startInclusive,
                        rangeEnd,
                        endInclusive,
                        unit
                        );
                }
                else
                {
                    _defaultLabelProperties.Visibility.VisibleRange = new VisibleRange(
                        rangeStart,
                        startInclusive,
                        rangeEnd,
                        endInclusive
                        );
                }
                // The handler is detached, so these three syncs are called explicitly to write
                // visibility and zoom back to the engine. With VisibleRangeEnabled false, an
                // engine value of LABEL_VISIBLE_USING_ZOOM with AutoLabel true is written back as
                // LABEL_VISIBLE. The zoom setting itself stays in the wrapper's
                // _visibleRangeEnabled.
                SyncLabelPropertiesEnabled();
                SyncLabelPropertiesVisibleRangeEnabled();
                SyncLabelPropertiesVisibleRange();
                _defaultLabelProperties.Caption = _source.DecompileCaptionExpression();
                _defaultLabelProperties.Layout.Offset = _source.LabelOffset;
                // The alignment is cast straight from the engine position enum.
                // SyncLabelPropertiesLayoutAlignment casts the other way, so the two enums are
                // relied on to share numeric values.
                _defaultLabelProperties.Layout.Alignment = (TeltaTro.Text.Alignment)_source.LabelPosition;
                // LABEL_ALONG_NONE turns relative orientation off. LABEL_ALONG_LINE maps to
                // Parallel, and any other value maps to FollowPath. In the opposite direction,
                // Parallel is written as LABEL_ALONG_LINE and everything else as
                // LABEL_ALONG_POINT.
                _defaultLabelProperties.Layout.UseRelativeOrientation = (_source.LabelAlong != eLabelAlong.LABEL_ALONG_NONE);
                _defaultLabelProperties.Layout.Angle = _source.Angle;
                _defaultLabelProperties.Layout.RelativeOrientation = (_source.LabelAlong == eLabelAlong.LABEL_ALONG_LINE ?
                    RelativeOrientation.Parallel : RelativeOrientation.FollowPath);
                // LINE_TYPE_NONE disables the callout line, LINE_TYPE_ARROW selects Arrow, and any
                // other line type selects Simple.
                _defaultLabelProperties.CalloutLine.Use = (_source.LabelLineType != eLineType.LINE_TYPE_NONE);
                _defaultLabelProperties.CalloutLine.Type = (_source.LabelLineType == eLineType.LINE_TYPE_ARROW ? CalloutLineType.Arrow : CalloutLineType.Simple);
                // The reference geometry is cleared because
                // SyncLabelPropertiesReferencePositionGeometry throws whenever a source exists and
                // this geometry is non-null.
                _defaultLabelProperties.ReferencePosition.Geometry = null;
                _defaultLabelProperties.Style = new TextStyle(
                    _source.LabelFont,
                    _source.LabelPen);
                _defaultLabelProperties.Visibility.AllowOverlap = _source.LabelAllowOverlap;
                _defaultLabelProperties.Visibility.AllowDuplicates = _source.LabelAllowDuplicates;
                // Read straight from LabelPartialObjects. Writing back also requires Recalculate
                // to be OutOfView.
                _defaultLabelProperties.Visibility.AllowOutOfView = _source.LabelPartialObjects;
                _defaultLabelProperties.Priority.Minor = _source.DecompileMinorPriorityExpression();
                _defaultLabelProperties.Priority.Major = _source.DecompileMajorPriorityExpression();
            }
            finally
            {
                _defaultLabelProperties.Changed += new LabelProperties.ChangedHandler(OnDefaultLabelPropertiesChanged);
            }
            // Modifiers and the table-close handler are set up only after all settings have been
            // loaded, as in the other Initialize.
            _modifiers.Initialize();
            _table.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosingEvent);
        }

        /// <summary>
        /// The engine source: null before insertion and again after Deinitialize.
        /// </summary>
        internal mLabelSource Internal
        {
            get
            {
                return _source;
            }
        }
		#endregion

        #region Modified LabelSource
        #region Modified LabelSource
        /// <summary>
        /// Like every Sync method here, this does nothing while _source is null. Values set before
        /// insertion stay in the wrapper until SyncWrapperAll pushes them.
        /// </summary>
        private void SyncLabelSourceMaximum()
        {
            if (_source != null)
                _source.LabelMax = _maximum; 
        }

        /// <summary>
        /// Priority expressions are compiled against the current session's internal app and the
        /// table's internal table, so a table must still be attached.
        /// </summary>
        private void SyncLabelPropertiesPriorityMinor()
        {
            if (_source != null)
                _source.CompileMinorPriorityExpression(
                    DefaultLabelProperties.Priority.Minor,
                    Engine.Session.InternalCurrent.GetInternalApp(),
                    _table.InternalTable);
        }

        private void SyncLabelPropertiesPriorityMajor()
        {
            if (_source != null)
                _source.CompileMajorPriorityExpression(
                    DefaultLabelProperties.Priority.Major,
                    Engine.Session.InternalCurrent.GetInternalApp(),
                    _table.InternalTable);
        }
        #endregion

        #region LabelSource
        #region Modified LabelSource
        /// <summary>
        /// Maps the default visibility onto one engine value: enabled with a range gives
        /// LABEL_VISIBLE_USING_ZOOM, enabled without a range gives LABEL_VISIBLE, and disabled
        /// gives LABEL_INVISIBLE.
        /// </summary>
        private void SyncLabelPropertiesEnabled()
        {

            if (_source != null)
            {
                if (DefaultLabelProperties.Visibility.Enabled)
                {
                    if (DefaultLabelProperties.Visibility.VisibleRangeEnabled)
                    {
                        _source.LabelVisibility = eLabelVisibility.LABEL_VISIBLE_USING_ZOOM;
                    }
                    else
                    {
                        _source.LabelVisibility = eLabelVisibility.LABEL_VISIBLE;
                    }
                }
                else
                {
                    _source.LabelVisibility = eLabelVisibility.LABEL_INVISIBLE;
                }
            }
        }

        /// <summary>
        /// Only touches the engine while default labels are enabled, so a disabled source keeps
        /// LABEL_INVISIBLE when the range flag changes.
        /// </summary>
        private void SyncLabelPropertiesVisibleRangeEnabled()
        {
            if (_source != null && DefaultLabelProperties.Visibility.Enabled)
            {
                if (DefaultLabelProperties.Visibility.VisibleRangeEnabled)
                {
                    _source.LabelVisibility = eLabelVisibility.LABEL_VISIBLE_USING_ZOOM;
                }
                else
                {
                    _source.LabelVisibility = eLabelVisibility.LABEL_VISIBLE;
                }
            }
        }

        /// <summary>
        /// The zoom flag passed to the engine is true only for a Zoom-type range; the final
        /// argument is always false.
        /// </summary>
        private void SyncLabelPropertiesVisibleRange()
        {
            if (_source != null)
                _source.SetLabelZoom(
                    DefaultLabelProperties.Visibility.VisibleRange.RangeStart,
                    DefaultLabelProperties.Visibility.VisibleRange.RangeEnd,
                    DefaultLabelProperties.Visibility.VisibleRange.Unit,
                    DefaultLabelProperties.Visibility.VisibleRange.Type == VisibleRangeType.Zoom,
                    DefaultLabelProperties.Visibility.VisibleRange.RangeStartInclusive,
                    DefaultLabelProperties.Visibility.VisibleRange.RangeEndInclusive,
                    false);
        }

        private void SyncLabelPropertiesVisibilityAllowOverlap()
        {
            if (_source != null)
                _source.LabelAllowOverlap = DefaultLabelProperties.Visibility.AllowOverlap;
        }

        private void SyncLabelPropertiesVisibilityAllowDuplicates()
        {
            if (_source != null)
                _source.LabelAllowDuplicates = DefaultLabelProperties.Visibility.AllowDuplicates;
        }

        /// <summary>
        /// Both conditions must hold. AllowOutOfView true with Recalculate set to anything other
        /// than OutOfView writes false.
        /// </summary>
        private void SyncLabelPropertiesVisibilityAllowOutOfView()
        {
            if (_source != null)
                _source.LabelPartialObjects =
                    DefaultLabelProperties.Visibility.AllowOutOfView && DefaultLabelProperties.ReferencePosition.Recalculate == RecalculateReferencePosition.OutOfView;
        }

        /// <summary>
        /// The font is always written. The callout pen is written only for a SimpleLineStyle; any
        /// other line style throws NotImplementedException with a localized message, after the font
        /// has already been written.
        /// </summary>
        private void SyncLabelPropertiesStyle()
        {
            if (_source != null)
            {
                _source.LabelFont = DefaultLabelProperties.Style.Font.GetInternal();
                if (DefaultLabelProperties.Style.CalloutLine is SimpleLineStyle)
                    _source.LabelPen = ((SimpleLineStyle)DefaultLabelProperties.Style.CalloutLine).GetInternal();
                else
                    throw new NotImplementedException(Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
            }
        }

        /// <summary>
        /// Throws whenever a source exists and a reference geometry is set; the geoset Initialize
        /// clears the geometry for this reason.
        /// </summary>
        private void SyncLabelPropertiesReferencePositionGeometry()
        {
            if (_source != null && DefaultLabelProperties.ReferencePosition.Geometry != null)
            {
                // Not supported, but can track this
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// This method and SyncLabelPropertiesCalloutLineType compute the same value, so either
        /// attribute flag gives the same result. When the callout is in use, Simple maps to
        /// LINE_TYPE_SIMPLE and anything else to LINE_TYPE_ARROW; when it is not in use, the line
        /// type is LINE_TYPE_NONE.
        /// </summary>
        private void SyncLabelPropertiesCalloutLineUse()
        {
            if (_source != null)
                _source.LabelLineType = (DefaultLabelProperties.CalloutLine.Use ? 
                    (DefaultLabelProperties.CalloutLine.Type == CalloutLineType.Simple ? eLineType.LINE_TYPE_SIMPLE : eLineType.LINE_TYPE_ARROW) :
                    eLineType.LINE_TYPE_NONE);
        }

        private void SyncLabelPropertiesCalloutLineType()
        {
            if (_source != null)
                _source.LabelLineType = (DefaultLabelProperties.CalloutLine.Use ? 
                    (DefaultLabelProperties.CalloutLine.Type == CalloutLineType.Simple ? eLineType.LINE_TYPE_SIMPLE : eLineType.LINE_TYPE_ARROW) :
                    eLineType.LINE_TYPE_NONE);
        }

        private void SyncLabelPropertiesLayoutOffset()
        {
            if (_source != null)
                _source.LabelOffset = DefaultLabelProperties.Layout.Offset;
        }

        /// <summary>
        /// Relies on TeltaTro.Text.Alignment and eLabelPosition sharing numeric values.
        /// </summary>
        private void SyncLabelPropertiesLayoutAlignment()
        {
            if (_source != null)
                _source.LabelPosition = (TeltaTro.GeoObjectWrapper.eLabelPosition)DefaultLabelProperties.Layout.Alignment;
        }

        /// <summary>
        /// Shares its mapping with SyncLabelPropertiesLayoutRelativeOrientation: orientation off
        /// gives LABEL_ALONG_NONE, Parallel gives LABEL_ALONG_LINE, and any other orientation gives
        /// LABEL_ALONG_POINT.
        /// </summary>
        private void SyncLabelPropertiesLayoutUseRelativeOrientation()
        {
            if (_source != null)
                _source.LabelAlong = (DefaultLabelProperties.Layout.UseRelativeOrientation ? 
                    (DefaultLabelProperties.Layout.RelativeOrientation == RelativeOrientation.Parallel ? eLabelAlong.LABEL_ALONG_LINE : eLabelAlong.LABEL_ALONG_POINT)
                    : eLabelAlong.LABEL_ALONG_NONE);
        }

        private void SyncLabelPropertiesLayoutAngle()
        {
            if (_source != null)
                _source.Angle = DefaultLabelProperties.Layout.Angle;
        }

        private void SyncLabelPropertiesLayoutRelativeOrientation()
        {
            if (_source != null)
                _source.LabelAlong = (DefaultLabelProperties.Layout.UseRelativeOrientation ? 
                    (DefaultLabelProperties.Layout.RelativeOrientation == RelativeOrientation.Parallel ? eLabelAlong.LABEL_ALONG_LINE : eLabelAlong.LABEL_ALONG_POINT)
                    : eLabelAlong.LABEL_ALONG_NONE);
        }

        /// <summary>
        /// Unlike the other Sync methods, this check and the spacing check below run even when
        /// _source is null. A justification other than Left throws as soon as it reaches the change
        /// handler, which is attached from the constructor onward.
        /// </summary>
        private void SyncLabelPropertiesLayoutMultiLineJustification()
        {
            if (_defaultLabelProperties.Layout.MultiLine.Justification != TeltaTro.Text.Justification.Left)
                throw new NotSupportedException();
        }

        /// <summary>
        /// Any spacing other than Single throws NotSupportedException, inserted or not.
        /// </summary>
        private void SyncLabelPropertiesLayoutMultiLineSpacing()
        {
            if (_defaultLabelProperties.Layout.MultiLine.Spacing != TeltaTro.Text.Spacing.Single)
                throw new NotSupportedException();
        }

        /// <summary>
        /// The caption text is compiled into an engine expression against the table, so an invalid
        /// caption fails here rather than when it is assigned.
        /// </summary>
        private void SyncLabelPropertiesCaption()
        {
            if (_source != null)
                _source.CompileCaptionExpression(DefaultLabelProperties.Caption, Engine.Session.InternalCurrent.GetInternalApp(), _table.InternalTable);
        }

        #endregion

        /// <summary>
        /// Each bit set in attributes runs its own sync, in the listed order, so a single
        /// notification may carry several bits. The LayoutRelativeOrientation bit resyncs
        /// LabelAlong and Angle together. Any non-zero set of flags raises Changed, even when the
        /// syncs did nothing because _source is null. If a sync throws, Changed is not raised.
        /// </summary>
        private void OnDefaultLabelPropertiesChanged(
            LabelProperties sender,
            LabelAttribute attributes)
        {
            if ((attributes & LabelAttribute.PriorityMinor) > 0)
                SyncLabelPropertiesPriorityMinor();
            if ((attributes & LabelAttribute.PriorityMajor) > 0)
                SyncLabelPropertiesPriorityMajor();
            if ((attributes & LabelAttribute.VisibilityEnabled) > 0)
                SyncLabelPropertiesEnabled();
            if ((attributes & LabelAttribute.VisibilityRangeEnabled) > 0)
                SyncLabelPropertiesVisibleRangeEnabled();
            if ((attributes & LabelAttribute.VisibilityRange) > 0)
                SyncLabelPropertiesVisibleRange();
            if ((attributes & LabelAttribute.VisibilityAllowOverlap) > 0)
                SyncLabelPropertiesVisibilityAllowOverlap();
            if ((attributes & LabelAttribute.VisibilityAllowDuplicates) > 0)
                SyncLabelPropertiesVisibilityAllowDuplicates();
            if ((attributes & LabelAttribute.VisibilityAllowOutOfView) > 0)
                SyncLabelPropertiesVisibilityAllowOutOfView();
            if ((attributes & LabelAttribute.Style) > 0)
                SyncLabelPropertiesStyle();
            if ((attributes & LabelAttribute.ReferencePositionGeometry) > 0)
                SyncLabelPropertiesReferencePositionGeometry();
            if ((attributes & LabelAttribute.CalloutLineUse) > 0)
                SyncLabelPropertiesCalloutLineUse();
            if ((attributes & LabelAttribute.CalloutLineType) > 0)
                SyncLabelPropertiesCalloutLineType();
            if ((attributes & LabelAttribute.LayoutOffset) > 0)
                SyncLabelPropertiesLayoutOffset();
            if ((attributes & LabelAttribute.LayoutAlignment) > 0)
                SyncLabelPropertiesLayoutAlignment();
            if ((attributes & LabelAttribute.LayoutRelativeOrientation) > 0)
            {
                SyncLabelPropertiesLayoutUseRelativeOrientation();
                SyncLabelPropertiesLayoutAngle();
                SyncLabelPropertiesLayoutRelativeOrientation();
            }
            if ((attributes & LabelAttribute.LayoutMultiLineJustification) > 0)
                SyncLabelPropertiesLayoutMultiLineJustification();
            if ((attributes & LabelAttribute.LayoutMultiLineSpacing) > 0)
                SyncLabelPropertiesLayoutMultiLineSpacing();
            if ((attributes & LabelAttribute.Caption) > 0)
                SyncLabelPropertiesCaption();
            if (attributes != 0)
                OnChanged();
        }

        /// <summary>
        /// Pushes every setting to a freshly created engine source. The enabled and range-enabled
        /// syncs both write LabelVisibility and agree on the result. The style, reference geometry
        /// and multi-line syncs can throw and would stop the sequence before the caption is
        /// compiled.
        /// </summary>
        private void SyncWrapperAll()
        {
            SyncLabelSourceMaximum();
            SyncLabelPropertiesPriorityMinor();
            SyncLabelPropertiesPriorityMajor();
            SyncLabelPropertiesEnabled();
            SyncLabelPropertiesVisibleRangeEnabled();
            SyncLabelPropertiesVisibleRange();
            SyncLabelPropertiesVisibilityAllowOverlap();
            SyncLabelPropertiesVisibilityAllowDuplicates();
            SyncLabelPropertiesVisibilityAllowOutOfView();
            SyncLabelPropertiesStyle();
            SyncLabelPropertiesReferencePositionGeometry();
            SyncLabelPropertiesCalloutLineUse();
            SyncLabelPropertiesCalloutLineType();
            SyncLabelPropertiesLayoutOffset();
            SyncLabelPropertiesLayoutAlignment();
            SyncLabelPropertiesLayoutUseRelativeOrientation();
            SyncLabelPropertiesLayoutAngle();
            SyncLabelPropertiesLayoutRelativeOrientation();
            SyncLabelPropertiesLayoutMultiLineJustification();
            SyncLabelPropertiesLayoutMultiLineSpacing();
            SyncLabelPropertiesCaption();
        }
        #endregion
        #endregion

        #region Public properties
        #region Documentation Tag
		/// <summary>
		///		Name of this object.
		/// </summary>
		#endregion	
		public string Name
		{
			get
			{
				return _name;
			}
			// No validation or change notification; the name is only stored.
			set
			{
				_name = value;
			}
		}

		#region Documentation Tag
		/// <summary>
		///		Client unique alias of this object.
		/// </summary>
		#endregion	
		public string Alias
        {
            get
            {
                return _alias;
            }
            // The alias can only change before the source is inserted into a layer.
            // LabelSourceDeserializer looks sources up in a layer's Sources by this alias, and
            // sets it on new sources before appending them.
            set
            {
                if (_parent != null)
                    throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("LabelSource.CantSetAlias"));

                _alias = value;
            }
        }

        #region Documentation Tag
		/// <summary>
		///		Related table for this object.
		/// </summary>
		#endregion	
		public Table Table
        {
            get
            {
                return _table;
            }
        }

        #region Documentation Tag
		/// <summary>
		///		Related parent object of this instance.
		/// </summary>
		///	<remarks>
		///	This property will be null if this instance has not been inserted in a parent object yet
		///	through the <see cref="LabelSources.Append(LabelSource)">Append</see>
		///	or <see cref="LabelSources.Insert(int,LabelSource)">Insert</see> methods
		///	of <see cref="LabelSources"/>.
		///	</remarks>
		#endregion	
		public LabelLayer Parent
        {
            get
            {
                return _parent;
            }
        }

        #region Documentation Tag
		/// <summary>
		///		Indicates whether this <see cref="LabelSource"/> is used when generating a <see cref="LabelNode"/>.
		/// </summary>
		#endregion	
		public bool Enabled
        {
            get
            {
                return _enabled;
            }
            // Only changes the wrapper's flag and raises Changed if the value differs; nothing is
            // written to the engine source here.
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    OnChanged();
                }
            }
        }

        #region Documentation Tag
		/// <summary>
		///		Indicates whether this <see cref="LabelSource"/> controls the visibility 
        ///		of labels from its related ranged using the visible range defined by <see cref="VisibleRange"/>.
		/// </summary>
		#endregion	
		public bool VisibleRangeEnabled
        {
            get
            {
                return _visibleRangeEnabled;
            }
            // Same pattern as Enabled: wrapper-only, and Changed is raised only on an actual
            // change.
            set
            {
                if (_visibleRangeEnabled != value)
                {
                    _visibleRangeEnabled = value;
                    OnChanged();
                }
            }
        }

        #region Documentation Tag
		/// <summary>
		///		The visible range defines the range over which the labels related to this label source will be visible for a map.
		/// </summary>
		///	<remarks>
		///	Changing the value of this property will call the <see cref="OnChanged"/> method.
		///	</remarks>
		#endregion	
		public VisibleRange VisibleRange
        {
            get
            {
                return _visibleRange;
            }
            // Compared with != before storing; this range is consulted by Visible but is not
            // pushed to the engine by this setter.
            set
            {
                if (_visibleRange != value)
                {
                    _visibleRange = value;
                    OnChanged();
                }
            }
        }

        #region Documentation Tag
		/// <summary>
		///		Allows you to determine whether the labels associated with this label source are visible at the current zoom level.
		/// </summary>
		#endregion	
		public bool Visible
        {
            // True only when the source is enabled, inserted into a layer and that layer is
            // visible. When the range is enabled, the parent map must also lie within
            // _visibleRange.
            get
            {
                if (Enabled && Parent != null && Parent.IsVisible)
                {
                    if (VisibleRangeEnabled)
                        return _visibleRange.Within(Parent.Map);
                    return true;
                }
                return false;
            }
        }
		#endregion
		 
		#region Labeling options
		#region Documentation Tag
		/// <summary>
        ///		Maximum number of rows to display for the table related to this label source when drawing labels.
		/// </summary>
		/// <remarks>
		///     If equal to <see cref="int.MaxValue"/>, all rows are drawn.
		///     <para>
		///		Changing the value of this property will call the <see cref="OnChanged"/> method.
		///     </para>
		/// </remarks>
		#endregion	
		public int Maximum
        {
            get
            {
                return _maximum;
            }
            // Unlike Enabled and VisibleRange, this value is pushed to the engine at once (when a
            // source exists) before Changed is raised.
            set
            {
                if (_maximum != value)
                {
                    _maximum = value;
                    SyncLabelSourceMaximum();
                    OnChanged();
                }
            }
        }

        #region Documentation Tag
		/// <summary>
		///		Default label properties for objects of this label source.
		/// </summary>
		#endregion	
		public LabelProperties DefaultLabelProperties
        {
            get
            {
                return _defaultLabelProperties;
            }
        }

        #region Documentation Tag
        /// <summary>
        ///		<see cref="LabelModifier"/> collection.
        /// </summary>
        #endregion
        public LabelModifiers Modifiers
        {
            get
            {
                return _modifiers;
            }
        }

        #region Documentation Tag
        /// <summary>
        ///		<see cref="Labels"/> collection.
        /// </summary>
        #endregion
        public Labels Labels
        {
            get
            {
                return _labels;
            }
        }
        #endregion
        
		#region Custom properties
		#region Documentation Tag
        /// <summary>
        ///		Property implementation for <see cref="ICustomProperties"/> interface.
        /// </summary>
        #endregion
        public CustomProperties CustomProperties
        {
            get
            {
                // Created on first read, so the getter never returns null, and serialization
                // always stores an instance.
                if (_customProperties == null)
                    _customProperties = new CustomProperties();

                return _customProperties;
            }
            set
            {
                // Null is rejected, which keeps the getter's non-null guarantee.
                if (value == null)
                    throw new ArgumentNullException("CustomProperties");

                _customProperties = value;
            }
        }
        #endregion

        #region Change events
        /// <summary>
        /// A new EventArgs is built for each raise; nothing is raised when no handler is attached.
        /// </summary>
        internal void OnChanged()
        {
            if (_changedEvent != null)
            {
                EventArgs e = new EventArgs();
                _changedEvent(this, e);
            }
        }

        /// <summary>
        /// Backing delegate for the public Changed event, whose add and remove accessors simply
        /// forward to it.
        /// </summary>
        private event EventHandler _changedEvent;

        #region Documentation Tag
		/// <summary>
		///		Event that is raised when the style is changed.
		/// </summary>
		#endregion
        public event EventHandler Changed
        {
            add
            {
                _changedEvent += value;
            }
            remove
            {
                _changedEvent -= value;
            }
        }
        #endregion

		#region Statics
		#region Documentation Tag
		/// <summary>
		///		Lower bound of label offset.
		/// </summary>
		#endregion
		public static int OffsetMinValue
		{
			get
			{
				// This bound and OffsetMaxValue come from mLabelSource's static limits.
				return mLabelSource.OffsetMin;
			}
		}

		#region Documentation Tag
		/// <summary>
		///		Upper bound of label offset.
		/// </summary>
		#endregion
		public static int OffsetMaxValue
		{
			get
			{
				return mLabelSource.OffsetMax;
			}
		}
		#endregion
		 
		#region Private properties
		private LabelLayer _parent;
		internal Table _table;
		private mLabelSource _source;
		private bool _enabled = true;
		private bool _visibleRangeEnabled;
		/// <summary>
		/// Default range runs from 0 to 100000 miles and applies only once VisibleRangeEnabled is
		/// set.
		/// </summary>
		private VisibleRange _visibleRange = new VisibleRange(0, 100000, DistanceUnit.Mile);
		/// <summary>
		/// int.MaxValue means no row limit.
		/// </summary>
		private int _maximum = int.MaxValue;
		private LabelProperties _defaultLabelProperties = new LabelProperties();
		private CustomProperties _customProperties;
		private string _name;
		private string _alias;
		private LabelModifiers _modifiers;
		private Labels _labels;
		/// <summary>
		/// Key prefix for the default label properties within SerializationInfo; GetSerialData and
		/// SetSerialData must use the same prefix for a round trip to work.
		/// </summary>
		private const string labelPropertyPrefix = "dp";
		#endregion
		 
		#region Serialization
		#region Documentation Tag
		/// <summary>
		///		Provides serialization support for objects of this type.
		/// </summary>
		#endregion
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// With a parent, the map alias and layer alias are stored so the deserializer can find
			// the same layer again. Without one, empty strings are stored and HasParent is false.
			if (_parent != null)
			{
				// If there is a parent, we store the relationship
				info.AddValue("HasParent", true);
				info.AddValue("Map", _parent.Map.Alias);
				info.AddValue("Layer", _parent.Alias);
			}
			else
			{
				// Otherwise we mark this as a floating style
				info.AddValue("HasParent", false);
				info.AddValue("Map", "");
				info.AddValue("Layer", "");
			}
			// These parts are independent of the underlying LabelSource

			info.AddValue("_table", _table.Alias);

			info.AddValue("_enabled", _enabled);
			info.AddValue("_visibleRangeEnabled", _visibleRangeEnabled);
			info.AddValue("_visibleRange", _visibleRange);
			info.AddValue("_maximum", _maximum);
			// Reads through the property, so a CustomProperties instance is created and stored
			// even if none existed.
			info.AddValue("CustomProperties", CustomProperties);

			info.AddValue("_name", _name);
			info.AddValue("_alias", _alias);

			_defaultLabelProperties.GetSerialData(info, context, labelPropertyPrefix);

			// Don't bother serializing if there are no labelmodifiers
			info.AddValue("ModifierCount", _modifiers.Count);

			// Modifiers are written one after another into a single MemoryStream with
			// BinaryFormatter. The stored count tells the reader how many objects to pull back out
			// of the stream.
			if (_modifiers.Count > 0)
			{
				MemoryStream memoryStream = new MemoryStream();
				BinaryFormatter formatter = new BinaryFormatter();
				for (int i = 0; i < _modifiers.Count; i++)
					formatter.Serialize(memoryStream, _modifiers[i]);
				info.AddValue("Modifiers", memoryStream);
				memoryStream = null;
				formatter = null;
			}

			// Redirects deserialization to LabelSourceDeserializer, whose constructor resolves or
			// creates the real LabelSource.
			info.SetType(typeof(LabelSourceDeserializer));
		}

		// this method should only be used by LabelSourceDeserializer
		internal void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// _alias and the table are not read here; the deserializer resolves them before
			// calling this method.
			_enabled = info.GetBoolean("_enabled");
			_visibleRangeEnabled  = info.GetBoolean("_visibleRangeEnabled");
			_visibleRange = (VisibleRange)info.GetValue("_visibleRange", typeof(VisibleRange));
			_maximum = info.GetInt32("_maximum");
			_customProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
			_name = info.GetString("_name");

			_defaultLabelProperties.SetSerialData(info, context, labelPropertyPrefix);

			// The stream is rewound to the start before reading, and exactly modifierCount objects
			// are read back in their stored order.
			int modifierCount = info.GetInt32("ModifierCount");
			LabelModifier[] labelModifiers = new LabelModifier[modifierCount];
			if (modifierCount > 0)
			{
				BinaryFormatter formatter = new BinaryFormatter();
				MemoryStream memoryStream = (MemoryStream) info.GetValue("Modifiers", typeof(MemoryStream));
				memoryStream.Position = 0;
				for (int i = 0; i < modifierCount; i++)
				{
					LabelModifier labelModifier = (LabelModifier)formatter.Deserialize(memoryStream);
					labelModifiers[i] = labelModifier;
				}
				memoryStream = null;
				formatter = null;
			}

			// Synchronize on the LabelSource
			// Remove LabelModifiers not found
			for (int i = _modifiers.Count - 1; i >= 0; i--)
			{
				// The loop runs backwards so that removing an entry does not shift entries not yet
				// visited. Each current modifier stays only if some deserialized modifier equals
				// it by ==.
				LabelModifier labelModifier = _modifiers[i];
				bool keep = false;
				// !!!! Linear
				foreach (LabelModifier o in labelModifiers)
				{
					if (labelModifier == o)
					{
						keep = true;
						break;
					}
				}
				if (!keep)
					_modifiers.Remove(labelModifier);
			}

			for (int i = 0; i < modifierCount; i++)
			{
				// O(size) operation
				int index = _modifiers.IndexOf(labelModifiers[i]);
				// Moves each deserialized modifier to its stored position. For example, with
				// current [B, A] and stored [A, B]: at i=0, IndexOf(A) is 1, so Move(1, 0) gives
				// [A, B]; at i=1, IndexOf(B) is 1 and nothing moves.
				if (index != i)
					_modifiers.Move(index, i);
			}

			labelModifiers = null;
		}
		#endregion
		 
		#region Overridden methods
			#region Documentation Tag
		/// <summary>
		///		Provides a text form for this LabelSource object.
		/// </summary>
		#endregion
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}

	#region Documentation Tag
	/// <summary>
	///		Helper class for serialization.
	/// </summary>
	#endregion
	[Serializable]
	internal sealed class LabelSourceDeserializer : IObjectReference, ISerializable
	{
		// Actual LabelSource deserialized
		LabelSource _source;
		
		// Private because it is only called by means outside of label source
		private LabelSourceDeserializer(SerializationInfo info, StreamingContext context)
		{
			// Assume that we have a parent by default
			bool hasParent = info.GetBoolean("HasParent");
			// The alias, map and layer strings were written by LabelSource.GetObjectData; for a
			// source without a parent, map and layer are empty.
			string alias = info.GetString("_alias");
			string map = info.GetString("Map");
			string layer = info.GetString("Layer");

			// Playing safe for now with null values
			LabelLayer layerObj = null;
			Map mapObj = null;

			// If we had a parent, we must be able to find it
			// Or we throw
			string tableName = info.GetString("_table");
			// The table is resolved by alias through the session catalog before the parent is
			// checked; a missing table throws a SerializationException whatever HasParent says.
			Table table = Engine.Session.Current.Catalog.GetTable(tableName);
			if (table == null)
				throw new SerializationException(
					Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound",
					alias, tableName));

			if (hasParent)
			{
				// The map is found by alias, and the layer by alias within it, which must be a
				// LabelLayer; either one missing throws. The source is then looked up in the
				// layer's Sources by its serialized alias.
				mapObj = Engine.Session.Current.MapFactory[map];
				if (mapObj == null)
					throw new SerializationException(
						Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound",
						alias, map));

				layerObj = mapObj.Layers[layer] as LabelLayer;
                if (layerObj == null)
                    throw new SerializationException(
						Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierLayerNotFound",
						alias, layer));

                _source = layerObj.Sources[alias];
            }

			// When no existing source was found, a new one is built from the table and its alias
			// is set before it is appended, since the Alias setter throws once a parent exists. An
			// existing source instead just has its table reference replaced. In both cases
			// SetObjectData then overwrites the serialized fields.
			if (_source == null)
			{
				_source = new LabelSource(table);

				// These will cause a lot of property setter calls, but it doesn't really matter
				// The slow part is likely the property getter calls that ocurr in
				// OnChanged method

				_source.Alias = alias;

				// Add the new object
				if (hasParent)
					layerObj.Sources.Append(_source);
			}
			else
				_source._table = table;
			// Populate all the fields
			_source.SetObjectData(info, context);
		}

		#region IObjectReference Members

        // Returns the actual object from this special marker class
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// Deserialized references to this helper resolve to the LabelSource it found or
			// created.
			return _source;
		}

		#endregion
		#region ISerializable Members
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Not used
		}
		#endregion
	}
}
