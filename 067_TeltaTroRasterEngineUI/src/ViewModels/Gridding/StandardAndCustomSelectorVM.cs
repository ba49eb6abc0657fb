using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using System.Windows;
using TeltaTro.RasterEngine.UI.Common.Helpers;
using TeltaTro.RasterEngine.Models;
using System.CodeDom.Compiler;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// This class is to get the data binding for Standard And Custom Selector
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    public class StandardAndCustomSelectorVM<TKey> : SelectorVM<TKey> where TKey : struct
    {
        /// <summary>
        /// Adds nothing to SelectorVM; TKey must be a value type, as the constraint requires.
        /// </summary>
        public StandardAndCustomSelectorVM() : base()
        {
        }
    }
}
