using System;
using System.ComponentModel;
using System.Linq;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// The viewshed settings as the property grid shows them: the origin (one point or the points
    /// of a table) and, for each, the sweep and smoothing settings. ViewshedDescriptorProvider
    /// hides the settings that do not apply to the chosen origin and switches.
    /// </summary>
    [TypeDescriptionProvider(typeof(ViewshedDescriptorProvider))]
    public class ViewShedViewmodel : BaseVm
    {
        private bool _singlePointUseSweepAngle;
        private bool _singlePointSmoothing;
        private bool _multiPointsUseSweepAngle;
        private bool _multiPointsSmoothing;

        public ViewShedViewmodel()
        {
            ViewShedOrigin = new DropDownViewModel
            {
                ItemSource = Enum.GetValues(typeof(ViewShedOriginEnum)).Cast<ViewShedOriginEnum>()
                    .Select(origin => new DropDownItem { Id = (int)origin, DisplayName = Strings.ResourceManager.GetString(origin.ToString()) ?? origin.ToString() })
                    .ToList()
            };
            ViewShedOrigin.SelectedItem = ViewShedOrigin.ItemSource.First();
            ViewShedSinglePointFilterWidth = new ViewShedFilterWidth();
            ViewShedMultiPointsTabFile = new MultiPointsTabFile();
            ViewShedMultiPointsSweepAzimuth = new MultiPointsSweepAzimuth();
            ViewShedMultiPointsSweepAngle = new MultiPointsSweepAngle();
            ViewShedMultiPointsFilterWidth = new ViewShedFilterWidth();
        }

        /// <summary>
        /// Item 0 is a single point, item 1 the points of a table.
        /// </summary>
        public DropDownViewModel ViewShedOrigin { get; private set; }

        public bool ViewShedSinglePointUseSweepAngle
        {
            get { return _singlePointUseSweepAngle; }
            set { _singlePointUseSweepAngle = value; NotifyPropertyChanged(nameof(ViewShedSinglePointUseSweepAngle)); }
        }

        public double ViewShedSinglePointSweepAzimuth { get; set; }

        public double ViewShedSinglePointSweepAngle { get; set; }

        public bool ViewShedSinglePointSmoothing
        {
            get { return _singlePointSmoothing; }
            set { _singlePointSmoothing = value; NotifyPropertyChanged(nameof(ViewShedSinglePointSmoothing)); }
        }

        public ViewShedFilterWidth ViewShedSinglePointFilterWidth { get; private set; }

        public MultiPointsTabFile ViewShedMultiPointsTabFile { get; private set; }

        public bool ViewShedMultiPointsUseSweepAngle
        {
            get { return _multiPointsUseSweepAngle; }
            set { _multiPointsUseSweepAngle = value; NotifyPropertyChanged(nameof(ViewShedMultiPointsUseSweepAngle)); }
        }

        public MultiPointsSweepAzimuth ViewShedMultiPointsSweepAzimuth { get; private set; }

        public MultiPointsSweepAngle ViewShedMultiPointsSweepAngle { get; private set; }

        public bool ViewShedMultiPointsSmoothing
        {
            get { return _multiPointsSmoothing; }
            set { _multiPointsSmoothing = value; NotifyPropertyChanged(nameof(ViewShedMultiPointsSmoothing)); }
        }

        public ViewShedFilterWidth ViewShedMultiPointsFilterWidth { get; private set; }
    }
}
