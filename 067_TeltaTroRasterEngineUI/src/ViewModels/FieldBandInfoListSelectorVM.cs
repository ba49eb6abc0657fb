/*
 * An empty view model: beyond a public parameterless constructor it adds nothing to
 * NotifyPropertyBase, so an instance carries only the base class's change notification.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Common;
using System.Drawing.Design;
using TeltaTro.RasterEngine.OM;
using System.Windows.Forms.Design;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Helpers;
namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class FieldBandInfoListSelectorVM : NotifyPropertyBase
    {
        #region .ctor
        public FieldBandInfoListSelectorVM()
            : base()
        {
        }

        #endregion .ctor
    }
}
