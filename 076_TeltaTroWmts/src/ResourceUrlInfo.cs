namespace TeltaTro.Wmts
{
    /// <summary>
    /// The WMTS ResourceURL concept is to get URLs for all the requests. For example Tiles and GetFeatureInfo.Sample template for tiles
    /// http://v2.suite.opengeo.org/geoserver/gwc/service/wmts/rest/topp:states/{style}/{TileMatrixSet}/{TileMatrix}/{TileRow}/{TileCol}.png?format=image/png
    /// </summary>
    internal class ResourceUrlInfo : IWmtsURLTemplate
    {
        /// <summary>
        /// Gets or sets the templated URL
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// Gets or sets the playload resource type
        /// </summary>
        public string ResourceType { get; set; }

        /// <summary>
        /// Gets or sets the playload format
        /// </summary>
        public string Format { get; set; }
    }
}
