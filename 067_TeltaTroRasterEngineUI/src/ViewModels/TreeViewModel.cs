/*
 * Builds the data for a tree of draggable groups: the constructor asks a TreeModelManager for the
 * tree model and wraps each returned group, in the order returned, in a DragableGroupItemVM inside
 * NodeList. RootItem is a separate settable item that is never filled in here. Both properties
 * raise change notifications when replaced, so bound views pick up a new root or a whole new list.
 */
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.UI.Models;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class TreeViewModel : NotifyPropertyBase
    {
        private TreeModelManager mgr;
        private DragableItemVM rootItem;
        private ObservableCollection<DragableGroupItemVM> _nodeList; 


        public TreeViewModel()
        {
            _nodeList = new ObservableCollection<DragableGroupItemVM>();
            mgr = new TreeModelManager();
            var dragableGroups = mgr.GetTreeModel();

            foreach (var dg in dragableGroups)
            {
                // Each group is wrapped once, in the order GetTreeModel returns them; later
                // additions to the collection notify bound views without replacing NodeList.
                _nodeList.Add(new DragableGroupItemVM(dg));
            }
        }
        public DragableItemVM RootItem
        {
            get
            {
                return rootItem;
            }
            set
            {
                rootItem = value;
                NotifyPropertyChanged("RootItem");
            }
        }
       
        public ObservableCollection<DragableGroupItemVM> NodeList
        {
            get
            {
                return _nodeList;
            }
            set
            {
                _nodeList = value;
                NotifyPropertyChanged("NodeList");
            }
        }
    }
}
