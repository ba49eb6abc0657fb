using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.Models
{
    /// <summary>
    /// The kernel filters the filter dialogs offer: the user-defined kernel files (*.ker) in
    /// Filter.GetUserDefinedFilterLocation(), read once, plus the ones saved since.
    /// </summary>
    public class FilterHelper
    {
        private static List<Filter> _filters;

        public static List<Filter> Filters
        {
            get
            {
                if (_filters == null)
                {
                    string folder = Filter.GetUserDefinedFilterLocation();
                    _filters = Directory.Exists(folder)
                        ? Directory.GetFiles(folder, "*.ker").Select(file => Filter.ParseFilterFile(file, FilterFolderEnum.UserDefinedFilter.ToString())).Where(filter => filter.IsValid).ToList()
                        : new List<Filter>();
                }
                return _filters;
            }
        }

        public static void AddUserDefinedFilter(Filter filter)
        {
            Filters.Add(filter);
        }
    }
}
