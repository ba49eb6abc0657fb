using System;
using System.Diagnostics;
using TeltaTro.Data;
using TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// Static factory class to return instances of MapLayerFilter objects.
	/// </summary>
	[Serializable]
	public sealed class MapLayerFilterFactory
	{
		/// <summary>
		/// Filters all layers.
		/// </summary>
		/// <returns></returns>
		public static IMapLayerFilter FilterAllLayers()
		{
			return new FilterAllLayers();
		}

		/// <summary>
		/// Filters no layers.
		/// </summary>
		/// <returns></returns>
		public static IMapLayerFilter FilterNoLayers()
		{
			return new FilterNoLayers();
		}

		/// <summary>
		/// Filters visible layers.
		/// </summary>
		/// <param name="visible">True to return visible layers, false for hidden layers.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterVisibleLayers(bool visible)
		{
			return new FilterVisibleLayers(visible);
		}

		/// <summary>
		/// Filters enabled layers.
		/// </summary>
		/// <param name="enabled">True for enabled layers, false for disabled layers.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterEnabledLayers(bool enabled)
		{
			return new FilterEnabledLayers(enabled);
		}

		/// <summary>
		/// Returns layers pointing to the specified table(s).
		/// </summary>
		/// <param name="tables">List of tables to filter against.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterByTable(params Table[] tables)
		{
			return new FilterByTable(tables);
		}
		
		/// <summary>
		/// Returns the list of specific layers provided by the layers passed in to the method.
		/// </summary>
		/// <param name="layers">List of layers to return.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterSpecificLayers(params IMapLayer[] layers)
		{
			return new FilterSpecificLayers(layers);
		}

		/// <summary>
		/// Filters layers based on a "tool filter", used for determining layers that should be targets of the external tools.
		/// </summary>
		/// <param name="featureViewer">A feature viewer: Map or MapLayout</param>
		/// <param name="initialStateFilter">Filter determining which layers to enable when the user initializes the feature viewer object.</param>
		/// <param name="overrideFilter">Filter to override the ToolFilter.</param>
		/// <param name="customPropertyName">Custom property used to retrieve filter state of each layer.</param>
		/// <param name="layersExplicitlyIncluded">Layers that should be included in the filter when the filter is initialized.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterForTools(FeatureViewer featureViewer, IMapLayerFilter initialStateFilter, IMapLayerFilter overrideFilter,
			string customPropertyName, params IMapLayer[] layersExplicitlyIncluded)
		{
			// Through this path a MapLayout gives a ToolFilter with no Map.
			return new ToolFilter(featureViewer, initialStateFilter, overrideFilter, customPropertyName, layersExplicitlyIncluded);
		}

		/// <summary>
		/// Filters out all layers except those which are of the passed-in type.
		/// </summary>
		/// <param name="layerTypes">List of layer types to include in filtered collection.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterByLayerType(params LayerType[] layerTypes)
		{
			return new FilterByLayerType(layerTypes);
		}
		
		public static IMapLayerFilter FilterByType(params Type[] types)
		{
			return new FilterByType(types);
		}

		/// <summary>
		/// Filters out all layers except those which match all filters passed-in.
		/// </summary>
		/// <param name="filters">List of filters to combine.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterAnd(params IMapLayerFilter[] filters)
		{
			return new FilterAnd(filters);
		}

		/// <summary>
		/// Filters out all layers except those which match one of the filters passed-in.
		/// </summary>
		/// <param name="filters">List of filters to combine.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterOr(params IMapLayerFilter[] filters)
		{
			return	new FilterOr(filters);
		}

		/// <summary>
		/// Filters out all layers that are not included in the layer reversed by the passed-in filter.
		/// </summary>
		/// <param name="filter">Filter to not.</param>
		/// <returns></returns>
		public static IMapLayerFilter FilterNot(IMapLayerFilter filter)
		{
			return new FilterNot(filter);
		}

		private MapLayerFilterFactory()
		{
		}

			#region Private Classes and Methods

		/// <summary>
		/// The ComForm Layer Filter object used to filter MapLayer objects
		/// instead of the View/Layout Layer object
		/// </summary>
		internal class IxbemexViewLayerFilter : TeltaTro.GeoObjectDocWrapper.IViewLayerFilter
		{	
			/// <summary>
			/// Constructor to create an IxbemexViewLayerFilter
			/// </summary>
			internal IxbemexViewLayerFilter(Mapping.FeatureViewer featureViewer, IMapLayerFilter iMapLayerFilter)
			{
                // A FeatureViewer can be one of either a Map or a MapLayout
                if (featureViewer.GeoObjectViewLayer == null)
				{
					// Without its own view layer the viewer is treated as a Map; with one it is a
					// layout.
					_map = featureViewer as TeltaTro.Mapping.Map;
                    _bIsLayout = false;
				}
                else
                    _bIsLayout = true;

				_iMapLayerFilter = iMapLayerFilter;
			}

			/// <summary>
			/// Method to filter a View/Layout layer as if it was a TeltaTro.Mapping.Maplayer
			/// </summary>
			public virtual bool FilterViewLayer(TeltaTro.GeoObjectDocWrapper.mViewLayer mViewLayer)
			{
				bool bIncludeViewLayer = false;
				
				// Layout viewers do not apply the filter: every view layer is included.
				if (_bIsLayout)
					return true;

				if (_iMapLayerFilter != null)
				{
					// The view layer is matched to the map layer wrapping the same unmanaged view
					// layer.
					TeltaTro.Mapping.MapLayer mapLayer = GetMapLayer(mViewLayer);
					
					if (mapLayer != null)
					{
						bIncludeViewLayer = _iMapLayerFilter.IncludeLayer(mapLayer);
					}
				}
	
				return bIncludeViewLayer;
			}
		
			/// <summary>
			/// A method to get a Maplayer object from a View/Layout Layer object
			/// </summary>
			/// <param name="mViewLayer">
			/// View/Layout layer object
			/// </param>
			/// <returns>
			/// A reference to a Maplayer object
			/// </returns>
			private TeltaTro.Mapping.MapLayer GetMapLayer(TeltaTro.GeoObjectDocWrapper.mViewLayer mViewLayer)
			{
                // Walks all layers each call, so each lookup costs time in line with the layer
                // count.
                MapLayerEnumerator mapLayers = _map.Layers.GetMapLayerEnumerator(MapLayerFilterFactory.FilterAllLayers());

				while (mapLayers.MoveNext())
				{
					MapLayer mapLayer = mapLayers.Current as MapLayer;

					if (mapLayer != null)
					{
						if (mapLayer.Internal.GetUnManagedViewLayerInternal() == mViewLayer.GetUnManagedViewLayerInternal())
						{
							return mapLayer;
						}
					}
				}
			
				Debug.Assert(false, "Map Layer should not be Null");
				return null;
			}

			/// <summary>
			/// Local variable to hold a reference to the layer filter
			/// </summary>
			internal IMapLayerFilter _iMapLayerFilter;
			/// <summary>
			/// Local variable to hold a reference to the Map
			/// </summary>
			internal Map _map;
            /// <summary>
            /// Local variable to indicate whether the FeatureViewer is a Map (FALSE) or MapLayout (TRUE)
            /// </summary>
            internal bool _bIsLayout;
		}

		#endregion
	}
}
