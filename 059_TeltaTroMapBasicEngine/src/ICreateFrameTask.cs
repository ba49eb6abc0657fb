using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateFrameTask Interface
    /// </summary>
    public interface ICreateFrameTask
    {
        /// <summary>
        /// Sets the bounding rectangle for the frame. This must be set.
        /// </summary>
        DRect Bounds { set; }

        /// <summary>
        /// 
        /// </summary>
        string ContentsWindowTitle { set; }

        /// <summary>
        /// Creates the frame as specified.
        /// </summary>
        void Execute();
    }
}
