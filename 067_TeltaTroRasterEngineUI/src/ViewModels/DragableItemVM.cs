using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A class of the reclassify tree: its name, grid value and colour.
    /// </summary>
    public class DragableItemVM : NotifyPropertyBase
    {
        private string _itemName;
        private Color _colorValue;

        public DragableItemVM()
        {
        }

        public DragableItemVM(IDragableItem item)
        {
            _itemName = item.ItemName;
            _colorValue = item.ColorValue;
            Class = item.Class;
        }

        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                NotifyPropertyChanged("ItemName");
            }
        }

        public Color ColorValue
        {
            get { return _colorValue; }
            set
            {
                _colorValue = value;
                NotifyPropertyChanged("ColorValue");
            }
        }

        public object Class { get; set; }
    }

    /// <summary>
    /// A group of the reclassify tree: the new class its children are merged into.
    /// </summary>
    public class DragableGroupItemVM : DragableItemVM
    {
        public DragableGroupItemVM(DragableGroupItem group) : base(group)
        {
            Childern = new ObservableCollection<DragableItemVM>(group.DragableItemsList.Select(item => new DragableItemVM(item)));
        }

        public ObservableCollection<DragableItemVM> Childern { get; }
    }
}
