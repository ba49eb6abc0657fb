/*
 * Collects the PointInspectColumn entries chosen for a point inspection, together with option
 * flags. The collection is shown in a property grid under localized category, name and
 * description.
 */
using System.Collections.ObjectModel;

using System.ComponentModel;

using System.Xml.Serialization;



namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis

{
    public class PointInspectColumnVm : BaseVm

    {

        private ObservableCollection<PointInspectColumn> _columnsList;



        /// <summary>
        /// Starts true, so an output table is requested unless it is turned off.
        /// </summary>
        public bool CreateOutputTab { get; set; } = true;



        public PointInspectColumnVm()

        {

            _columnsList = new ObservableCollection<PointInspectColumn>();

        }



        public bool UseDefaultNullCellValue { get; set; }



        public bool UseDefaultNoCellValue { get; set; }



        /// <summary>
        /// The setter raises a change notice only when the whole collection is replaced. Adding or
        /// removing items is reported by ObservableCollection itself.
        /// </summary>
        [LocalizedCategory("Category_PointInspect_Options")]

        [Browsable(true)]

        [LocalizedDescription("PointInspection_SelectPoint_Description")]

        [LocalizedDisplayName("PointInspection_SelectPoint")]

        public ObservableCollection<PointInspectColumn> ColumnsList

        {

            get

            {

                return _columnsList;

            }

            set

            {

                _columnsList = value;

                NotifyPropertyChanged(nameof(ColumnsList));

            }

        }

    }

}
