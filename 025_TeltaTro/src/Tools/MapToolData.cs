using TeltaTro.ToolsWrapper;
using GeoObjectDocWrapper = TeltaTro.GeoObjectDocWrapper;

namespace TeltaTro.Tools
{
  /// <summary>
  /// MapToolData implements the IToolData Interface
  /// </summary>
  internal class MapToolData : IToolData
  {
    private IMapToolProperties _mapToolProperties;
    private TeltaTro.Mapping.Map _map;

    /// <summary>
    /// MapToolData
    /// </summary>
    public MapToolData(TeltaTro.Mapping.Map map, IMapToolProperties iMapToolProperties)
    {
      _map = map;
      // Wraps the given settings in a new instance that follows them as its default. Later changes
      // to the passed-in settings show through, and any local overrides stay separate.
      _mapToolProperties = new MapToolProperties(iMapToolProperties);
    }

    /// <summary>
    /// GetSnapMode
    /// </summary>
    public bool GetSnapMode() => _mapToolProperties.SnapEnabled;

    /// <summary>
    /// GetSnapTolerance
    /// </summary>
    public short GetSnapTolerance() => _mapToolProperties.SnapTolerance;

    /// <summary>
    /// GetInfoTipMode
    /// </summary>
    public bool GetInfoTipMode() => _mapToolProperties.InfoTipsEnabled;

    /// <summary>
    /// GetVLFilterInfoTip
    /// </summary>
    public GeoObjectDocWrapper.IViewLayerFilter GetVLFilterInfoTip() => new TeltaTro.Mapping.MapLayerFilterFactory.IxbemexViewLayerFilter(_map, _mapToolProperties.InfoTipLayerFilter);

    /// <summary>
    /// GetVLFilterSnap
    /// </summary>
    public GeoObjectDocWrapper.IViewLayerFilter GetVLFilterSnap() => new TeltaTro.Mapping.MapLayerFilterFactory.IxbemexViewLayerFilter(_map, _mapToolProperties.SnapLayerFilter);

    /// <summary>
    /// Get the InfoTip expression for a GeoObjectVLayer
    /// </summary>
    /// <param name="mgeoobjectvlayerSearch">The layer to search for.</param>
    /// <param name="mgeoobjectvlayerFound">Upon return equals the layer.GeoObjectViewLayer IF there was a matching infotip expression and NULL otherwise</param>
    /// <returns>the expression of the found infotip</returns>
    public string GetInfoTipExpression(GeoObjectDocWrapper.mGeoObjectVLayer mgeoobjectvlayerSearch, ref GeoObjectDocWrapper.mGeoObjectVLayer mgeoobjectvlayerFound)
    {
      string result = null;
      if (_mapToolProperties.InfoTipLayerExpressions != null)
      {
        bool found = false;
        // Cleared only when a table exists, so with no table the caller's ref argument is left
        // unchanged.
        mgeoobjectvlayerFound = null;
        System.Collections.IDictionaryEnumerator enumerator = _mapToolProperties.InfoTipLayerExpressions.GetEnumerator();
        enumerator.Reset();
        while (!found && enumerator.MoveNext())
        {
          // Clearly we know it should be a string        
          string strLayerAlias = enumerator.Key as string;
          // Keys that are not strings, or that name a missing or non-feature layer, are skipped.
          // Hashtable order is not defined, so if several keys match the same layer, which one
          // wins is not defined either.
          if (strLayerAlias != null)
          {
            TeltaTro.Mapping.FeatureLayer layer = _map.Layers[strLayerAlias] as TeltaTro.Mapping.FeatureLayer;
            if (layer != null && (layer.GeoObjectViewLayer != null) && layer.GeoObjectViewLayer.IsSameIxbemexObject(mgeoobjectvlayerSearch))
            {
              found = true;
              // The cast throws InvalidCastException if the matching value is not a string.
              result = (string)enumerator.Value;
              mgeoobjectvlayerFound = layer.GeoObjectViewLayer;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// MapToolProperties
    /// </summary>
    public IMapToolProperties MapToolProperties
    {
      get => _mapToolProperties;
      set => _mapToolProperties = value;
    }

    /// <summary>
    /// Map
    /// </summary>
    public TeltaTro.Mapping.Map Map
    {
      get => _map;
      set
      {
        _map = value;
        MapToolProperties replaced = _mapToolProperties as MapToolProperties;
        // Replacing the map also rebuilds the settings from that map's defaults. Any settings
        // assigned earlier through MapToolProperties are dropped.
        this.MapToolProperties = new MapToolProperties(MapTools.GetMapToolProperties(value));
        // The replaced copy is unhooked, else its default and filters keep it alive and relaying.
        if(replaced != null) { replaced.RemoveInfoTipLayerChangedEventHandler(); replaced.RemoveSnapLayerChangedEventHandler(); replaced.RemoveEventHandlers(); }
      }
    }
  }
}
