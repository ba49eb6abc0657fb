using System.Collections.ObjectModel;
using System.Linq;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// Options of reclassifying a classified grid: the classes of the grid and the groups they
    /// are merged into.
    /// </summary>
    public class ReClassifiedOptionsVm : NotifyPropertyBase
    {
        private ObservableCollection<DragableGroupItemVM> _nodeList = new ObservableCollection<DragableGroupItemVM>();

        public ClassificationModel ClassificationData { get; set; }

        /// <summary>
        /// The new classes, each holding the grid classes merged into it.
        /// </summary>
        public ObservableCollection<DragableGroupItemVM> NodeList
        {
            get { return _nodeList; }
            set
            {
                _nodeList = value;
                NotifyPropertyChanged("NodeList");
            }
        }

        /// <summary>
        /// Fills the groups from the classification data.
        /// </summary>
        public void Init()
        {
            var groups = ClassificationData?.DestinationListData;
            NodeList = new ObservableCollection<DragableGroupItemVM>(groups == null ? Enumerable.Empty<DragableGroupItemVM>() : groups.Select(group => new DragableGroupItemVM(group)));
        }
    }
}
