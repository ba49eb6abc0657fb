using System;
using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IRegion Interface
    /// </summary>
    public interface IRegion
    {
        /// <summary>
        /// 
        /// </summary>
        DPoint Center { set; }

        /// <summary>
        /// Adds a polygon to the region
        /// </summary>
        /// <param name="points">Array of DPoint structures defining a polygon.</param>
        void AddPolygon(DPoint[] points);

        /// <summary>
        /// Opens the regions's pen modification.
        /// </summary>
        IPen Pen { get; }

        /// <summary>
        /// Opens the Region's brush for modification.
        /// </summary>
        IBrush Brush { get; }
    }
}
