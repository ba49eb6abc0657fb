using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// ColorSelectorVM viewmmodel
    /// </summary>
    public class ColorSelectorVM : SelectorVM<ColorLookup >
    {
        #region public Constructors
        /// <summary>
        /// ColorSelectorVM constructor
        /// </summary>
        public ColorSelectorVM()
            : base()
        {        
        }
        #endregion
    }
}
