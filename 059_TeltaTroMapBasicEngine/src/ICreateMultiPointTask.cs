using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateMultiPointTask Interface
    /// </summary>
    public interface ICreateMultiPointTask
    {
        /// <summary>
        /// .Net technical version of open a multipoint. Used inside MapBasic to modify a multipoint.
        /// Must have points set.
        /// </summary>
        IMultiPoint MultiPoint { get; }

        /// <summary>
        /// Draws the point(s).
        /// </summary>
        void Execute();
    }
}
