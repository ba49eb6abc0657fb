using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateEllipseTask Interface
    /// </summary>
    public interface ICreateEllipseTask
    {
        /// <summary>
        /// Sets the bounding rectangle for the ellipse. This must be set.
        /// </summary>
        DRect Bounds { set; }

        /// <summary>
        /// .Net technical version of open a pen. Use this property to modify pen inside of basic.
        /// Allows you to draw regions with pen around the border.
        /// </summary>
		IPen Pen { get; }

        /// <summary>
        /// .Net technical version of open a brush. Use this property to modify brush inside basic.
        /// </summary>
        IBrush Brush { get; }

        /// <summary>
        /// Creates the circle or ellipse as specified.
        /// </summary>
        void Execute();
    }
}
