using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.MapBasic.Engine
{
    /// <summary>
    /// ICreateRangedThemeTask Interface
    /// </summary>
    public interface ICreateRangedThemeTask
    {
        /// <summary>
        /// 
        /// </summary>
        string Expression { set; }

        /// <summary>
        /// 
        /// </summary>
        string Alias { set; }

        /// <summary>
        /// 
        /// </summary>
        void Execute();

        #region Default and Hidden Attributes

        /// <summary>
        /// 
        /// </summary>
        int RangeCount { set; }

        /// <summary>
        /// 
        /// </summary>
        IRangeBin[] Ranges { get; }

        /// <summary>
        /// 
        /// </summary>
        StylePart ApplyStylePart { set; }

        /// <summary>
        /// 
        /// </summary>
        IBinStyle DefaultStyle { get; }

        /// <summary>
        /// 
        /// </summary>
        SpreadByPart UseStylePart { set; }

        /// <summary>
        /// 
        /// </summary>
        IBinStyle UseStyle { get; }

        /// <summary>
        /// 
        /// </summary>
        IThemeHiddenOptions HiddenOptions { get; }

        /// <summary>
        /// 
        /// </summary>
        double IgnoreValue { set; }

        #endregion
    }
}
