using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Defines a <see cref="MapLayer"/> object containing a set of geographic features from a TeltaTro <see cref="TeltaTro.Data.Table"/>.
	/// </summary>
	[Serializable]
	public class FeatureLayer : MapLayer, ISerializable
	{
		private TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer _vlayer = null;
		private TeltaTro.Data.Table _table = null;
		private TeltaTro.Geometry.DisplayTransform _displayTransform = null;
		private TeltaTro.Geometry.CoordSys _coordSys = null;
		private FeatureStyleModifiers _modifiers = null;
		private LayerType _layerType;

		/// <summary>
		/// Create a new instance of a FeatureLayer, defined to contain the features
		/// defined by <i>table</i>
		/// </summary>
		/// <param name="table">
		/// The specified TeltaTro.Data.Table to use to create the new FeatureLayer.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// <i>table</i> is not a mappable table.
		/// </exception>
		public FeatureLayer(TeltaTro.Data.Table table)
			: this(table, null, null)
		{}

		/// <summary>
		/// Create a new instance of a FeatureLayer, defined to contain the features
		/// defined by <i>table</i>, and sets the <b>Alias</b> property of the FeatureLayer to
		/// be <i>alias</i>
		/// </summary>
		/// <param name="table">
		/// The specified TeltaTro.Data.Table to use to create the new FeatureLayer.
		/// </param>
		/// <param name="alias">
		/// The (case-insensitive) alias name by which the new FeatureLayer will be referred.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// <i>table</i> is not a mappable table.
		/// </exception>
		public FeatureLayer(TeltaTro.Data.Table table, string alias)
			: this(table, null, alias)
		{}

		/// <summary>
		/// Create a new instance of a FeatureLayer, defined to contain the features
		/// defined by <i>table</i>, and sets the <b>Name</b> property of the FeatureLayer to
		/// be <i>name</i>
		/// </summary>
		/// <param name="table">
		/// The specified TeltaTro.Data.Table to use to create the new FeatureLayer.
		/// </param>
		/// <param name="alias">
		/// The (case-insensitive) alias name by which the new FeatureLayer will be referred.
		/// </param>
		/// <param name="name">
		/// A meaningful name for the layer.
		/// </param>
		/// <exception cref="System.ArgumentException">
		/// <i>table</i> is not a mappable table.
		/// </exception>
		public FeatureLayer(TeltaTro.Data.Table table, string name, string alias)
			: base(name, alias)
		{
			// A non-mappable table is rejected before any field is set, so no half-built layer
			// exists; with partial workspace loading the error is a FeatureException carrying the
			// table, otherwise an ArgumentException.
			if(!table.IsMappable)
			{
				if (TeltaTro.Engine.Session.Current.PartialWSLoadingEnabled)
					throw new TeltaTro.Data.FeatureException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.FeatureLayer.NotMappable"),
					table, null);
				else
				throw new System.ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.FeatureLayer.NotMappable"), "table");
			}
			_table = table;
			// Modifiers are created for every layer so Modifiers and the serializer never see
			// null.
			_modifiers = new FeatureStyleModifiers(this);

			// Layer type follows the table type; a table type not listed here leaves _layerType at
			// its default value.
			if(_table.TableInfo.TableType == TeltaTro.Data.TableType.Raster)
				_layerType = LayerType.Raster;
			else if (_table.TableInfo.TableType == TeltaTro.Data.TableType.Wms)
			{
				_layerType = LayerType.Wms;
				// Only WMS layers listen for SRS changes, so the cached CoordSys can be dropped
				// and rebuilt with the new SRS.
				TeltaTro.Wms.WmsClient client = (_table.TableInfo as TeltaTro.Data.TableInfoWms).WmsClient;
				if(client != null)
				{
					client.ClientSrsChanged += new TeltaTro.Wms.WmsClient.ClientSrsChangedHandler(OnSrsChanged);
				}
			}
			else if (_table.TableInfo.TableType == TeltaTro.Data.TableType.Grid)
				_layerType = LayerType.Grid;
			else if (_table.TableInfo.TableType == TeltaTro.Data.TableType.Seamless)
				_layerType = LayerType.Seamless;
			else if (_table.TableInfo.TableType == TeltaTro.Data.TableType.TileServer)
				_layerType = LayerType.TileServer;
            else if (_table.TableInfo.TableType == TeltaTro.Data.TableType.Drilldown)
                _layerType = LayerType.Drilldown;

		}

		/// <summary>
		/// When the table closes, the layer removes itself from its parent and drops the table;
		/// later calls to CoordSys or Bounds then throw instead of touching a closed table.
		/// </summary>
		void OnTableIsClosingEvent(object sender, TeltaTro.Data.TableIsClosingEventArgs e)
		{
			// _parent is not checked for null here, so this handler relies on Initialize having
			// run with a parent.
			_parent.Remove(this);
			_table = null;

		}

		void OnSrsChanged(TeltaTro.Wms.WmsClient wmsClient, string srs)
		{
			// Clearing the cache makes the next CoordSys read build a new one from the table's
			// current system.
			_coordSys = null;
		}

		/// <summary>
		/// initialize from a geoset
		/// </summary>
		/// <param name="mGeoset">geoset</param>
		/// <param name="mGeosetLayer">layer</param>
		/// <param name="unitMap">distance units</param>
		internal void InitializeFromGeoset(TeltaTro.GeosetWrapper.mGeoset mGeoset,
			TeltaTro.GeosetWrapper.mGeosetLayer mGeosetLayer, TeltaTro.Geometry.DistanceUnit unitMap)
		{
			// convert distances
			mGeosetLayer.ConvertDistances(mGeoset, unitMap);

			// title
			string strDesc = mGeosetLayer.GetDescription();
			// A missing or empty description keeps the existing name.
			if(strDesc != null && strDesc.Length>0) base.Name = strDesc;

			// style overrides
			_vlayer.InitializeFromGeoset(mGeosetLayer);
			TeltaTro.StylesWrapper.mToolSettings toolSettings = null;
			if(mGeosetLayer.GetOverrideStyle(ref toolSettings))
			{
				TeltaTro.Styles.CompositeStyle compStyle = new TeltaTro.Styles.CompositeStyle(toolSettings);
				// The geoset override style replaces every style attribute, not only the ones set
				// in the tool settings.
				compStyle.SetApplyAll();
				FeatureOverrideStyleModifier mod = new FeatureOverrideStyleModifier(
					TeltaTro.Engine.Session.Current.Resources.GetString("FeatureStyleModifier.GeosetName"),
					null, compStyle);
				// Appended last, so it applies after any modifiers already present.
				_modifiers.Append(mod);
			}

			// Geoset edit and select flags are stored as custom properties that the map tools read
			// through LayerHelper.
			LayerHelper.SetEditable(this, mGeosetLayer.IsEditable());
			LayerHelper.SetSelectable(this, mGeosetLayer.IsSelectable());
		}

		internal override void Initialize(Map map, LayersBase parent)
		{
			// The handler is taken off the old parent before base.Initialize changes Parent, and
			// added to the new one after, so a layer moved between collections is never subscribed
			// twice.
			if(Parent != null) { Parent.Removed -= new TeltaTro.Engine.CollectionEventHandler(RaiseRemovedEvent); }
			base.Initialize(map, parent);
			if(Parent != null) { Parent.Removed += new TeltaTro.Engine.CollectionEventHandler(RaiseRemovedEvent); }
			// Each Initialize builds a new view layer bound to this map's view document; settings
			// held only by the previous view layer are not carried over.
			_mVL = _vlayer = new TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer(
				TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(), this, map.ViewDoc, 
				this.Table.InternalTable, null);
			// Opacity applies only to vector-type layers; for raster, WMS, grid and tile server
			// layers the Opacity property would throw.
			if(Type != LayerType.Raster && Type != LayerType.Wms && Type != LayerType.Grid && Type != LayerType.TileServer)
				_vlayer.Alpha = (byte)Math.Round(Opacity*255);
			// Paired with the unsubscribe in ReleaseResources.
			Table.TableIsClosingEvent += new TeltaTro.Data.TableIsClosingEventHandler(OnTableIsClosingEvent);
		}

		internal TeltaTro.GeoObjectDocWrapper.mGeoObjectVLayer GeoObjectViewLayer
		{
			get
			{
				return _vlayer;
			}
		}

		/// <summary>
		/// The parent raises Removed for any child, so the item is compared to filter out other
		/// layers.
		/// </summary>
		private void RaiseRemovedEvent(object sender, TeltaTro.Engine.CollectionEventArgs e)
		{
			if (this ==  e.Item ) OnRemoved();
		}

		/// <summary>
		/// fired when layer is removed from map
		/// </summary>
		internal event System.EventHandler Removed
		{
			add
			{
				_removedEvent += value;
			}
			remove
			{
				_removedEvent -= value;
			}
		}
		private void OnRemoved()
		{
			if (_removedEvent != null)
				_removedEvent(this, new System.EventArgs());
		}
		private event System.EventHandler _removedEvent;

		/// <summary>
		/// Release any VL resources.
		/// </summary>
		internal override void ReleaseResources()
		{
			// Handlers are detached in the reverse of how they were attached so the released layer
			// is no longer kept alive by the table, WMS client or parent.
			if(Parent != null) { Parent.Removed -= new TeltaTro.Engine.CollectionEventHandler(RaiseRemovedEvent); }
			if(_table != null)
			{
				if(TeltaTro.Data.TableType.Wms == _table.TableInfo.TableType)
				{
					TeltaTro.Wms.WmsClient client = (_table.TableInfo as TeltaTro.Data.TableInfoWms).WmsClient;
					if(client != null)
					{
						client.ClientSrsChanged -= new TeltaTro.Wms.WmsClient.ClientSrsChangedHandler(OnSrsChanged);
					}

				}
				_table.TableIsClosingEvent -= new TeltaTro.Data.TableIsClosingEventHandler(OnTableIsClosingEvent);
	
			}
			if (_modifiers != null)
				_modifiers.Clear();
			// Removed fires here as well, so listeners see a release even when the layer was not
			// taken out through the parent collection.
			OnRemoved();
			// After this, the Show* properties throw NotAddedYet until the layer is initialized
			// again.
			_vlayer = null;
			base.ReleaseResources();

		}

		/// <summary>
		/// Internal property that returns the TeltaTro.CoordSysWrapper.mCoordSys object
		/// that defines this layer's coordinate system.
		/// </summary>
		internal TeltaTro.CoordSysWrapper.mCoordSys InternalCoordSys
		{
			get
			{
				return _table.InternalTable.GetCSys();
			}
		}

		/// <summary>
		/// The type of this MapLayer, determined by the type of its table.
		/// </summary>
		public override LayerType Type { get { return _layerType; } }

		/// <summary>
		/// Gets the TeltaTro.Data.Table object from which the vector layer is defined.
		/// </summary>
		public TeltaTro.Data.Table Table
		{
			get { return _table; }
		}

		/// <summary>
		/// The set of feature style modifiers being applied to this layer.
		/// </summary>
		public FeatureStyleModifiers Modifiers{get {return _modifiers;}}

		/// <summary>
		/// Gets or Sets the opacity of the layer, as a number from 0 to 1.
		/// An opacity of 1 means that the layer will be completely opaque - a 
		/// layer with an opacity of 0 is invisible.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// This property is invalid for raster, WMS, grid and tile server layers.
		/// </exception>
		public double Opacity
		{
			get 
			{
				if (Type == LayerType.Raster || Type == LayerType.Wms ||
					Type == LayerType.Grid || Type == LayerType.TileServer)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.OpacityNotApplicable"));
				// Alpha 0..255 is mapped to 0..1 and rounded to three places; for example Alpha
				// 128 gives 0.502.
				return Math.Round((double)this.Alpha/(double)255,3);
			}
			set 
			{
				if (Type == LayerType.Raster || Type == LayerType.Wms ||
					Type == LayerType.Grid || Type == LayerType.TileServer)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.OpacityNotApplicable"));
				// Values are not clamped: 0.5 gives Alpha 128 (127.5 rounds to even), but a value
				// outside 0..1 gives a product outside the byte range.
				this.Alpha=(byte)Math.Round(value*255);
			}
		}

		/// <summary>
		/// Gets or Sets whether the layer will display centroids for regions, or an
		/// indication of direction for line and text, and an 'x' to indicate the end of
		/// filled polygons.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// This layer has not been added to layer collection yet.
		/// </exception>
		public bool ShowCentroids
		{
			get
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				return _vlayer.ShowCentroids();
			}
			set
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				// OnChanged fires only on a real change, so setting the same value causes no
				// redraw.
				if(_vlayer.ShowCentroids() != value)
				{
					_vlayer.ShowCentroids(value);
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or Sets whether the layer will display arrows to indicate direction for lines, 
		/// polylines and text, and an 'x' to indicate the end of arcs and region boundaries.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// This layer has not been added to layer collection yet.
		/// </exception>
		public bool ShowLineDirection
		{
			get
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				return _vlayer.ShowLineDirection();
			}
			set
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				if(_vlayer.ShowLineDirection() != value)
				{
					_vlayer.ShowLineDirection(value);
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the indication of whether or not the graphical objects in
		/// the layer should display it's 'nodes'.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// This layer has not been added to layer collection yet.
		/// </exception>
		public bool ShowNodes
		{
			get
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				return _vlayer.ShowNodes();
			}
			set
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				if(_vlayer.ShowNodes() != value)
				{
					_vlayer.ShowNodes(value);
					OnChanged();
				}
			}
		}

		/// <summary>
		/// A DisplayTransform object defining the relationship between this FeatureLayer 
		/// and its owning Map.
		/// </summary>
		public TeltaTro.Geometry.DisplayTransform DisplayTransform
		{
			get
			{
				// Built lazily and cached; it stays null until the layer has both a table and a
				// map.
				if(this._displayTransform == null && _table != null && _map != null)
				{
					_displayTransform = new TeltaTro.Geometry.DisplayTransform(this._map.ViewDoc, this);
				}
				return _displayTransform;
			}
		}

		/// <summary>
		/// Gets the coordinate system used to display the objects within this layer.
		/// </summary>
		public TeltaTro.Geometry.CoordSys CoordSys
		{
			get
			{
				// Cached after the first read; cleared only by an SRS change on a WMS client.
				if(_coordSys == null)
				{
					if(_table != null)
					{
						_coordSys = new TeltaTro.Geometry.CoordSys(this.InternalCoordSys);
					}
					else throw new System.InvalidOperationException(
							 TeltaTro.Engine.Session.Current.Resources.GetString(
							 "TeltaTro.Mapping.Layer.NoTable"));
				}
				return _coordSys;
			}

		}

		/// <summary>
		/// Gets the bounding rectangle (in the layer's coordinate system) which 
		/// describes the extents of the vector layer.
		/// </summary>
		public TeltaTro.Geometry.DRect Bounds
		{
			get
			{
				if( _table == null)
				{
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NoTable"));
				}
				TeltaTro.CoordSysWrapper.mCoordSys  mCSys  = this.InternalCoordSys;
				TeltaTro.DataAccessWrapper.mMITable mTable = this.Table.InternalTable;
				TeltaTro.Geometry.LRect layerBounds =  new TeltaTro.Geometry.LRect();

				// A table with no bounding rectangle gives an empty 0,0,0,0 rectangle instead of
				// an exception.
				if(!mTable.GetMBR(ref layerBounds, TeltaTro.DataAccessWrapper.eMBRType.Extremes))
					return new TeltaTro.Geometry.DRect(0,0,0,0);

				TeltaTro.Geometry.DRect displayBounds =  new TeltaTro.Geometry.DRect();
				// The table's internal rectangle is converted into the layer's user coordinates.
				mCSys.SysToUserRect(ref layerBounds, ref displayBounds);

				return displayBounds;
			}
		}

		/// <summary>
		/// Gets the bounding rectangle which 
		/// descripbes an ideal view in the vector layer.
		/// </summary>
		public TeltaTro.Geometry.DRect DefaultBounds
		{
			get
			{
				if( _table == null)
				{
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NoTable"));
				}

				TeltaTro.Geometry.DRect defBounds;
				// Only the first geometry column is used; a table without one falls back to the
				// full Bounds.
				foreach (TeltaTro.Data.Column col in _table.TableInfo.Columns)
				{
					if (col is TeltaTro.Data.GeometryColumn)
					{
						defBounds = (col as TeltaTro.Data.GeometryColumn).DefaultView;
						// A zero width or height counts as unset, so the alternate view and then
						// the column bounds are tried in turn; the last choice is returned even if
						// it is also degenerate.
						if (defBounds.Width() == 0 || defBounds.Height() == 0 )
							defBounds = (col as TeltaTro.Data.GeometryColumn).AlternateView;

						if (defBounds.Width() == 0 || defBounds.Height() == 0 )
							defBounds = (col as TeltaTro.Data.GeometryColumn).Bounds;

						return defBounds;
					}
				}
				return Bounds;
			}
		}
		/// <summary>
		/// Whether the layer contains interleaved objects when viewed in a map window.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// This layer has not been added to layer collection yet.
		/// </exception>
		public bool HasInterleavedObjs
		{
			get
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				return _vlayer.HasInterleavedObjs();
			}
		}

		/// <summary>
		/// Gets the default infotip expression for this layer.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// This layer has not been added to layer collection yet.
		/// </exception>
		public string InfoTipExpression
		{
			get
			{
				if(_vlayer == null)
					throw new System.InvalidOperationException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
						"TeltaTro.Mapping.Layer.NotAddedYet"));
				return _vlayer.GetInfoTipExpression();
			}
		}

		internal bool ValidInfoTipExpression(string expression)
		{
			bool valid = false;
			// Without a view layer every expression is reported invalid.
			if(_vlayer != null)
				valid = _vlayer.ValidExpression(TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(),
				expression);
			return valid;
		}

		/// <summary>
		/// Implements System.Runtime.Serialization.ISerializable.GetObjectData
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// standard members
			base.GetObjectData(info, context);

			// layer-specific members
			info.AddValue("_table", _table.Alias);
			// These reads throw NotAddedYet, so only a layer that has been added to a map can be
			// serialized.
			info.AddValue("ShowCentroids", this.ShowCentroids);
			info.AddValue("ShowLineDirection", this.ShowLineDirection);
			info.AddValue("ShowNodes", this.ShowNodes);
			info.AddValue("InfoTipExpression", this.InfoTipExpression);
			// Opacity is written only for layer types that allow it, matching the same check in
			// SetObjectData.
			if(Type != LayerType.Raster && Type != LayerType.Wms &&
				Type != LayerType.Grid && Type != LayerType.TileServer)
				info.AddValue("Opacity", this.Opacity);

			// modifiers are written to a memory stream first, and then stored as a
			// single value
			BinaryFormatter binFormatter = new BinaryFormatter();
			MemoryStream memStream = null;
			memStream = new MemoryStream();
			// Modifiers are kept as one nested stream so that reading them does not depend on the
			// outer object graph.
			binFormatter.Serialize(memStream, this.Modifiers);
			info.AddValue("Modifiers", memStream);
			memStream = null;

			// setup for deserialization
			info.SetType(typeof(FeatureLayerDeserializer));
		}

		/// <summary>
		/// Implements System.Runtime.Serialization.ISerializable.SetObjectData
		/// </summary>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// base members
			base.SetObjectData(info, context);

			// layer-specific members - assumed to have already been created and added to the Map
			BinaryFormatter binFormatter = new BinaryFormatter();
			// The stream is rewound because it is stored positioned at the end of what was
			// written.
			MemoryStream memStream = (MemoryStream)info.GetValue("Modifiers", typeof(MemoryStream));
			memStream.Position = 0;
			// The deserialized modifiers replace the current set outright.
			this._modifiers = (FeatureStyleModifiers)binFormatter.Deserialize(memStream);
			// These setters need a view layer, so the layer must already be in a map, as the
			// deserializer guarantees.
			this.ShowCentroids = info.GetBoolean("ShowCentroids");
			this.ShowLineDirection = info.GetBoolean("ShowLineDirection");
			this.ShowNodes = info.GetBoolean("ShowNodes");
			if(Type != LayerType.Raster && Type != LayerType.Wms &&
				Type != LayerType.Grid && Type != LayerType.TileServer)
				this.Opacity = info.GetDouble("Opacity");
		}
	}
}
