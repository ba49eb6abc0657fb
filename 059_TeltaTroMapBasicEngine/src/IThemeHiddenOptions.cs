namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IThemeHiddenOptions
    /// </summary>
    public interface IThemeHiddenOptions
    {
        /// <summary>
        /// 
        /// </summary>
        int Distribution { set; }

        /// <summary>
        /// 
        /// </summary>
        string QuantileExpression { set; }

        /// <summary>
        /// 
        /// </summary>
        bool Inflect { set; }

        /// <summary>
        /// 
        /// </summary>
        int InflectionIndex { set; }

        /// <summary>
        /// 
        /// </summary>
        IBinStyle InflectionStyle { get; }

        /// <summary>
        /// 
        /// </summary>
        double Round { set; }

        /// <summary>
        /// 
        /// </summary>
        int SpreadByPart { set; }

        /// <summary>
        /// 
        /// </summary>
        double Max { set; }
    }
}
