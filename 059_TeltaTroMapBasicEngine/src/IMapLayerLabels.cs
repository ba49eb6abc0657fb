using TeltaTro.Geometry;
using TeltaTro.Text;
using TeltaTro.Styles;
using TeltaTro;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMapLayerLabels Interface
    /// </summary>
    public interface IMapLayerLabels
    {
        /// <summary>
        /// 
        /// </summary>
        bool Auto { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Duplicates { set; }

        /// <summary>
        /// 
        /// </summary>
        string LabelExpression { set; }


        /// <summary>
        /// 
        /// </summary>
        void SetVisibility(bool value);

        /// <summary>
        /// 
        /// </summary>
        void SetVisibilityWithZoom(double min, double max);

        /// <summary>
        /// 
        /// </summary>
        void SetVisibilityWithZoom(double min, double max, string units);

        /// <summary>
        /// 
        /// </summary>
        IFont Font { get; }

        /// <summary>
        /// 
        /// </summary>
        IPen Pen { get; }

        /// <summary>
        /// 
        /// </summary>
        CalloutLineType LineType { set; }

        /// <summary>
        /// 
        /// </summary>
        int MaximumNumberOfLabels { set; }

        /// <summary>
        /// 
        /// </summary>
        int Offset { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Overlap { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Parallel { set; }

        /// <summary>
        /// 
        /// </summary>
        bool PartialSegments { set; }

        /// <summary>
        /// 
        /// </summary>
        Alignment RelativePosition { set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="rowID"></param>
        /// <returns></returns>
        IMapLayerLabel EditLabel(int rowID);
    }
}
