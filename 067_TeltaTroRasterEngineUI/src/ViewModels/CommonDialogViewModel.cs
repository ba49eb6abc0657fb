using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A file dialog of the raster file list (copy, delete ...): the files listed, whether a
    /// result is opened on completion, and the command the dialog runs.
    /// </summary>
    public class CommonDialogViewModel : BaseVm
    {
        public ObservableCollection<RasterFileItem> FileDetails { get; } = new ObservableCollection<RasterFileItem>();

        /// <summary>
        /// Opens the result in a new window when the operation completes.
        /// </summary>
        public bool DoDisplay { get; set; }

        public virtual void Execute(object param) { }

        public virtual bool CanExecute(object param) { return true; }
    }

    /// <summary>
    /// A raster file as the file dialogs list it.
    /// </summary>
    public class RasterFileItem
    {
        public RasterFileItem(RasterItem rasterItem)
        {
            RasterItem = rasterItem;
        }

        public RasterItem RasterItem { get; private set; }
    }
}
