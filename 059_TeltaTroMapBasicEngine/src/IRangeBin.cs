namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// IRangeBin
    /// </summary>
    public interface IRangeBin
    {
        /// <summary>
        /// 
        /// </summary>
        double Minimum { set; }

        /// <summary>
        /// 
        /// </summary>
        double Maximum { set; }

        /// <summary>
        /// 
        /// </summary>
        IBinStyle Style { get; }
    }
}
