/*
 * Reports which kinds of map objects a display layer contains (region, line, point and
 * miscellaneous) by reading the matching flags from the _lcDisplayPropsInfo held by the base
 * class. The constructor only forwards to the base.
 */
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    internal class DisplayLayerDisplayProperties : DisplayOvrLayerDisplayProperties, IDisplayLayerDisplayProperties
    {
        internal DisplayLayerDisplayProperties(LayerDefinition layerDefinition, int windowId)
            : base(layerDefinition, windowId)
        {
        }

        public bool HasRegionObjects { get { return _lcDisplayPropsInfo.HasRegionObj; } }
        public bool HasLineObjects { get { return _lcDisplayPropsInfo.HasLineObj; } }
        public bool HasPointObjects { get { return _lcDisplayPropsInfo.HasPointObj; } }
        public bool HasMiscellaneousObjects { get { return _lcDisplayPropsInfo.HasMiscObj; } }
    }
}
