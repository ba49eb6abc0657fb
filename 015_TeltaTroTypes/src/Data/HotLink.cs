/*
 * Serializable standalone hotlink description. Mode defaults to LABEL and Relative to true, and
 * the constructor always sets Enabled to true. Alias starts null, and Id has no setter and is
 * never assigned, so it stays 0.
 */
using System;

namespace TeltaTro.Types.Data
{
    [Serializable]
    [MapBasicExclude]
    public class HotLink : IHotLinkDefinition
    {
        public HotLink(string using_expr, HotlinkMode mode = HotlinkMode.LABEL, bool relative = true)
        {
            Expression = using_expr;
            Mode = mode;
            Relative = relative;
            Enabled = true;
        }

        public bool Relative { get; set; }

        public bool Enabled { get; set; }

        public HotlinkMode Mode { get; set; }

        public string Expression { get; set; }

        public string Alias { get; set; }
        public Int32 Id { get; }
    }
}
