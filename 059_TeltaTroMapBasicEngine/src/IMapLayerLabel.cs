using TeltaTro.Geometry;
using TeltaTro.Text;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IMapLayerLabel Interface
    /// </summary>
    public interface IMapLayerLabel
    {
        /// <summary>
        /// 
        /// </summary>
        string Text { set; }

        /// <summary>
        /// 
        /// </summary>
        DPoint Anchor { set; }

        /// <summary>
        /// 
        /// </summary>
        DPoint Callout { set; }

        /// <summary>
        /// 
        /// </summary>
        Alignment RelativePosition { set; }

        /// <summary>
        /// 
        /// </summary>
        double Angle { set; }

        /// <summary>
        /// The font for the label.
        /// </summary>
        IFont Font { get; }

        /// <summary>
        /// The pen for the label.
        /// </summary>
        IPen Pen { get; }

        /// <summary>
        /// Defines if the label has a callout line and its type.
        /// </summary>
        CalloutLineType LineType { set; }

        /// <summary>
        /// 
        /// </summary>
        int Offset { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Visibility { set; }
    }
}
