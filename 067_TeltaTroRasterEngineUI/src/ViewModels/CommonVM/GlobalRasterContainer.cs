/*
 * Holds raster state shared across the whole process in static members: one observable list of
 * raster view models, a string-to-string dictionary named OpenedFilesByRasterOperation, and a
 * registry of untyped lists that receive vector rasters as key/value pairs. LocalRasterContainer
 * is the per-instance counterpart and wraps its own observable list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.ViewModels.CommonVM
{
    public class GlobalRasterContainer : NotifyPropertyBase
    {
        private static ObservableCollection<RasterViewModel> _globalRasterList;
        private static IList<System.Collections.IList> _vectorAsKeyValueSubsribers; 

        public static Dictionary<string, string> OpenedFilesByRasterOperation;

        /// <summary>
        /// The static constructor runs once before first use, so the shared members are not null
        /// when read through the static accessors.
        /// </summary>
        static GlobalRasterContainer()
        {
            _globalRasterList = new ObservableCollection<RasterViewModel>();
            OpenedFilesByRasterOperation = new Dictionary<string, string>();
            _vectorAsKeyValueSubsribers = new List<System.Collections.IList>();
        }

      
        public static ObservableCollection<RasterViewModel> GlobalRasterList
        {
            get { return _globalRasterList; }
        }

        public static IList<System.Collections.IList> VectorAsKeyValueSubsribers
        {
            get
            {
                return _vectorAsKeyValueSubsribers;
            }
        }

        /// <summary>
        /// Registers the list and fills it at once with one (FileName, DisplayName) pair per Vector
        /// raster now in the global list. The list must accept KeyValuePair&lt;string, string&gt;
        /// items, and this method does not push rasters added later.
        /// </summary>
        public static void SubscribeForVectorsAsKeyValuePair(System.Collections.IList obj)
        {
            _vectorAsKeyValueSubsribers.Add(obj);
            foreach (var vector in GlobalRasterList.Where(v => v.RasterImageType == TeltaTro.RasterEngine.UI.Models.RasterItemType.Vector))
            {
                obj.Add(new KeyValuePair<string, string>(vector.FileName, vector.DisplayName));
            }
        }
    }

    public class LocalRasterContainer : NotifyPropertyBase
    {
        private ObservableCollection<RasterViewModel> _localRasterList;
        
        public LocalRasterContainer()
        {
            _localRasterList = new ObservableCollection<RasterViewModel>();
        }

        public ObservableCollection<RasterViewModel> LocalRasterList
        {
            get
            {
                return _localRasterList;
            }
        }
    }
}
