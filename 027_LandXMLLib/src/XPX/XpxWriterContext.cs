/*
 * Holds state shared by the XPX object writers during one export: the unit converter, running link
 * and node counters that start at 0, and a list of collected names.
 */
using System.Collections.Generic;
using LandXmlLib.Callbacks;

namespace LandXmlLib.XPX
{
    public class XpxWriterContext : IXpxWriterContext
    {
        public IList<LandXmlName> NameList { get; }
        public int LinkId { get; private set; }
        public int NodeId { get; private set; }

        public IUnitConverter UnitConverter { get; }

        public void IncrementLinkId()
        {
            ++LinkId;
        }

        public void IncrementNodeId()
        {
            ++NodeId;
        }

        public XpxWriterContext(IUnitConverter unitConverter)
        {
            UnitConverter = unitConverter;
            NameList = new List<LandXmlName>();
            LinkId = 0;
            NodeId = 0;
        }

        /// <summary>
        /// Pairs a name with the index written after the "N" prefix in OBJ_DESC lines.
        /// </summary>
        public class LandXmlName
        {
            public string Name { get; set; }
            public int Index { get; set; }
        }
    }
}
