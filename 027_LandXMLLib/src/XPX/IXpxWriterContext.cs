/*
 * Shared XPX export state: a unit converter, a name list, and node and link counters that this
 * interface changes only through the increment methods.
 */
using LandXmlLib.Callbacks;
using System.Collections.Generic;
using static LandXmlLib.XPX.XpxWriterContext;

namespace LandXmlLib.XPX
{
    public interface IXpxWriterContext
    {
        IUnitConverter UnitConverter { get; }
        IList<LandXmlName> NameList { get; }
        int NodeId { get; }
        int LinkId { get; }

        void IncrementNodeId();

        void IncrementLinkId();
    }
}
