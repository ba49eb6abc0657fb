using TeltaTro.MapBasic;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMapLayerStyleOverride Interface
    /// </summary>
    public interface IMapLayerStyleOverrides : ICreateSymbolTask
    {
        /// <summary>
        /// 
        /// </summary>
        bool UseStyleOverride { set; }

        /// <summary>
        /// 
        /// </summary>
        IPen Line { get; }

        /// <summary>
        /// 
        /// </summary>
        IPen Pen { get; }

        /// <summary>
        /// 
        /// </summary>
        IBrush Brush { get; }

        /// <summary>
        /// 
        /// </summary>
        IFont Font { get; }
    }
}
