using TeltaTro.Geometry;
using TeltaTro;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateArcTask Interface
    /// </summary>
    public interface ICreateArcTask
    {
        /// <summary>
        /// Sets the bounding rectangle for the arc. This must be set.
        /// </summary>
        DRect Rectangle { set; }

        /// <summary>
        /// Sets the start angle for the arc in degrees. This must be set.
        /// </summary>
        double StartAngle { set; }

        /// <summary>
        /// Sets the end angle for the arc in degrees. This must be set.
        /// </summary>
        double EndAngle { set; }

        /// <summary>
        /// Opens the ArcTask's pen for further modification.
        /// </summary>
		IPen Pen { get; }

        /// <summary>
        /// Creates the arc as specified.
        /// </summary>
        void Execute();
    }
}
