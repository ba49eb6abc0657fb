/*
 * Holds one Dimension entry parsed from a layer by ParseDimension in WmtsCapabilities: identifier,
 * texts, default value, Current flag, listed values and units.
 */
using System.Collections.Generic;

namespace TeltaTro.Wmts
{
    internal class OgcWmtsDimensionInfo : IWmtsDimension
    {
        public string Identifier { get; internal set; }
        public string Title { get; internal set; }
        public string Abstract { get; internal set; }
        public string Default { get; internal set; }
        public bool SupportsCurrent { get; internal set; }
        public IEnumerable<string> Values { get; internal set; }
        public string UOM { get; set; }
        public string UnitSymbol { get; set; }
    }
}
