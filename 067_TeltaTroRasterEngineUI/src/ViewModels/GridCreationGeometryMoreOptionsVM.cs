/*
 * Keeps a vector projection setting that a property grid shows as an expanded, localized group.
 * Any property change on that setting's sub-projection modes is passed on to the owning gridding
 * view model as a ProjectionSettings change.
 */
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Container to hold additional parameters which are displayed as extended properties of Grid creation Geometry tab
    /// </summary>
    public class GridCreationGeometryMoreOptionsVM : NotifyPropertyBase
    {
        private VectorProjectionSetting _vectorProjectionSetting = new VectorProjectionSetting();
        public GridCreationGeometryMoreOptionsVM(IGriddingViewModel vm)
        {
            // The cast uses as, so vm must derive from NotifyPropertyBase for the forwarded
            // notification to be raised. The handler is attached only to the setting created with
            // this instance.
            _vectorProjectionSetting.SubProjectionModes.PropertyChanged += (o, e) =>
                {
                    (vm as NotifyPropertyBase).NotifyPropertyChanged("ProjectionSettings");
                };
        }
        [LocalizedCategory("Category_In")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Gridding_MultiFileInputProjectionDescription")]
        [LocalizedDisplayName("Gridding_MultiFileInputProjection")]
        [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Expanded(true)]
        public VectorProjectionSetting VectorProjectionSetting
        {
            get { return _vectorProjectionSetting; }
            set { _vectorProjectionSetting = value; NotifyPropertyChanged("VectorProjectionSetting"); }
        }
    }
}
