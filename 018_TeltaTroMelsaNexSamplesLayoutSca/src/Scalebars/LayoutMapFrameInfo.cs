using System;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// The map window that a scale bar measures: its id and name, its distance units and its scale
    /// (ground distance units per paper inch, as the host reports it).
    /// </summary>
    [Serializable]
    public class LayoutMapFrameInfo
    {
        public int MapWindowID { get; set; }
        public string MapWindowName { get; set; }
        public string MapDistanceUnits { get; set; }
        public double MapScale { get; set; }

        public LayoutMapFrameInfo Clone()
        {
            return (LayoutMapFrameInfo)MemberwiseClone();
        }
    }
}
