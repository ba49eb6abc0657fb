/*
 * Exposes the filter list from FilterHelper as a bindable Filters property on a selector view
 * model based on SelectorVM<FilterHelper>.
 */
using System.Collections.Generic;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class FilterSelectorVM : SelectorVM<FilterHelper>
    {
        public List<Filter> Filters
        {
            get
            {
                return FilterHelper.Filters;
            }
        }

        public FilterSelectorVM()
        {
        }
    }
}
