using TeltaTro.Geometry;
using TeltaTro;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateCollectionTask Interface
    /// </summary>
    public interface ICreateCollectionTask
    {
        /// <summary>
        /// .Net technical version of open a Multipoint.
        /// </summary>
        IMultiPoint MultiPoint { get; }

        /// <summary>
        /// .Net technical version of open a Pline.
        /// </summary>
        IPline Pline { get; }

        /// <summary>
        /// .Net technical version of open a Region.
        /// </summary>
        IRegion Region { get; }

        /// <summary>
        /// Creates the collection.
        /// </summary>
        void Execute();
    }
}
