using System;
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars
{
    /// <summary>
    /// What a scale-bar frame's file keeps: where the frame is, the map frame it measures and the
    /// scale bar's own settings.
    /// </summary>
    [Serializable]
    public class ScaleBarFrameControlInfo
    {
        public int AssociatedMapWinID { get; set; }
        public string AssociatedMapWinName { get; set; }
        public int AssociatedMapWinIndex { get; set; }
        public int AssociatedMapWinPageIndex { get; set; }
        public double AssociatedMapWindowXCoord { get; set; }
        public double AssociatedMapWindowYCoord { get; set; }
        public double AssociatedMapWindowWidth { get; set; }
        public double AssoicatedMapWindowHeight { get; set; }
        public DimensionedValue FrameHeight { get; set; }
        public DimensionedValue FrameWidth { get; set; }
        public DimensionedValue XCoord { get; set; }
        public DimensionedValue YCoord { get; set; }
        public string FrameName { get; set; }
        public double LayoutPageScale { get; set; }
        public ScaleBarModelInfo ScaleBarModelInfo { get; set; }
    }
}
