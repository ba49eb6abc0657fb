namespace TeltaTro.Mapping
{
	/// <summary>
	/// Indicates the type of the map layer.
	/// </summary>
	public enum LayerType
	{
		/// <summary>
		/// Indicates a normal MapLayer.
		/// </summary>
		Normal = 0,

		/// <summary>
		/// Indicates a RasterLayer.
		/// </summary>
		Raster = 2,
		
		/// <summary>
		/// Indicates a seamless layer.
		/// </summary>
		Seamless = 4,

		/// <summary>
		/// Indicates an unknown layer type.
		/// </summary>
		Unknown = 5,

		/// <summary>
		/// Indicates the layer or object is a user drawing layer.
		/// </summary>
		UserDraw = 6,

		/// <summary>
		/// Indicates the layer or object is a GridLayer
		/// </summary>
		Grid = 7,

		/// <summary>
		/// Indicates the layer or object is a Group
		/// </summary>
		Group = 8,


        /// <summary>
        /// A layer built by an object theme.
        /// </summary>
        ObjectTheme = 9,

        /// <summary>
        /// A label layer.
        /// </summary>
        Label = 10,

        /// <summary>
        /// A drilldown layer.
        /// </summary>
        Drilldown = 11,

        /// <summary>
        /// A WMS layer.
        /// </summary>
        Wms = 12,

        /// <summary>
        /// A graticule layer.
        /// </summary>
        Graticule = 13,
        
        /// <summary>
        /// A tile server layer.
        /// </summary>
        TileServer = 14,

		/// <summary>
		/// Indicates an image layer.
		/// </summary>
		Image = 15,

		/// <summary>
		/// Indicates a layer that cannot be edited or selected.
		/// </summary>
		Noneditable = 16,

		// Names the desktop controls (006) use: a feature layer, a raster shown with features,
		// and a seamless (catalog) layer.
		Feature = Normal,
		Hybrid = 17,
		MapCatalog = Seamless
    }
}
