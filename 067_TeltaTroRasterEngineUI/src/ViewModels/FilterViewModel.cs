using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// The choice of a kernel filter: its category (the folder it is listed under) and the
    /// filter in it, by id.
    /// </summary>
    public class FilterViewModel : NotifyPropertyBase
    {
        public FilterViewModel()
        {
            FilterCategory = new SelectorVM<string>();
            FilterSubCategory = new KeyValueSelectorVm<string, int>();
            foreach (var folder in FilterHelper.Filters.Select(filter => filter.FolderType).Distinct())
            {
                AddFilterCategory(folder.ToString());
            }
            FilterCategory.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "SelectedIndex")
                {
                    FillSubCategory();
                    NotifyPropertyChanged("FilterCategory");
                }
            };
            FilterSubCategory.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "SelectedIndex")
                {
                    NotifyPropertyChanged("FilterSubCategory");
                }
            };
        }

        /// <summary>
        /// The categories, by localized folder name.
        /// </summary>
        public SelectorVM<string> FilterCategory { get; private set; }

        /// <summary>
        /// The filters of the selected category: name and filter id.
        /// </summary>
        public KeyValueSelectorVm<string, int> FilterSubCategory { get; private set; }

        /// <summary>
        /// Lists a category once, and refreshes its filters when it is the selected one.
        /// </summary>
        public void AddFilterCategory(string folderName)
        {
            string name = Strings.ResourceManager.GetString(folderName) ?? folderName;
            if (!FilterCategory.ItemSource.Contains(name))
            {
                FilterCategory.AddValue(name);
            }
            else if (FilterCategory.SelectedValue == name)
            {
                FillSubCategory();
            }
        }

        private void FillSubCategory()
        {
            string selected = FilterCategory.SelectedValue;
            FilterSubCategory.RemoveAll();
            FilterSubCategory.SetValue(FilterHelper.Filters
                .Where(filter => (Strings.ResourceManager.GetString(filter.FolderType.ToString()) ?? filter.FolderType.ToString()) == selected)
                .Select(filter => new KeyValuePair<string, int>(filter.Name, filter.Id)));
        }
    }
}
