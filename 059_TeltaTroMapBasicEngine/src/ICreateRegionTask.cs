using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateRegionTask Interface
    /// </summary>
    public interface ICreateRegionTask
    {
        /// <summary>
        /// .Net technical version of open a region. Used inside of Mapbasic to modify region.
        /// 
        /// Must have points set.
        /// </summary>
        IRegion Region { get; }

        /// <summary>
        /// Draws the region.
        /// </summary>
        void Execute();
    }
}
