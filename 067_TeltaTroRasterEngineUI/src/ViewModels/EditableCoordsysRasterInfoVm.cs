using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Operations;


namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// View model class to depict Raster image coordsys information
    /// </summary>
    public class EditableCoordsysRasterInfoVm : NotifyPropertyBase
    {
        #region "Private Variables"

        private string _originalValue;
        private string _rasterFileName;
        private bool _showCoordsysEditor;
        private RasterInformationVM _rasterInfoVm;

        #endregion "Private Variables"

        /// <summary>
        /// Editable coordsys raster info view model
        /// </summary>
        /// <param name="originalValue">Origianl value</param>
        /// <param name="rasterFileName">raster file name</param>
        /// <param name="isEditable">true if raster is editable, false otherwise</param>
        /// <param name="rasterInfoVm">Raster information view modle</param>
        public EditableCoordsysRasterInfoVm(string originalValue, string rasterFileName, bool isEditable, RasterInformationVM rasterInfoVm)
        {
            _propertyValue = originalValue;
            _originalValue = originalValue;
            _rasterFileName = rasterFileName;
            _isEditable = isEditable;
            _rasterInfoVm = rasterInfoVm;
        }

        private string _propertyValue;
        /// <summary>
        /// Gets or sets the raster property value
        /// </summary>
        public string RasterPropertyValue
        {
            get
            {
                return _propertyValue;
            }
            set
            {
                _propertyValue = value;
                NotifyPropertyChanged("RasterPropertyValue");
            }
        }

        /// <summary>
        /// Gets or sets the original raster property value
        /// </summary>
        public string RasterOriginalValue
        {
            get
            {
                return _originalValue;
            }
            set
            {
                _originalValue = value;
                NotifyPropertyChanged("RasterOriginalValue");
            }
        }

        /// <summary>
        /// Gets or sets flag to show or hide coordsys editor
        /// </summary>
        public bool ShowCoordsysEditor
        {
            get
            {
                return _showCoordsysEditor;
            }
            set
            {
                _showCoordsysEditor = value;
                NotifyPropertyChanged("ShowCoordsysEditor");
            }
        }

        /// <summary>
        /// Gets or sets flag whether raster is editble or not
        /// </summary>
        bool _isEditable;

        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                _isEditable = value;
                NotifyPropertyChanged("IsEditable");
            }
        }

        /// <summary>
        /// Gets or sets raster file name
        /// </summary>
        public string RasterFileName
        {
            get
            {
                return _rasterFileName;
            }
            set
            {
                _rasterFileName = value;
                NotifyPropertyChanged("RasterFileName");
            }
        }

        /// <summary>
        ///  command to edit raster coordsys
        /// </summary>
        RelayCommand _editCoordsysCommand;

        public ICommand EditCoordsysCommand
        {
            get { return _editCoordsysCommand ?? (_editCoordsysCommand = new RelayCommand(param => OnRasterPropertyEdit(param))); }
        }

        /// <summary>
        /// Gets or sets projection category
        /// </summary>
        public string ProjectionCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the projection sub category
        /// </summary>
        public string ProjectionSubCategory
        {
            get;
            set;
        }

        /// <summary>
        /// The command toggles the editor. The first call opens it, and the next call commits any
        /// change and then closes it.
        /// </summary>
        private void OnRasterPropertyEdit(object param)
        {
            if (ShowCoordsysEditor)
            {
                // update raster with new coordsys value
                var isPropEdited = false;
                // Change is detected on the text value, but the written value comes from
                // ProjectionCategory and ProjectionSubCategory. Those must be set before the
                // commit.
                if (_originalValue != _propertyValue)
                {
                    // commit changes here
                    var projectionValue = ProjectionManager.GetProjectionString(ProjectionCategory, ProjectionSubCategory);
                    isPropEdited = EditRasterPropertyHelper.EditRasterInfo(_rasterFileName, RasterProperty.RasterCoordinateSystem, projectionValue, 0, 0);

                    if (isPropEdited)
                    {
                        if (_rasterInfoVm != null)
                        {
                            // First throws unless the edited file is in CombinedRasterList.
                            _rasterInfoVm.RecentInputFileUpload.SelectedRaster = _rasterInfoVm.RecentInputFileUpload.CombinedRasterList.First(x => x.FileName == _rasterFileName);
                        }
                    }
                }

                // An unchanged value, a refusal to close the open table and a failed write all
                // restore the shown coordinate system.
                if (!isPropEdited)
                {
                    RasterPropertyValue = _originalValue;
                }
            }
            // This toggle runs whether or not the write succeeded, so the editor closes after
            // every commit attempt.
            ShowCoordsysEditor = !_showCoordsysEditor;
        }

        /// <summary>
        /// command to cancel editing
        /// </summary>
        RelayCommand _editCancelCommand;

        public ICommand EditingCancelCommand
        {
            get { return _editCancelCommand ?? (_editCancelCommand = new RelayCommand(param => EditCancel())); }
        }

        /// <summary>
        /// Cancel always closes the editor as well as restoring the value.
        /// </summary>
        private void EditCancel()
        {
            RasterPropertyValue = _originalValue;
            ShowCoordsysEditor = false;
        }
    }
}
