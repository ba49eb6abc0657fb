using TeltaTro.Geometry;
using TeltaTro;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreatePointTask Interface
    /// </summary>
    public interface ICreatePointTask : ICreateSymbolTask
    {
        /// <summary>
        /// Position of the point.
        /// </summary>
        DPoint Position { set; }

        /// <summary>
        /// Draws the point(s).
        /// </summary>
        void Execute();
    }
}
