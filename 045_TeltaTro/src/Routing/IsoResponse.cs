using System;
using System.Collections;

namespace TeltaTro.Routing
{
    /// <summary>
    /// The answer to an isochrone or isodistance request: one result per cost asked for.
    /// </summary>
    public class IsoResponse
    {
        private readonly IsoResultSet _results;

        internal IsoResponse(IsoResultSet results)
        {
            _results = results;
        }

        public IsoResultSet Results
        {
            get { return _results; }
        }
    }

    /// <summary>
    /// The results of an iso request, in the order of the costs.
    /// </summary>
    public class IsoResultSet : CollectionBase
    {
        internal IsoResultSet()
        {
        }

        public IsoResult this[int index]
        {
            get { return (IsoResult)List[index]; }
        }

        internal int Append(IsoResult result)
        {
            return List.Add(result);
        }
    }

    /// <summary>
    /// The area reached within one cost, named by the cost's tag, and the network nodes reached.
    /// </summary>
    public class IsoResult
    {
        private readonly string _tag;
        private readonly TeltaTro.Geometry.MultiPolygon _geometry;
        private TeltaTro.Geometry.MultiPoint _accessibleNodes;

        internal IsoResult(string tag, TeltaTro.Geometry.MultiPolygon geometry)
        {
            _tag = tag;
            _geometry = geometry;
        }

        internal IsoResult(string tag, TeltaTro.Geometry.MultiPoint accessibleNodes)
        {
            _tag = tag;
            _accessibleNodes = accessibleNodes;
        }

        public string Tag
        {
            get { return _tag; }
        }

        public TeltaTro.Geometry.MultiPolygon Geometry
        {
            get { return _geometry; }
        }

        public TeltaTro.Geometry.MultiPoint AccessibleNodes
        {
            get { return _accessibleNodes; }
        }

        internal void SetAccessibleNodes(TeltaTro.Geometry.MultiPoint nodes)
        {
            _accessibleNodes = nodes;
        }
    }
}
