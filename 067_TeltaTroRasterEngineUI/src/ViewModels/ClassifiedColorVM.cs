/*
 * Drives the classified-color panel for one raster. The user picks a raster in an input selector,
 * and the view model resolves its active field and band, builds a histogram of class legends, and
 * on apply writes the edited class colors back to the raster's class table. Nested property
 * changes arrive through a ChangeListener created in the constructor. Its handler acts on raster
 * and field/band selection by path, with property-change processing switched off around its own
 * writes. Apply closes the map table open for the image, edits the class table, then reopens and
 * maps the table and reloads indexes and legends. OnRequestCleanup unsubscribes that listener.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Services;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class ClassifiedColorVM : ColorVMBase
    {
        private ClassifiedHistogramVM _classifiedStatsVm;
        private ChangeListener _childChangeListener;
        private InputSelector _rasterInputSelector;
        private RelayCommand _propertyWindowApplyCommand;

        /// <summary>
        /// The selector accepts only raster handlers of the supported field types, shows XML
        /// extensions and hides its browse button. The change listener is attached only after
        /// RasterInputSelector has been assigned.
        /// </summary>
        public ClassifiedColorVM(string fileName) : base(fileName, Models.RenderStyleType.Classified,false)
        {
            HelpTopic = HelpTopic.ColorDetails;
            InputSelectorConstraints = new InputSelectorConstraints();
            InputSelectorConstraints.SupportedFieldTypes = _supportedFieldTypes;
            InputSelectorConstraints.SupportsOnlyRasterHandler = true;
            InputSelectorConstraints.ShowXMLExtns = true;
            // Initialize the selector to use restriction
            RasterInputSelector = new InputSelector(InputSelectorConstraints);
            RasterInputSelector.IsBrowseButtonVisible = false;
            AttachChildListener();
        }

        public ClassifiedColorVM() : this(null)
        {
        }

        /// <summary>
        /// Creates a new histogram for the selected raster, field and band, assigning the backing
        /// field directly so no ClassifiedStatsVM notification is raised. The selected raster and
        /// both selected field and band view models must be non-null. The alpha backing field is
        /// set to the inverse of the stored EnableAlpha. With auto-apply on, a raster with no saved
        /// style, or with a non-classified active style, gets the current style saved and a
        /// MapBasic menu command run.
        /// </summary>
        private void PostInitOerations()
        {
            _classifiedStatsVm = new ClassifiedHistogramVM(SelectedRaster.FileName, (uint)_gridFieldBandVm.SelectedFieldVm.FieldIndex, (uint)_gridFieldBandVm.SelectedBandVm.BandIndex);
            RenderSettingInfo renderSettingInfo = null;
            renderSettingInfo = new RasterGhxOperation().GetRenderStyle(SelectedRaster.FileName);
            if (renderSettingInfo != null)
            {
                enableAlpha = !(renderSettingInfo.EnableAlpha);
            }
            if (_isAutoApply)
            {
                if (renderSettingInfo == null || renderSettingInfo.ActiveRenderStyleType != RenderStyleType.Classified)
                {
                    SaveRenderStyle();
                    MiMapBasicUtility.ExecuteMapBasicCommand("run menu command 610");
                }
            }
        }

        public override void OnRequestCleanup()
        {
            // Nothing in this class recreates the listener after this call.
            _childChangeListener.Unsubscribe();
        }

        private void AttachChildListener()
        {
            _childChangeListener = ChangeListener.Create(this);
            _childChangeListener.PropertyChanged += ChildChangeListener_PropertyChanged;

            // Tell the data validation to run so the IsValid property gets set on the first show.
            string error = ((IDataErrorInfo)this)[""];
        }

        /// <summary>
        /// Handles nested property changes by path. Event processing is turned off around writes to
        /// avoid re-entering this handler. Exceptions are logged and turn event processing back on;
        /// a failure leaves the view partly updated with no message.
        /// </summary>
        private void ChildChangeListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While processing is switched off, every path is ignored, including the validation at
            // the end.
            if (!EnablePropertyChngProcess) { return; }
            try
            {
                if (e.PropertyName == "RasterInputSelector.SelectedRaster")
                {
                    // Clearing IsInitializing makes later handling of SelectedRaster read the
                    // file's saved render style instead of assuming Classified.
                    SelectedRaster = RasterInputSelector.SelectedRaster;
                    IsInitializing = false;
                }

                if (e.PropertyName == "SelectedRaster")
                {
                    // Starts as Classified, so during initialization the classified setup runs
                    // without consulting the file. Once initialized, the file's stored style
                    // decides, SetViewModelContext may switch context, and the block below runs
                    // only if the style is Classified.
                    RenderStyleType renderStyleType = RenderStyleType.Classified;
                    if (SelectedRaster != null)
                    {
                        if (!IsInitializing)
                        {
                            renderStyleType = GetRenderStyle(SelectedRaster?.FileName);
                            DisablePropChangedEvent();
                            SetViewModelContext(renderStyleType);
                            EnablePropChangedEvent();
                        }

                        if (renderStyleType == RenderStyleType.Classified)
                        {
                            DisablePropChangedEvent();
                            // The order matters: filters first, then the active indexes from the
                            // saved style, then the field view model, and finally the band view
                            // model, which is looked up inside the field chosen just before. If no
                            // field matches, reading BandList throws and the catch below logs it.
                            _gridFieldBandVm.SelectedRasterVm = SetFieldBandFilters();

                            SetActiveFieldBand(SelectedRaster?.FileName, renderStyleType);
                            GridFieldBandInfo.SelectedFieldVm = _gridFieldBandVm.SelectedRasterVm.FieldList.FirstOrDefault(x => x.FieldIndex == (int)_gridFieldBandVm.SelectedFieldIndex);
                            GridFieldBandInfo.SelectedBandVm = GridFieldBandInfo.SelectedFieldVm.BandList.FirstOrDefault(x => x.BandIndex == (int)_gridFieldBandVm.SelectedBandIndex);

                            PostInitOerations();
                            EnablePropChangedEvent();
                            // Legends are rebuilt after processing is re-enabled, from the field
                            // and band view models resolved above.
                            ClassifiedStatsVM?.RePopulateGridLegends(SelectedRaster.FileName, (uint)_gridFieldBandVm.SelectedFieldVm.FieldIndex, (uint)_gridFieldBandVm.SelectedBandVm.BandIndex);
                        }
                    }
                }
                const string FILEDBAND_TARGET = "GridFieldBandInfo.SelectedFieldBand";
                // The base handler runs first. The field and band view models are then re-resolved
                // from the stored indexes with processing off, and legends are rebuilt only when a
                // raster with a non-empty file name is selected.
                if (e.PropertyName == FILEDBAND_TARGET )
                {
                    base.GridFieldBandInfo_PropertyChanged();
                    DisablePropChangedEvent();
                    _gridFieldBandVm.SelectedFieldVm = _gridFieldBandVm.SelectedRasterVm.FieldList.FirstOrDefault(x => x.FieldIndex == (int)_gridFieldBandVm.SelectedFieldIndex);
                    _gridFieldBandVm.SelectedBandVm = _gridFieldBandVm.SelectedFieldVm.BandList.FirstOrDefault(x => x.BandIndex == (int)_gridFieldBandVm.SelectedBandIndex);
                   EnablePropChangedEvent();
                   if (SelectedRaster != null && !String.IsNullOrEmpty(SelectedRaster.FileName))
                    {
                        ClassifiedStatsVM?.RePopulateGridLegends(SelectedRaster.FileName, (uint)_gridFieldBandVm.SelectedFieldVm.FieldIndex, (uint)_gridFieldBandVm.SelectedBandVm.BandIndex);
                    }
                }

                const string VALID_PROP = "IsValid";
                // Every other path re-runs validation for that property. IsValid is excluded
                // because validation itself updates IsValid, which would otherwise start another
                // round.
                if (e.PropertyName != VALID_PROP)
                {
                    string error = ((IDataErrorInfo)this)[e.PropertyName];
                }
            }
            catch (Exception ex)
            {
                EnablePropChangedEvent();
                LogUtil.WriteLog(ex);
            }
        }

        public void RecalculateLegends(string fileName)
        {
            // Uses the stored index values rather than the selected view models. It needs the
            // histogram that PostInitOerations creates.
            _classifiedStatsVm.RePopulateGridLegends(fileName,_gridFieldBandVm.SelectedFieldIndex, _gridFieldBandVm.SelectedBandIndex);
        }
        [LocalizedCategory("Category_ColorTool")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Common_InputFile_Description")]
        [LocalizedDisplayName("Common_InputFile")]
        public override InputSelector RasterInputSelector
        {
            get
            {
                return _rasterInputSelector;
            }
            set
            {
                _rasterInputSelector = value;
                NotifyPropertyChanged("RasterInputSelector");
            }
        }

        [LocalizedCategory("Category_ColorTool")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Color_DisplayMode_Description")]
        [LocalizedDisplayName("Color_DisplayMode")]
        [PropertyId("ID_RGBDisplayModes")]
        public override KeyValueSelectorVm<string, byte> RGBDisplayModes
        {
            get
            {
                return rgbDisplayModes;
            }
            set
            {
                rgbDisplayModes = value;
            }
        }

        [LocalizedCategory("Category_ColorTool")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("Field_Band_Description")]
        [LocalizedDisplayName("Field_Band")]
        [PropertyId("ID_FieldBand")]
        public FieldBandInfoListSingleSelectVm GridFieldBandInfo
        {
            get
            {
                return _gridFieldBandVm;
            }
        }

        [LocalizedCategory("Category_ColorTool")]
        [System.ComponentModel.Browsable(true)]
        [LocalizedDescription("DisplayPreferences_DisableAlphaChannel_Description")]
        [LocalizedDisplayName("DisplayPreferences_DisableAlphaChannel")]
        public override bool EnableAlpha
        {
            get { return enableAlpha; }
            set
            {
                // Only a real change saves the render style and runs the menu command.
                // PostInitOerations writes the backing field directly, so loading a raster does
                // not trigger this.
                if (enableAlpha != value)
                {
                    enableAlpha = value;
                    SaveRenderStyle();
                    ExecuteMapBasicCommand.Invoke("run menu command 610");
                }
            }
        }

        [LocalizedCategory("ColorTool_ClassifiedHistogram")]
        [System.ComponentModel.Description(" ")]
        [System.ComponentModel.DisplayName(" ")]
        [System.ComponentModel.Browsable(true)]
        public ClassifiedHistogramVM ClassifiedStatsVM
        {
            get { return _classifiedStatsVm; }
            set
            {
                _classifiedStatsVm = value;
                NotifyPropertyChanged("ClassifiedStatsVM");
            }
        }

        #region overrides
        protected override void RaiseInputFileSelected(string filename)
        {
            OnRequestAlreadyOpenedDocumentWindow(filename);
            // Matches the global raster list by exact file name; with no match, the selector's
            // raster becomes null.
            RasterInputSelector.SelectedRaster = GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == filename);
        }
        #endregion
        [System.ComponentModel.Browsable(false)]
        public ICommand ProcessCommand
        {
            get
            {
                // Created on first access and cached. CanApply decides whether the command can
                // run.
                return _propertyWindowApplyCommand ?? (_propertyWindowApplyCommand =
                    new RelayCommand(param => { OnPropertyWindowApply(); }, param => CanApply()));
            }
        }
        /// <summary>
        /// Apply is allowed only when a histogram exists, its legends were edited, and the selector
        /// holds a raster.
        /// </summary>
        protected override bool CanApply()
        {
            if (_classifiedStatsVm == null || !_classifiedStatsVm.IsEdited)
            {
                return false;
            }
            if(_rasterInputSelector.SelectedRaster==null)
            { return false; }
            return true;
        }
        /// <summary>
        /// Reloads field and band indexes from the saved style, then rebuilds legends from them.
        /// Apply calls this after the table is reopened.
        /// </summary>
        private void PerformFileOpen(string filename)
        {
            LoadGhxSettings(filename);
            ClassifiedStatsVM.RePopulateGridLegends(filename, _gridFieldBandVm.SelectedFieldIndex, _gridFieldBandVm.SelectedBandIndex);
        }

        private void OnPropertyWindowApply()
        {
            ApplyColorChanges();
        }
        /// <summary>
        /// Only a saved Pseudo style changes the indexes, using the Pseudo component's field and
        /// band ids. A missing style or any other active style leaves the indexes as they are.
        /// </summary>
        public void LoadGhxSettings(string fileName)
        {
            var renderSetting = new RasterGhxOperation().GetRenderStyle(fileName);
            if (renderSetting != null)
            {
                if (renderSetting.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo))
                {
                    _gridFieldBandVm.SelectedFieldIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Pseudo].FieldId;
                    _gridFieldBandVm.SelectedBandIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Pseudo].BandId;
                }
            }
        }

        private void ApplyColorChanges()
        {
            // Nothing is changed unless the user confirms with Yes.
            if (MessageBox.Show(Resources.Strings.ResourceManager.GetString("ConfirmClassifiedColorEdit"), Resources.Strings.ResourceManager.GetString("ConfirmClassifiedEditTitle"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                SaveRenderStyle();
                string filename = SelectedRaster?.FileName;
                // The open table is matched to the raster by image file name, ignoring case.
                var miTable = MiUtility.Instance.TableList.Where(v => string.Equals(v.ImageFileName, filename, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                string filepath = miTable.TableFileName;
                string tempAlias = miTable.TableAlias;
                DisablePropChangedEvent();
                try
                {
                    // The table is closed before the class table is edited. The finally block
                    // reopens and maps it, reloads indexes and legends and re-enables processing
                    // even when the edit throws.
                    MiMapBasicUtility.ExecuteMapBasicCommand(String.Format("Close Table {0}", tempAlias));
                    _classifiedStatsVm.EmptyGridLegends();
                    RasterDatasetFactory.EditClassTable(filename, (uint)GridFieldBandInfo.SelectedFieldVm.FieldIndex, _classifiedStatsVm.ColorStruct);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    LogUtil.WriteLog(e);
                }
                finally
                {
                    // Double quotes in the path are doubled so the path stays one MapBasic string
                    // literal.
                    MiMapBasicUtility.ExecuteMapBasicCommand(String.Format("Open Table \"{0}\" Interactive", filepath?.Replace("\"", "\"\"")));
                    MiMapBasicUtility.ExecuteMapBasicCommand(String.Format("map from {0}", tempAlias));
                    PerformFileOpen(filename);
                    EnablePropChangedEvent();
                    RefreshTable(filename);
                }
            }
        }
        public void SetFBInfo(string fileName)
        {
        }
    }
}
