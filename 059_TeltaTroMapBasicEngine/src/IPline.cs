using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.MapBasic;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IPline
    /// </summary>
    public interface IPline
    {
        /// <summary>
        /// 
        /// </summary>
        IPen Pen { get; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="points"></param>
        void AddPline(DPoint[] points);

        /// <summary>
        /// 
        /// </summary>
        bool Smooth { set; }
    }
}
