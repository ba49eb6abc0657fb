using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateRoundRectTask Interface
    /// </summary>
    public interface ICreateRoundRectTask
    {
        /// <summary>
        /// Sets the bounding rectangle for the RoundRect.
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
        /// Sets the rounding value for the round rect.
        /// </summary>
        double Rounding { set; }

        /// <summary>
        /// Creates the roundrect as specified.
        /// </summary>
        void Execute();
    }
}
