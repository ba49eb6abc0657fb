/*
 * View model for one editable raster property row. It keeps the value on display and the last
 * committed value. When an option selector is supplied, both values hold the selected option's
 * string key, while the raster itself takes the option's int value. Selection changes in the
 * selector flow into RasterPropertyValue. The edit command commits through
 * EditRasterPropertyHelper.EditRasterInfo, reselects the raster in the information view model, and
 * reverts the display when nothing was committed. The metadata command shows a given view as a
 * modal dialog bound to this instance.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Operations;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class EditableRasterPropertyVm : NotifyPropertyBase
    {
        private RasterProperty _rasterProperty;
        private string _originalValue;
        private string _rasterFileName;
        private uint _fieldIndex;
        private uint _bandIndex;
        /// <summary>
        /// Maps each option's display key to the int value that is stored in the raster.
        /// </summary>
        private KeyValueSelectorVm<string, int> _optionValues;
        private RasterInformationVM _rasterInfoVm;
        /// <summary>
        /// When not null, a commit sends the selected option's int value instead of its key.
        /// </summary>
        private System.Type _optionValuesType;

        /// <summary>
        /// Default construcotr to support desigtime data binding
        /// </summary>
        public EditableRasterPropertyVm()
        {
        }

        public EditableRasterPropertyVm(RasterProperty propertyName, string originalValue, string rasterFileName, uint fieldIndex, uint bandIndex, 
            bool isEditable, RasterInformationVM rasterInfoVm, KeyValueSelectorVm<string, int> optionValues = null, System.Type optionValuesType = null, bool isExtensiblyEditable = false )
        {
            _rasterProperty = propertyName;
            _propertyValue = originalValue;
            _originalValue = originalValue;
            _rasterFileName = rasterFileName;
            _fieldIndex = fieldIndex;
            _bandIndex = bandIndex;
            _optionValues = optionValues;
            _optionValuesType = optionValuesType;

            if (optionValues != null)
            {
                _hasOptions = true;
                // originalValue must parse as an Int32, or Parse throws. For example, an original
                // value of "2" with the option ("Nearest", 2) selects that option, and both stored
                // values become "Nearest".
                _optionValues.SelectedIndex = _optionValues.ItemSource.IndexOf(
                            _optionValues.ItemSource.FirstOrDefault(x => x.Value.Equals(Int32.Parse(originalValue))));
                _propertyValue = _optionValues.SelectedValue.Key;
                _originalValue = _propertyValue;
                // This subscription keeps RasterPropertyValue in step with the selector.
                _optionValues.PropertyChanged += _optionValues_PropertyChanged;
            }
            _isEditable = isEditable;
            _isExtensiblyEditable = isExtensiblyEditable;
            _rasterInfoVm = rasterInfoVm;
        }

        void _optionValues_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the selected index copies the key; every other notification is
            // ignored.
            if (e.PropertyName == "SelectedIndex")
            {
                RasterPropertyValue = _optionValues.SelectedValue.Key;
            }
        }

        private string _propertyValue;

        public string RasterPropertyValue
        {
            get { return _propertyValue; }
            set
            {
                _propertyValue = value;
                NotifyPropertyChanged("RasterPropertyValue");
            }

        }

        public RasterProperty RasterPropertyName
        {
            get { return _rasterProperty; }
        }

        private bool _hasOptions;
        public KeyValueSelectorVm<string, int> OptionValues
        {
            get
            {
                return _optionValues;
            }
        }

        public bool HasValueOptions
        {
            get
            {
                return _hasOptions;
            }
        }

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

        bool _isExtensiblyEditable;

        public bool IsExtensiblyEditable
        {
            get { return _isExtensiblyEditable; }
            set
            {
                _isExtensiblyEditable = value;
                NotifyPropertyChanged("IsExtensiblyEditable");
            }
        }

        RelayCommand _editRasterPropertyCommand;

        public ICommand EditRasterPropertyCommand
        {
            get { return _editRasterPropertyCommand ?? (_editRasterPropertyCommand = new RelayCommand(param => OnRasterPropertyEdit(param))); }
        }

        private RelayCommand _editMetaDataPropertyCommand;
        public ICommand EditMetaDataPropertyCommand
        {
            get { return _editMetaDataPropertyCommand ?? (_editMetaDataPropertyCommand = new RelayCommand(param => OnMetaDataPropertyEdit(param))); } 
        }


        RelayCommand _editCancelCommand;
        public ICommand EditingCancelCommand
        {
            get { return _editCancelCommand ?? (_editCancelCommand = new RelayCommand(param => EditCancel())); }
        }

        /// <summary>
        /// Resets both the selector and the displayed text to the last committed value.
        /// </summary>
        private void EditCancel()
        {
            var propVal = _originalValue;
            if (HasValueOptions)
            {
                // The option is found by key because _originalValue holds a key whenever options
                // exist.
                _optionValues.SelectedIndex = _optionValues.ItemSource.IndexOf(
                            _optionValues.ItemSource.FirstOrDefault(x => x.Key.Equals(_originalValue)));
                propVal = _optionValues.SelectedValue.Key;
            }

            RasterPropertyValue = propVal;
        }

        /// <summary>
        /// Shows the given view in a dialog window bound to this view model.
        /// </summary>
        private void OnMetaDataPropertyEdit(object param)
        {
            System.Windows.Window window = null;
            if (window == null)
            {
                window = new System.Windows.Window
                {
                    WindowStyle = System.Windows.WindowStyle.None,
                    SnapsToDevicePixels = true,
                    UseLayoutRounding = true,
                    ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip,
                    AllowsTransparency = true,
                    Width = 700,
                    Height = 450
                };

                window.Left = (System.Windows.SystemParameters.PrimaryScreenWidth - 500) / 2;
                window.Top = (System.Windows.SystemParameters.PrimaryScreenHeight - 350) / 2;

                // With the main window as owner, the dialog stays above it.
                if (window.Owner == null && System.Windows.Application.Current != null)
                {
                    window.Owner = System.Windows.Application.Current.MainWindow;
                }

                // The view takes this instance as its DataContext, so whatever is edited in the
                // dialog changes this view model directly.
                UserControl view = param as UserControl;
                view.DataContext = this;

                window.Content = view;

                // ShowDialog blocks until the user closes the window.
                window.ShowDialog();
            }
        }

        private void OnRasterPropertyEdit(object param)
        {
            // The command parameter is cast to bool. The commit runs only when it is false; true
            // does nothing.
            if (!(bool)param)
            {
                var propVal = _propertyValue;
                if (HasValueOptions)
                {
                    // With options, the comparison uses the selected key rather than the displayed
                    // text.
                    propVal = _optionValues.SelectedValue.Key;
                }

                var isPropEdited = false;
                // An unchanged value skips the helper, leaves isPropEdited false, and ends in
                // EditCancel.
                if (_originalValue != propVal)
                {
                    var m_propertyValue = propVal;
                    if (_optionValuesType != null)
                    {
                        // For example, the key "Nearest" with the value 2 sends "2".
                        m_propertyValue = _optionValues.SelectedValue.Value.ToString();
                    }

                    isPropEdited = EditRasterPropertyHelper.EditRasterInfo(_rasterFileName, _rasterProperty, m_propertyValue, _fieldIndex, _bandIndex);
                    if (isPropEdited && _rasterInfoVm != null)
                    {
                        // Reselecting this file in the upload list refreshes the information view.
                        // It expects the file to be present in CombinedRasterList.
                        _rasterInfoVm.RecentInputFileUpload.SelectedRaster = _rasterInfoVm.RecentInputFileUpload.CombinedRasterList.First(x => x.FileName == _rasterFileName);
                    }

                    if (isPropEdited)
                    {
                        // After a successful edit, a later cancel reverts to the new value, and
                        // the next edit is compared against it.
                        _originalValue = propVal;
                    }
                }

                if (!isPropEdited)
                {
                    // If nothing was committed, because the value was unchanged, the user declined
                    // or the edit threw, the last committed value is shown again.
                    EditCancel();
                }
            }
        }

    }
}
