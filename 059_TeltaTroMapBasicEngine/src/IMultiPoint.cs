using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.MapBasic;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMultiPoint Interface
    /// </summary>
    public interface IMultiPoint : ICreateSymbolTask
    {
        /// <summary>
        /// Adds a point to the multipoint symbol.
        /// </summary>
        /// <param name="point">Point to be added.</param>
		void AddPoint(DPoint point);
	}
}
