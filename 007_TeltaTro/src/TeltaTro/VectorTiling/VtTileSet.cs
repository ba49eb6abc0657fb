/*
 * Holds a tile set's name, data source definition markup, SRS name, tile bounds and caching flag
 * in read-only properties; caching defaults to on.
 */
using TeltaTro.Geometry;

namespace TeltaTro.VectorTiling
{
    public class VtTileSet
    {
        public VtTileSet(string name, string dataSourceDefinitionSet, string srsName, DRect tileBounds, bool cacheEnabled = true)
        {
            this.Name = name;
            this.DataSourceDefinitionSet = dataSourceDefinitionSet;
            this.SRSName = srsName;
            this.CachingEnabled = cacheEnabled;
            this.TileBounds = tileBounds;
        }

        /// <summary>
        /// Written verbatim into the generator's workspace document, so it must be well-formed XML.
        /// </summary>
        public string DataSourceDefinitionSet { get; }

        public string Name { get; }

        public string SRSName { get; }

        public DRect TileBounds { get; }

        public bool CachingEnabled { get; }
    }
}
