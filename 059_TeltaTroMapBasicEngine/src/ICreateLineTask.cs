using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateLineTask Interface
    /// </summary>
    public interface ICreateLineTask
    {
        /// <summary>
        /// .Net technical version of open a pen. Used inside Basic to modify pen.
        /// </summary>
		IPen Pen { get; }

        /// <summary>
        /// Sets the start point of the line. Must be set.
        /// </summary>
        DPoint StartPoint { set; }

        /// <summary>
        /// Sets the end point of the line. Must be set.
        /// </summary>
        DPoint EndPoint { set; }

        /// <summary>
        /// Draws the line.
        /// </summary>
        void Execute();
    }
}
