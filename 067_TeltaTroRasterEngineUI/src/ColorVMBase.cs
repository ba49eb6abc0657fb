/*
 * Holds the shared state and steps behind the raster color editors for pseudo-color, RGB and
 * classified rendering. The constructor fills the display-mode list from the raster's field types,
 * reads the raster's fields, restores the saved field and band for the current style, and then
 * registers with ColorMediator. SetViewModelContext switches style by building a new subclass and
 * raising ViewModelChanged and RenderStyleChanged. A field or band change is persisted by
 * SaveRenderStyle and broadcast through the mediator, and incoming broadcasts come back through
 * UpdateColorSettingFromMenu. previousFieldIndex and newFieldIndex record a field switch so that
 * RefreshMap can reopen the map when the two fields' geometry differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Models.Raster;
using TeltaTro.RasterEngine.UI.Services;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;

namespace TeltaTro.RasterEngine.UI
{
    public abstract class ColorVMBase : BaseVm
    {
        protected bool IsInValidating;
        /// <summary>
        /// Created empty in PopulateData and filled from the saved render style by
        /// SetActiveFieldBand. Its selected field and band indexes are what SaveRenderStyle writes
        /// out.
        /// </summary>
        public FieldBandInfoListSingleSelectVm _gridFieldBandVm;
        /// <summary>
        /// Set by the constructor before PopulateData runs. It decides which fields
        /// SetFieldBandFilters keeps and which RenderComponent key SaveRenderStyle and
        /// SetActiveFieldBand use.
        /// </summary>
        protected RenderStyleType _renderStyleType = RenderStyleType.Pseudo;
        protected bool _isAutoApply;
        /// <summary>
        /// Raised by SetViewModelContext only after the new view model has received its input file,
        /// with that new view model as the argument.
        /// </summary>
        public EventHandler<ColorVMBase> RenderStyleChanged;
        /// <summary>
        /// Raised by SetViewModelContext before the new view model gets its input file, so handlers
        /// can swap it in first.
        /// </summary>
        public EventHandler<ColorVMBase> ViewModelChanged;
        protected bool _isDefaultHillShadeEnabled;
        /// <summary>
        /// Each entry pairs a localized style name with the byte value of a RenderStyleType.
        /// Selections are matched by that byte value.
        /// </summary>
        protected KeyValueSelectorVm<string, byte> rgbDisplayModes = new KeyValueSelectorVm<string, byte>();
        /// <summary>
        /// Set in PopulateData to the inverse of the AlphaRender user preference. SaveRenderStyle
        /// negates it again when it stores RenderSettingInfo.EnableAlpha.
        /// </summary>
        protected bool enableAlpha = true;
        protected RasterFieldType[] _supportedFieldTypes = { RasterFieldType.Int16, RasterFieldType.Byte, RasterFieldType.Blob, RasterFieldType.Default };
        /// <summary>
        /// Starts at Visibility's default, Visible, and the constructor sets it to Hidden only for
        /// the classified style.
        /// </summary>
        private Visibility _isAutoApplyVisible;
        private RasterInfo _rasterInfo;
        public bool IsInitializing;
        /// <summary>
        /// Cleared by DisablePropChangedEvent and set again by EnablePropChangedEvent.
        /// </summary>
        protected bool EnablePropertyChngProcess = true;
        /// <summary>
        /// The field the map currently displays. RefreshMap compares it with newFieldIndex and then
        /// updates it.
        /// </summary>
        private int previousFieldIndex;
        /// <summary>
        /// The field last picked in the grid, set by GridFieldBandInfo_PropertyChanged.
        /// PopulateData seeds it with the same value as previousFieldIndex, so RefreshMap does
        /// nothing until a different field is chosen.
        /// </summary>
        private int newFieldIndex;

        /// <summary>
        /// The style must be stored before PopulateData runs, because the display-mode selection
        /// and the saved field/band lookup both read it. Registration with the mediator comes last,
        /// after the data is populated.
        /// </summary>
        protected ColorVMBase(string fileName, RenderStyleType renderstyle, bool isdefaultHillShadeEnabled = false)
        {
            HelpTopic = HelpTopic.ColorDetails;
            _renderStyleType = renderstyle;
            _isDefaultHillShadeEnabled = isdefaultHillShadeEnabled;
            PopulateData(fileName);
            _isAutoApply = PreferenceProvider.IsAutoApplyEnabled;
            // Classified editors hide the auto-apply toggle. Every other style leaves it at its
            // initial Visible value.
            if (renderstyle == RenderStyleType.Classified)
            {
                _isAutoApplyVisible = Visibility.Hidden;
            }

            ColorMediator.Instance.RegisterAdvancedColorViewModel(this);
        }

        [Browsable(false)]
        public virtual KeyValueSelectorVm<string, byte> RGBDisplayModes
        {
            get { return rgbDisplayModes; }
            set { rgbDisplayModes = value; }
        }

        [Browsable(false)]
        public virtual bool EnableAlpha
        {
            get { return enableAlpha; }
            set { enableAlpha = value; }
        }

        [Browsable(false)]
        public bool AutoApply
        {
            get { return _isAutoApply; }
            set
            {
                _isAutoApply = value;
                NotifyPropertyChanged("AutoApply");
            }
        }

        [Browsable(false)]
        public Visibility IsAutoApplyVisible
        {
            get { return _isAutoApplyVisible; }
            set
            {
                _isAutoApplyVisible = value;
                NotifyPropertyChanged("IsAutoApplyVisible");
            }
        }

        [Browsable(false)]
        public TeltaTro.Types.ITeltaTroPro CurrTeltaTroApplication { get; set; }

        public virtual ViewModels.CommonVM.InputSelector RasterInputSelector { get; set; }

        /// <summary>
        /// Takes the result of SelectedRaster.CloneWithAllFields, keeps only the fields the current
        /// style can render, rebuilds each kept field's band list, and returns that result with the
        /// filtered FieldList. A style outside the three handled cases leaves the field list empty,
        /// because filteredFields starts empty.
        /// </summary>
        public RasterViewModel SetFieldBandFilters()
        {
            RasterViewModel updatedRaster = (RasterViewModel)SelectedRaster.CloneWithAllFields();

            var filteredFields = new System.Collections.ObjectModel.ObservableCollection<RasterFieldViewModel>();

            switch (_renderStyleType)
            {
                case RenderStyleType.Pseudo:
                case RenderStyleType.RGB:
                    // Blob fields accept only Float bands and Int16 fields only Int bands. Band
                    // lists are rebuilt from GetAllBands.
                    filteredFields = new System.Collections.ObjectModel.ObservableCollection<RasterFieldViewModel>(updatedRaster.FieldList.Where(x => x.FieldType == RasterFieldType.Int16 || x.FieldType == RasterFieldType.Blob));
                    foreach (var field in filteredFields)
                    {
                        if (field.FieldType == RasterFieldType.Blob)
                        {
                            field.SupportedBandTypes = new List<RasterBandType>() { RasterBandType.Float };
                        }
                        else
                        {
                            field.SupportedBandTypes = new List<RasterBandType>() { RasterBandType.Int };
                        }
                        // Bands come from SelectedRaster by field index, not from the copied
                        // field. Each kept band is wrapped in a new RasterBandViewModel tied to
                        // the filtered field. For example, a Blob field whose bands are Float,
                        // Float and Int keeps the two Float bands.
                        var bands = SelectedRaster.GetAllBands(field.FieldIndex);
                        System.Collections.ObjectModel.ObservableCollection<RasterBandViewModel> filteredBandList = new System.Collections.ObjectModel.ObservableCollection<RasterBandViewModel>();
                        foreach (var band in bands)
                        {
                            if (field.SupportedBandTypes.Contains(band.BandType))
                            {
                                filteredBandList.Add(new RasterBandViewModel(band, field));
                            }
                        }
                        field.BandList = filteredBandList;
                    }
                    break;
                case RenderStyleType.Classified:
                    // Classified keeps Byte and Default fields. It filters each field's existing
                    // BandList, keeping Int bands and also bands whose type is Unknown.
                    filteredFields = new System.Collections.ObjectModel.ObservableCollection<RasterFieldViewModel>(updatedRaster.FieldList.Where(x => x.FieldType == RasterFieldType.Byte || x.FieldType == RasterFieldType.Default));
                    foreach (var field in filteredFields)
                    {
                        field.SupportedBandTypes = new List<RasterBandType>() { RasterBandType.Int };
                        var filteredBandList = new System.Collections.ObjectModel.ObservableCollection<RasterBandViewModel>(field.BandList.Where(x => x.BandType == RasterBandType.Int || x.BandType == RasterBandType.Unknown));
                        field.BandList = filteredBandList;
                    }
                    break;
            }

            updatedRaster.FieldList = filteredFields;

            return updatedRaster;
        }

        /// <summary>
        /// The order matters: the display modes depend on _renderStyleType, and the grid view model
        /// must exist before SetActiveFieldBand writes the saved selection into it.
        /// </summary>
        private void PopulateData(string fileName)
        {
            PopulateDisplayMode(fileName);
            _gridFieldBandVm = new FieldBandInfoListSingleSelectVm(null, null);
            _rasterInfo = RasterInfo.GetRasterInfo(fileName);
            // The field/band picker is shown when there are several fields, or when there is a
            // single field with several bands. With one field and two bands it is visible; with
            // one field and one band, or with no fields, it stays hidden.
            _gridFieldBandVm.IsVisible = _rasterInfo.FieldInfo.Count > 1;
            if (_rasterInfo.FieldInfo.Count == 1)
            {
                _gridFieldBandVm.IsVisible = _rasterInfo.FieldInfo[0].BandInfo.Count > 1;
            }
            SetActiveFieldBand(fileName, _renderStyleType);
            // Both indexes start equal, so the first RefreshMap call reports no field switch.
            previousFieldIndex = newFieldIndex = (int)(_gridFieldBandVm?.SelectedFieldIndex ?? 0);
            enableAlpha = !RasterConfig.GetUserPreferences().Handler.AlphaRender;
        }

        /// <summary>
        /// Offers modes based on the field types of the raster in GlobalRasterList that has this
        /// file name. If there is no Byte or Default field, including when there are no fields at
        /// all, Pseudo and RGB are offered. If all fields are Byte, or all are Default, only
        /// Classified is offered. Any mix, such as one Int16 field and one Byte field, offers every
        /// RenderStyleType value.
        /// </summary>
        private void PopulateDisplayMode(string fileName)
        {
            var applicableDisplayModes = new List<RenderStyleType>();
            var activeRaster = ViewModels.CommonVM.GlobalRasterContainer.GlobalRasterList.FirstOrDefault(x => x.FileName == fileName);
            if (!activeRaster.FieldList.Any(x => x.FieldType.Equals(RasterFieldType.Byte) || x.FieldType.Equals(RasterFieldType.Default)))
            {
                applicableDisplayModes = new List<RenderStyleType>() { RenderStyleType.Pseudo, RenderStyleType.RGB };
            }
            else if (activeRaster.FieldList.All(x => x.FieldType.Equals(RasterFieldType.Byte)))
            {
                applicableDisplayModes = new List<RenderStyleType>() { RenderStyleType.Classified };
            }
            else if (activeRaster.FieldList.All(x => x.FieldType.Equals(RasterFieldType.Default)))
            {
                applicableDisplayModes = new List<RenderStyleType>() { RenderStyleType.Classified };
            }
            else
            {
                applicableDisplayModes = Enum.GetValues(typeof(RenderStyleType)).Cast<RenderStyleType>().ToList();
            }

            // The enum name is the resource key for the display text, and the enum value,
            // converted to a byte, is the item value.
            var ekey = applicableDisplayModes.Cast<Enum>().Select<Enum, KeyValuePair<string, byte>>(e => new KeyValuePair<string, byte>(Strings.ResourceManager.GetString(e.ToString()), Convert.ToByte(e)));
            rgbDisplayModes.SetValue(ekey);
            // Selects the entry whose byte value equals the current style.
            rgbDisplayModes.SelectedIndex = rgbDisplayModes.ItemSource.IndexOf(rgbDisplayModes.ItemSource.FirstOrDefault(x => x.Value.Equals((byte)_renderStyleType)));
        }

        /// <summary>
        /// Finds the map table by comparing its image file name with the given name, ignoring case.
        /// It then runs a MapBasic Refresh Display Table command on that table's alias.
        /// </summary>
        protected void RefreshTable(string fileName)
        {
            var mapTable = MiUtility.Instance.TableList.Where(v => v.ImageFileName.ToLower().Equals((fileName.ToLower()))).FirstOrDefault();
            MiMapBasicUtility.ExecuteMapBasicCommand("Refresh Display Table " + mapTable.TableAlias);
        }

        /// <summary>
        /// The file name is read before OnRequestCleanup runs. The hill-shade flag defaults to
        /// false when no default hill-shade preference exists. IsInitializing is set on this
        /// outgoing view model, not on the new one, before the new one receives its input file. The
        /// new view model is returned to the caller.
        /// </summary>
        public ColorVMBase SetViewModelContext(RenderStyleType renderStyle)
        {
            string filename = SelectedRaster.FileName;
            bool isDefaulHillshadeEnabled = false;
            if (PreferenceProvider.DefaultHillShadeInfo != null)
            {
                isDefaulHillshadeEnabled = PreferenceProvider.DefaultHillShadeInfo.IsHillShadeEnabled;
            }

            OnRequestCleanup();
            var vm = CreateViewModelContext(renderStyle, filename, isDefaulHillshadeEnabled);
            if (ViewModelChanged != null)
            {
                ViewModelChanged(this, vm);
            }
            IsInitializing = true;
            vm.RaiseInputFileSelected(filename);
            if (RenderStyleChanged != null)
            {
                RenderStyleChanged(this, vm);
            }

            return vm;
        }

        /// <summary>
        /// Empty hook that subclasses override. SetViewModelContext calls it on the newly created
        /// view model with the active file name.
        /// </summary>
        protected virtual void RaiseInputFileSelected(string filename)
        {
        }

        /// <summary>
        /// Records the picked field for a later RefreshMap call and persists the selection right
        /// away. It does not itself check whether the map needs reopening.
        /// </summary>
        protected virtual void GridFieldBandInfo_PropertyChanged()
        {
            newFieldIndex = _gridFieldBandVm.SelectedFieldVm.FieldIndex;
            SaveRenderStyle();
        }

        /// <summary>
        /// Does nothing when SelectedRaster has no file name. Otherwise it builds a setting with
        /// one definition, keyed Pseudo for the pseudo style and Palette for both RGB and
        /// classified. That definition is read back by SetActiveFieldBand.
        /// </summary>
        protected void SaveRenderStyle()
        {
            var fileName = SelectedRaster.FileName;
            if (fileName != null)
            {
                var renderSetting = new RenderSettingInfo
                {
                    ActiveRenderStyleType = _renderStyleType,
                    EnableAlpha = !this.enableAlpha,
                    RenderStyleDefinitionInfo = new Dictionary<RenderComponent, RenderDefinitionInfo>
                        {
                            {
                                _renderStyleType == RenderStyleType.Pseudo ? RenderComponent.Pseudo : RenderComponent.Palette,
                                new RenderDefinitionInfo
                                {
                                    FieldId = (int)_gridFieldBandVm.SelectedFieldIndex,
                                    BandId = (int)_gridFieldBandVm.SelectedBandIndex,
                                    TransformName = RenderDefinitionInfo.GetTransformName(RenderComponent.Pseudo)
                                }
                            }
                        }
                };

                // The setting is persisted before the mediator is told, so listeners that reload
                // the render style see the new field and band.
                new RasterGhxOperation().SaveRenderStyle(fileName, renderSetting);

                MiMapBasicUtility.ExecuteMapBasicCommand("run menu command 610");
                // Broadcasts a FieldBandMapping change from the Advanced control. Listeners handle
                // it in UpdateColorSettingFromMenu.
                ColorMediator.Instance.NotifyChange(new ColorChangeInfo
                {
                    ActiveFileName = SelectedRaster.FileName,
                    ColorChangeType = ColorChangeType.FieldBandMapping,
                    RenderSetting = renderSetting
                }, ColorControlType.Advanced);
            }
        }

        /// <summary>
        /// Restores the grid selection only when the saved active style equals the requested one
        /// and is Pseudo or Classified. Pseudo reads the Pseudo definition and Classified reads the
        /// Palette definition. RGB, a mismatch, or no saved setting leaves the selection unchanged.
        /// For example, a saved Pseudo setting with FieldId 1 and BandId 0 sets SelectedFieldIndex
        /// to 1 and selects the field whose FieldIndex is 1.
        /// </summary>
        public void SetActiveFieldBand(string fileName, RenderStyleType renderStyleType)
        {
            RenderSettingInfo renderSetting = new RasterGhxOperation().GetRenderStyle(fileName);
            if (renderSetting != null)
            {
                if (renderSetting.ActiveRenderStyleType.Equals(RenderStyleType.Pseudo) && renderStyleType.Equals(RenderStyleType.Pseudo))
                {
                    _gridFieldBandVm.SelectedFieldIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Pseudo].FieldId;
                    _gridFieldBandVm.SelectedBandIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Pseudo].BandId;
                    // Field and band view models are matched only when the grid already has a
                    // loaded field list. Otherwise only the numeric indexes change.
                    if (_gridFieldBandVm.SelectedRasterVm?.FieldList?.Count > 0)
                    {
                        _gridFieldBandVm.SelectedFieldVm = _gridFieldBandVm.SelectedRasterVm?.FieldList?.FirstOrDefault(x => x.FieldIndex == (int)_gridFieldBandVm.SelectedFieldIndex);
                        _gridFieldBandVm.SelectedBandVm = _gridFieldBandVm.SelectedFieldVm?.BandList?.FirstOrDefault(x => x.BandIndex == (int)_gridFieldBandVm.SelectedBandIndex);
                    }
                }
                else if (renderSetting.ActiveRenderStyleType.Equals(RenderStyleType.Classified) && renderStyleType.Equals(RenderStyleType.Classified))
                {
                    _gridFieldBandVm.SelectedFieldIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Palette].FieldId;
                    _gridFieldBandVm.SelectedBandIndex = (uint)renderSetting.RenderStyleDefinitionInfo[RenderComponent.Palette].BandId;
                    // The null-conditional lookups leave SelectedFieldVm or SelectedBandVm null
                    // when no field or band has the saved index.
                    _gridFieldBandVm.SelectedFieldVm = _gridFieldBandVm.SelectedRasterVm?.FieldList?.FirstOrDefault(x => x.FieldIndex == (int)_gridFieldBandVm.SelectedFieldIndex);
                    _gridFieldBandVm.SelectedBandVm = _gridFieldBandVm.SelectedFieldVm?.BandList?.FirstOrDefault(x => x.BandIndex == (int)_gridFieldBandVm.SelectedBandIndex);
                }
            }
        }

        /// <summary>
        /// Maps each style to its concrete editor. The classified editor takes no hill-shade flag,
        /// and any other style value returns null.
        /// </summary>
        public static ColorVMBase CreateViewModelContext(RenderStyleType renderStyle, string activeFileName, bool isDefaultHillShadeEnabled)
        {
            ColorVMBase viewModel = null;
            switch (renderStyle)
            {
                case RenderStyleType.Classified:
                    viewModel = new ViewModels.ClassifiedColorVM(activeFileName);
                    break;
                case RenderStyleType.Pseudo:
                    viewModel = new ViewModels.ColorTableViewModel(activeFileName, isDefaultHillShadeEnabled);
                    break;
                case RenderStyleType.RGB:
                    viewModel = new ViewModels.RGBColorVm(activeFileName, isDefaultHillShadeEnabled);
                    break;
            }

            return viewModel;
        }

        /// <summary>
        /// A saved render style wins. Otherwise the default is Pseudo, unless the first field whose
        /// type is listed in the comma-separated AllowedFieldTypeForColor setting is Byte
        /// (Classified) or Blob (RGB). For example, with the setting "Int16,Blob" and fields Byte
        /// then Blob, Blob is the first allowed field, so the result is RGB.
        /// </summary>
        public static RenderStyleType GetRenderStyle(string gridFileName)
        {
            RenderStyleType returnRenderStyle = RenderStyleType.Pseudo;
            RenderSettingInfo retrievedRenderSettings = new RasterGhxOperation().GetRenderStyle(gridFileName);
            if (retrievedRenderSettings != null)
            {
                returnRenderStyle = retrievedRenderSettings.ActiveRenderStyleType;
            }
            else
            {
                // The raster info is disposed when this block ends, on both return paths.
                using (RasterInfo rasterInfo = RasterInfo.GetRasterInfo(gridFileName))
                {
                    // Default Render alorightm
                    string[] allowedFieldTypesForColor = RasterConfiguration.AppSettings["AllowedFieldTypeForColor"].Split(',');
                    // Each configured name must be a RasterFieldType member name, because
                    // Enum.Parse throws otherwise.
                    object[] allowedRasterFieldType = allowedFieldTypesForColor.Select(x => Enum.Parse(typeof(RasterFieldType), x)).ToArray();

                    if (rasterInfo != null && rasterInfo.FieldInfo != null && rasterInfo.FieldInfo.Count > 0)
                    {
                        var rasterFieldInfo = rasterInfo.FieldInfo.FirstOrDefault(x => allowedRasterFieldType.Contains(x.Type));
                        if (rasterFieldInfo != null)
                        {
                            if (rasterFieldInfo.Type.Equals(RasterFieldType.Byte))
                            {
                                returnRenderStyle = RenderStyleType.Classified;
                            }
                        }
                        if (rasterFieldInfo != null)
                        {
                            if (rasterFieldInfo.Type.Equals(RasterFieldType.Blob))
                            {
                                //Blob image
                                returnRenderStyle = RenderStyleType.RGB;
                            }
                        }
                        return returnRenderStyle;
                    }
                }
            }

            return returnRenderStyle;
        }

        /// <summary>
        /// Returns true when no field switch happened or the two fields share geometry. Fields are
        /// looked up by position in FieldInfo using the field indexes. Any difference in cell size
        /// or origin asks to reopen the map. For example, switching from a 30x30 cell field to a
        /// 10x10 cell field prompts the user. previousFieldIndex advances even when the user
        /// declines and false is returned.
        /// </summary>
        protected bool RefreshMap()
        {
            bool result = true;
            if (_rasterInfo != null && previousFieldIndex != newFieldIndex)
            {
                var existingCellSizeX = _rasterInfo.FieldInfo[previousFieldIndex].CellSizeX;
                var existingCellSizeY = _rasterInfo.FieldInfo[previousFieldIndex].CellSizeY;
                var existingOriginX = _rasterInfo.FieldInfo[previousFieldIndex].OriginX;
                var existingOriginY = _rasterInfo.FieldInfo[previousFieldIndex].OriginY;

                var newCellSizeX = _rasterInfo.FieldInfo[newFieldIndex].CellSizeX;
                var newCellSizeY = _rasterInfo.FieldInfo[newFieldIndex].CellSizeY;
                var newOriginX = _rasterInfo.FieldInfo[newFieldIndex].OriginX;
                var newOriginY = _rasterInfo.FieldInfo[newFieldIndex].OriginY;

                if (!(existingCellSizeX.Equals(newCellSizeX)
                    && existingOriginX.Equals(newOriginX)
                    && existingCellSizeY.Equals(newCellSizeY)
                    && existingOriginY.Equals(newOriginY)))
                {
                    result = CloseAndReopenMap();
                }

                previousFieldIndex = newFieldIndex;
            }

            return result;
        }

        /// <summary>
        /// Only on Yes does it close the map table, register the raster image into the table file
        /// again, reopen the table and open a new map from its alias. On No, no command runs and
        /// false is returned.
        /// </summary>
        protected bool CloseAndReopenMap()
        {
            //Show pop up to confirm.
            if (MessageBox.Show($"{Strings.ResourceManager.GetString("ConfirmFieldChangeColorEdit")}",
                    Strings.ResourceManager.GetString("TeltaTro_Raster_Title"),
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                var filename = SelectedRaster.FileName;
                var mapTableTemp = MiUtility.Instance.TableList.Where(v => v.ImageFileName.ToLower().Equals((filename.ToLower()))).FirstOrDefault();

                var tablepath = mapTableTemp.TableFileName;
                var tableAlias = mapTableTemp.TableAlias;

                MiMapBasicUtility.ExecuteMapBasicCommand($"Close Table {tableAlias}");
                MiMapBasicUtility.ExecuteMapBasicCommand($"Register Table \"{mapTableTemp.ImageFileName}\" type RASTER into \"{mapTableTemp.TableFileName}\"");
                MiMapBasicUtility.ExecuteMapBasicCommand($"Open Table \"{tablepath}\" Interactive");
                MiMapBasicUtility.ExecuteMapBasicCommand($"map from {tableAlias}");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unregisters from the mediator before the base close logic runs, undoing the registration
        /// made in the constructor.
        /// </summary>
        protected override void OnRequestClose()
        {
            ColorMediator.Instance.UnRegisterAdvancedColorViewModel();
            base.OnRequestClose();
        }

        /// <summary>
        /// Applies changes broadcast by other color controls. A DisplayMode change switches the
        /// editor only when the incoming style differs from the selected mode; the incoming style
        /// must match exactly one offered entry, or Single throws. A FieldBandMapping change for
        /// the same style restores the field and band here. For a different style it switches
        /// editors, but only when the change is for this raster's file. Other change types are
        /// ignored.
        /// </summary>
        internal virtual void UpdateColorSettingFromMenu(ColorChangeInfo info)
        {
            if (info.ColorChangeType.Equals(ColorChangeType.DisplayMode) && info.RenderSetting != null)
            {
                int index = rgbDisplayModes.ItemSource.IndexOf(rgbDisplayModes.ItemSource.Single(x => x.Value.Equals((byte)info.RenderSetting.ActiveRenderStyleType)));
                if (rgbDisplayModes.SelectedIndex != index)
                {
                    SetViewModelContext(info.RenderSetting.ActiveRenderStyleType);
                }
            }
            else if (info.ColorChangeType.Equals(ColorChangeType.FieldBandMapping) && info.RenderSetting != null)
            {
                if (RGBDisplayModes.SelectedValue.Value.Equals((byte)info.RenderSetting.ActiveRenderStyleType))
                {
                    // AutoApply is turned off around the restore and turned back on only if it was
                    // on. Each change goes through the property setter and raises its change
                    // notification.
                    bool autoApplyValue = AutoApply;
                    if (autoApplyValue)
                    {
                        AutoApply = false;
                    }

                    SetActiveFieldBand(info.ActiveFileName, info.RenderSetting.ActiveRenderStyleType);

                    if (autoApplyValue)
                    {
                        AutoApply = true;
                    }
                }
                else if (info.ActiveFileName == SelectedRaster.FileName)
                {
                    SetViewModelContext(info.RenderSetting.ActiveRenderStyleType);
                }
            }
        }

        /// <summary>
        /// Pairs with EnablePropChangedEvent. Calls don't nest: one enable after two disables sets
        /// the flag back to true.
        /// </summary>
        protected void DisablePropChangedEvent()
        {
            if (EnablePropertyChngProcess == true)
            {
                EnablePropertyChngProcess = false;
            }
        }

        protected void EnablePropChangedEvent()
        {
            EnablePropertyChngProcess = true;
        }

        /// <summary>
        /// Returns -1 for anything not found. RGB returns four values: field, red, green and blue
        /// band. Pseudo and Classified return two: field and band. Any other style returns two -1
        /// values.
        /// </summary>
        public static int[] GetDefaultRenderingFieldBandIndex(RenderStyleType renderStyle, RasterInfo rasterInfo)
        {
            int fieldIndex = -1, redFieldBandIndex = -1, greenFieldBandIndex = -1, blueFieldBandIndex = -1, attrBandIndex = -1;

            if (renderStyle.Equals(RenderStyleType.RGB))
            {
                // RGB prefers the first Blob field and finds bands by their Red, Green and Blue
                // data types, using band 0 for a missing colour.
                var imageField = rasterInfo.FieldInfo.FirstOrDefault(x => x.Type.Equals(RasterFieldType.Blob));
                if (imageField != null)
                {
                    fieldIndex = rasterInfo.FieldInfo.IndexOf(imageField);
                    var redBand = imageField.BandInfo.FirstOrDefault(x => x.DataType.Equals(RasterBandDataType.Red));
                    if (redBand != null)
                    {
                        redFieldBandIndex = imageField.BandInfo.IndexOf(redBand);
                    }
                    else
                    {
                        redFieldBandIndex = 0;
                    }
                    var greenBand = imageField.BandInfo.FirstOrDefault(x => x.DataType.Equals(RasterBandDataType.Green));
                    if (greenBand != null)
                    {
                        greenFieldBandIndex = imageField.BandInfo.IndexOf(greenBand);
                    }
                    else
                    {
                        greenFieldBandIndex = 0;
                    }
                    var blueBand = imageField.BandInfo.FirstOrDefault(x => x.DataType.Equals(RasterBandDataType.Blue));
                    if (blueBand != null)
                    {
                        blueFieldBandIndex = imageField.BandInfo.IndexOf(blueBand);
                    }
                    else
                    {
                        blueFieldBandIndex = 0;
                    }
                }
                else
                {
                    // With no Blob field, the first Int16 field supplies bands 0, 1 and 2, each
                    // clamped to the previous one. Two bands give 0, 1, 1, and one band gives 0,
                    // 0, 0. The values are set this way even when the field has no bands.
                    var imageField2 = rasterInfo.FieldInfo.FirstOrDefault(x => x.Type.Equals(RasterFieldType.Int16));
                    if (imageField2 != null)
                    {
                        fieldIndex = rasterInfo.FieldInfo.IndexOf(imageField2);
                        redFieldBandIndex = 0;
                        greenFieldBandIndex = imageField2.BandInfo.Count > 1 ? 1 : redFieldBandIndex;
                        blueFieldBandIndex = imageField2.BandInfo.Count > 2 ? 2 : greenFieldBandIndex;
                    }
                }
                return new int[] { fieldIndex, redFieldBandIndex, greenFieldBandIndex, blueFieldBandIndex };
            }

            else if (renderStyle.Equals(RenderStyleType.Pseudo))
            {
                // Pseudo uses the first Int16 field and Classified the first Byte field. The band
                // is 0 only when that field has at least one band.
                var imageField = rasterInfo.FieldInfo.FirstOrDefault(x => x.Type.Equals(RasterFieldType.Int16));

                if (imageField != null)
                {
                    fieldIndex = rasterInfo.FieldInfo.IndexOf(imageField);
                    if (imageField.BandInfo.Count > 0)
                    {
                        attrBandIndex = 0;
                    }
                }
            }

            else if (renderStyle.Equals(RenderStyleType.Classified))
            {
                var imageField = rasterInfo.FieldInfo.FirstOrDefault(x => x.Type.Equals(RasterFieldType.Byte));

                if (imageField != null)
                {
                    fieldIndex = rasterInfo.FieldInfo.IndexOf(imageField);
                    if (imageField.BandInfo.Count > 0)
                    {
                        attrBandIndex = 0;
                    }
                }
            }
            return new int[] { fieldIndex, attrBandIndex };
        }
    }
}
