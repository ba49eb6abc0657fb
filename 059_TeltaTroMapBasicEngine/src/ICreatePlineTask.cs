using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreatePlineTask Interface
    /// </summary>
    public interface ICreatePlineTask
    {
        /// <summary>
        /// .Net technical version of opening traditional symbol. Use this property to get in basic.
        /// Used to draw a Multisegmented line.
        /// </summary>
        IPline Pline { get; }

        /// <summary>
        /// Creates the polyline according to points and segment with.
        /// </summary>
        void Execute();
    }
}
