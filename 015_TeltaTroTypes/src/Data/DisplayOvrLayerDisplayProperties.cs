/*
 * Adds three display toggles to the base layer display properties: centroids, nodes and line
 * direction. Each reads and writes a nullable flag wrapper in the shared _lcDisplayPropsInfo. Each
 * getter treats a missing wrapper as false. Each setter writes only when the layer type is Ogr or
 * Miml, the wrapper exists and the value differs. Every other case is ignored without an error, so
 * callers cannot tell that a write did nothing.
 */
using TeltaTro.MelsaNex.Dialogs;

namespace TeltaTro.Types.Data
{
    internal class DisplayOvrLayerDisplayProperties : LayerDisplayProperties, IDisplayOvrLayerDisplayProperties
    {
        public DisplayOvrLayerDisplayProperties(LayerDefinition layerDefinition, int windowId)
            : base(layerDefinition, windowId)
        {
        }

        public bool ShowCentroids
        {
            get { return _lcDisplayPropsInfo.ShowCentroids != null && _lcDisplayPropsInfo.ShowCentroids.Value; }
            set
            {
                // For any other layer type the write is dropped; e.g. setting ShowCentroids to
                // true leaves the getter returning what it returned before.
                if (_layerDefinition.Type == LayerType.Ogr || _layerDefinition.Type == LayerType.Miml)
                {
                    if (_lcDisplayPropsInfo.ShowCentroids != null && (_lcDisplayPropsInfo.ShowCentroids.Value != value))
                    {
                        _lcDisplayPropsInfo.ShowCentroids.Value = value;
                    }
                }
            }
        }

        public bool ShowNodes
        {
            get { return _lcDisplayPropsInfo.ShowNodes != null && _lcDisplayPropsInfo.ShowNodes.Value; }
            set
            {
                if (_layerDefinition.Type == LayerType.Ogr || _layerDefinition.Type == LayerType.Miml)
                {
                    if (_lcDisplayPropsInfo.ShowNodes != null && (_lcDisplayPropsInfo.ShowNodes.Value != value))
                    {
                        _lcDisplayPropsInfo.ShowNodes.Value = value;
                    }
                }
            }
        }

        public bool ShowLineDirection
        {
            get { return _lcDisplayPropsInfo.ShowLineDirection != null && _lcDisplayPropsInfo.ShowLineDirection.Value; }
            set
            {
                if (_layerDefinition.Type == LayerType.Ogr || _layerDefinition.Type == LayerType.Miml)
                {
                    if (_lcDisplayPropsInfo.ShowLineDirection != null && (_lcDisplayPropsInfo.ShowLineDirection.Value != value))
                    {
                        _lcDisplayPropsInfo.ShowLineDirection.Value = value;
                    }
                }
            }
        }
    }
}
