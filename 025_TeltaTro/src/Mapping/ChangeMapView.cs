namespace TeltaTro.Mapping
{
    /// <summary>
    /// <para>Enumeration that determines the way the ControlLayerAdd method of the
    /// MapControl object sets the MapView of the Map when a layer is added.</para>
    /// </summary>
    public enum ChangeMapView
    {
        /// <summary>The way the map's view will be changed is determined by the ChangeMapView property.</summary>
        Default = 0,
 
        /// <summary>The map view is changed to the extent of the layer.</summary>
        Entire = 1,

        /// <summary>The map view is changed to the smallest of its current bounds or the layer's bounds.</summary>
        SmallestBounds = 2,
        
        /// <summary>
        /// The map view is left unchanged when the layer is added.
        /// </summary>
        NoChange = 3
    }
}
