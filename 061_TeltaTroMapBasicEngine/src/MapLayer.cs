/*
 * Passes map-layer settings through to one of two backing objects: a mapping layer or a feature
 * style modifier, whichever the constructor received. Zoom-range and visibility setters check
 * whether the layer is null and, if so, write to the modifier instead. Features that need a
 * feature layer cast the layer to FeatureLayer and do nothing or return null when that cast fails.
 * These include centroids, nodes, line direction, labels and every theme-task factory. One
 * style-overrides object is built per instance and handed out on every read.
 */
namespace TeltaTro.MapBasic.Engine
{
	public class MapLayer : IMapLayer
	{
		/// <summary>
		/// Read only by the Editable setter, which acts just when this is true.
		/// </summary>
		private bool _cosmetic;
        /// <summary>
        /// Assigned only by the first constructor; when it is null, the zoom and visibility setters
        /// fall back to the modifier.
        /// </summary>
        private TeltaTro.Mapping.IMapLayer _layer;
        private TeltaTro.Mapping.FeatureStyleModifier _modifier;
		private MbEngine _engine;
		/// <summary>
		/// Created once in the constructor, so every read of StyleOverrides returns the same object
		/// and settings made through it accumulate.
		/// </summary>
		private MapLayerStyleOverrides _styleOverrides;

		public MapLayer(MbEngine engine, TeltaTro.Mapping.IMapLayer layer, bool cosmetic)
			: base()
		{
			_layer = layer;
			_cosmetic = cosmetic;
			_engine = engine;
			_styleOverrides = new MapLayerStyleOverrides(_layer);
		}

        /// <summary>
        /// Leaves the layer null, so zoom and visibility go to the modifier and every FeatureLayer
        /// cast in this class yields null.
        /// </summary>
        public MapLayer(MbEngine engine, TeltaTro.Mapping.FeatureStyleModifier modifier, bool cosmetic)
			: base()
		{
			_modifier = modifier;
			_cosmetic = cosmetic;
			_engine = engine;
			_styleOverrides = new MapLayerStyleOverrides(_layer);
		}

		#region IMapLayer Members

		public bool ZoomLayering
		{
			set 
			{
				if (_layer != null)
					_layer.VisibleRangeEnabled = value;
				else
					_modifier.VisibleRangeEnabled = value;
			}
		}

		/// <summary>
		/// The range is built in the engine's current DistanceUnit; for example, SetZoom(0, 50)
		/// yields a range from 0 to 50 in that unit.
		/// </summary>
		public void SetZoom(double min, double max)
		{
			TeltaTro.Mapping.VisibleRange range = new TeltaTro.Mapping.VisibleRange(min, true, max, true, _engine.DistanceUnit);
			if (_layer != null)
				_layer.VisibleRange = range;
			else
				_modifier.VisibleRange = range;

		}

        /// <summary>
        /// The units string is passed through the engine's ValidateDistanceUnit before it becomes
        /// the range's unit.
        /// </summary>
        public void SetZoom(double min, double max, string units)
		{
			TeltaTro.Mapping.VisibleRange range = new TeltaTro.Mapping.VisibleRange(min, true, max, true, _engine.ValidateDistanceUnit(units));
			if (_layer != null)
				_layer.VisibleRange = range;
			else
				_modifier.VisibleRange = range;
		}

		public bool Visibility
		{
			set 
			{
				if (_layer != null)
					_layer.Enabled = value;
				else
					_modifier.Enabled = value;
			}
		}

		/// <summary>
		/// For non-cosmetic layers the assigned value is ignored.
		/// </summary>
		public bool Editable
		{
			set 
			{
				if (_cosmetic)
					TeltaTro.Mapping.LayerHelper.SetEditable(_layer, value);
			}
		}

		/// <summary>
		/// Ignored unless a layer exists and LayerHelper reports that it supports selectability.
		/// </summary>
		public bool Selectable
		{
			set 
			{
                if (_layer != null && TeltaTro.Mapping.LayerHelper.HasSelectable(_layer))
                    TeltaTro.Mapping.LayerHelper.SetSelectable(_layer, value);
			}
		}

		/// <summary>
		/// Only feature layers take this; on any other layer the value is dropped.
		/// </summary>
		public bool ShowCentroids
		{
			set 
			{
				TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
				if (featureLayer != null)
					featureLayer.ShowCentroids = value;
			}
		}

		public bool ShowLineDirection
		{
			set 
			{
				TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
				if (featureLayer != null)
					featureLayer.ShowLineDirection = value;
			}
		}

		public bool ShowNodes
		{
			set 
			{
				TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
				if (featureLayer != null)
					featureLayer.ShowNodes = value;
			}
		}

		/// <summary>
		/// Builds a new labels wrapper on each read and returns null for layers that are not
		/// feature layers, so callers must check.
		/// </summary>
		public IMapLayerLabels Labels
		{
			get 
			{
				TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
				if (featureLayer != null)
					return new MapLayerLabels(_engine, featureLayer);
				else
					return null;
			}
		}

		public IMapLayerStyleOverrides StyleOverrides
		{
			get { return _styleOverrides; }
		}		

		/// <summary>
		/// Each theme-task factory returns null when the layer is not a feature layer.
		/// </summary>
		public ICreateRangedThemeTask CreateRangedThemeTask()
		{
			TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
			if (featureLayer != null)
				return new CreateRangedThemeTask(featureLayer);
			else
				return null;
		}

		public ICreateValuesThemeTask CreateValuesThemeTask()
		{
			TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
			if (featureLayer != null)
				return new CreateValuesThemeTask(featureLayer);
			else
				return null;
		}

		/// <summary>
		/// Bar and pie tasks receive the engine, map and table, while the graduated task below
		/// takes only the map and table.
		/// </summary>
		public ICreateBarThemeTask CreateBarThemeTask()
		{
			TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
			if (featureLayer != null)
				return new CreateBarThemeTask(_engine, featureLayer.Map, featureLayer.Table);
			else
				return null;
		}

		public ICreatePieThemeTask CreatePieThemeTask()
		{
			TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
			if (featureLayer != null)
				return new CreatePieThemeTask(_engine, featureLayer.Map, featureLayer.Table);
			else
				return null;
		}

		public ICreateGraduatedThemeTask CreateGraduatedThemeTask()
		{
			TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
			if (featureLayer != null)
				return new CreateGraduatedThemeTask(featureLayer.Map, featureLayer.Table);
			else
				return null;
		}

		public ICreateDensityThemeTask CreateDensityThemeTask()
		{
			TeltaTro.Mapping.FeatureLayer featureLayer = _layer as TeltaTro.Mapping.FeatureLayer;
			if (featureLayer != null)
				return new CreateDensityThemeTask(featureLayer);
			else
				return null;
		}
		#endregion
	}
}
