using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateRectTask Interface
    /// </summary>
    public interface ICreateRectTask
    {
        /// <summary>
        /// Sets the bounding rectangle for the Rect. This must be set.
        /// </summary>
        DRect Bounds { set; }

        /// <summary>
        /// .Net technical version of open a pen. Use this property to modify pen inside of basic.
        /// </summary>
		IPen Pen { get; }

        /// <summary>
        /// .Net technical version of open a brush. Use this property to modify brush inside basic.
        /// </summary>
        IBrush Brush { get; }

        /// <summary>
        /// Creates the rectangle as specified.
        /// </summary>
        void Execute();
    }
}
