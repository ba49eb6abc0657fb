/*
 * Drives a popup menu for hill shading of the active raster file: the user picks a sun azimuth and
 * elevation and toggles sun shade and highlight. Opening the menu loads the file's saved HillShade
 * into the shared _hillShadeInfo and keeps a deep clone so ResetToOriginalHillShadeSetting can
 * restore it. Each change command edits _hillShadeInfo, saves it through GhxHelper, runs a
 * MapBasic command when the ExecuteMapBasicCommand delegate is set, and passes the setting to
 * HillShadeMediator. The azimuth, elevation and default commands are enabled only when the
 * selected file matches a raster item whose active render type is Pseudo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class HillShadeMenuVm : PopupViewModelBase
    {
        private ICommand _azimuthChangeCommand;
        private ICommand _elevationChangeCommand;
        private ICommand _hillShadeMenuCommand;
        private ICommand _defaultHillShadeCommand;
        /// <summary>
        /// Working setting edited by the menu; null until a file with a saved setting is opened or
        /// a setter or command creates one.
        /// </summary>
        private HillShade _hillShadeInfo;
        /// <summary>
        /// Snapshot taken on open and after applying defaults; the reset method writes it back.
        /// </summary>
        private HillShade _originalHillShadeInfo;
        /// <summary>
        /// File captured when the menu opens; it is the key for loading, saving and the
        /// CanApplyHillShade lookup.
        /// </summary>
        private string _selectedFileName;

        public IEnumerable<KeyValuePair<string, int>> AzimuthList { get; private set; }

        public IEnumerable<KeyValuePair<string, int>> ElevationList { get; private set; }

        public Func<String> ActiveFileNameExtractor;
        public Action<String> ExecuteMapBasicCommand;

        public KeyValuePair<string, int>? SelectedAzimuth
        {
            get
            {
                // Matches on the azimuth cast to int, so a stored 45 selects the entry whose value
                // is 45; with no match FirstOrDefault yields a default pair (null key, 0) rather
                // than null.
                return _hillShadeInfo != null
                    ? HillShadeVm.PopulateAzimuth()
                        .FirstOrDefault<KeyValuePair<string, int>>(x => x.Value.Equals((int)_hillShadeInfo.Azimuth))
                    : default(KeyValuePair<string, int>?);
            }
        }

        public KeyValuePair<string, int>? SelectedElevation
        {
            get
            {
                KeyValuePair<string, int>? keyValuePair2;
                if (_hillShadeInfo != null)
                {
                    try
                    {
                        // Same lookup against the elevation list, e.g. an inclination of 60
                        // selects "Elevation_60"; any exception during the lookup yields null.
                        keyValuePair2 = new KeyValuePair<string, int>?(PopulateElevation()
                            .FirstOrDefault<KeyValuePair<string, int>>(x => x.Value.Equals((int)_hillShadeInfo.Inclination)));
                    }
                    catch (Exception)
                    {
                        KeyValuePair<string, int>? nullable = null;
                        keyValuePair2 = nullable;
                    }
                }
                else
                {
                    return null;
                }
                return keyValuePair2;
            }
        }

        public bool IsSunShadeEnabled
        {
            get { return _hillShadeInfo != null && _hillShadeInfo.IsHillShadeEnabled; }
            set
            {
                // With no loaded setting, turning sun shade on or off creates one with 45 for
                // inclination and azimuth and 50 for intensity, saturation and shadow.
                if (_hillShadeInfo == null)
                    _hillShadeInfo = new HillShade() {Inclination = 45, Intensity = 50, Saturation = 50, Shadow = 50, Azimuth = 45};

                _hillShadeInfo.IsHillShadeEnabled = value;
                NotifyPropertyChanged("IsSunShadeEnabled");
                    // The highlight flag follows the sun-shade flag, so this also creates
                    // HighlightInfo when it is missing.
                    IsHighlightEnabled = value;
            }
        }

        public bool IsHighlightEnabled
        {
            get { return _hillShadeInfo != null && _hillShadeInfo.HighlightInfo != null && _hillShadeInfo.HighlightInfo.IsHighlightEnabled; }
            set
            {
                // Unlike the sun-shade setter, this creates a HillShade without default values;
                // only the new HighlightInfo gets 45/45/50.
                _hillShadeInfo = _hillShadeInfo ?? new HillShade();
                if (_hillShadeInfo.HighlightInfo == null)
                    _hillShadeInfo.HighlightInfo = new Highlight() { Azimuth = 45, Inclination = 45, Intensity = 50 };

                _hillShadeInfo.HighlightInfo.IsHighlightEnabled = value;
                NotifyPropertyChanged("IsHighlightEnabled");
            }
        }

        public ICommand AdvancedHillShadeCommand { get; private set; }

        public ICommand AzimuthChangeCommand
        {
            get
            {
                // Created on first access and cached; CanApplyHillShade decides whether it can
                // run.
                return _azimuthChangeCommand ?? (_azimuthChangeCommand = new RelayCommand(OnChangeAzimuth, CanApplyHillShade));
            }
        }

        public ICommand ElevationChangeCommand
        {
            get
            {
                return _elevationChangeCommand ?? (_elevationChangeCommand = new RelayCommand(OnChangeElevation, CanApplyHillShade));
            }
        }


        public ICommand HillShadeMenuCommand
        {
            get { return _hillShadeMenuCommand ?? (_hillShadeMenuCommand = new RelayCommand(OnOpenHillShadeMenu)); }
        }

        public ICommand DefaultHillShadeCommand
        {
            get
            {
                return _defaultHillShadeCommand ?? (_defaultHillShadeCommand = new RelayCommand(OnApplyHillShadeDefaultSetting, CanApplyHillShade));
            }
        }

        public HillShadeMenuVm(ICommand advancedOptionCommand)
        {
            AdvancedHillShadeCommand = advancedOptionCommand;
            AzimuthList = HillShadeVm.PopulateAzimuth();
            ElevationList = PopulateElevation();
            // Registers this instance with the HillShadeMediator singleton, which the update
            // methods also notify.
            HillShadeMediator.Instance.RegisterHillShadeMenuViewModel(this);
        }

        private void OnOpenHillShadeMenu(object param)
        {
            // Clears the previous file's state first, so a file with no saved setting shows
            // nothing selected.
            _hillShadeInfo = null;
            _originalHillShadeInfo = null;
            if (ActiveFileNameExtractor != null)
            {
                // When no extractor is set, the file name from the previous open is kept.
                _selectedFileName = ActiveFileNameExtractor();
            }
            if (!string.IsNullOrEmpty(_selectedFileName))
            {
                _hillShadeInfo = GhxHelper.LoadHillShadeSetting(_selectedFileName);
                if (_hillShadeInfo != null)
                {
                    // A deep clone, so later edits to _hillShadeInfo leave the snapshot unchanged.
                    _originalHillShadeInfo = _hillShadeInfo.DeepClone();
                }
            }

            NotifyPropertyChanged(() => SelectedAzimuth);
            NotifyPropertyChanged(() =>SelectedElevation);
            NotifyPropertyChanged(() => IsSunShadeEnabled);
            NotifyPropertyChanged(() => IsHighlightEnabled);
            // Makes WPF re-query CanExecute, since CanApplyHillShade depends on the file name just
            // read.
            CommandManager.InvalidateRequerySuggested();
        }

        private bool CanApplyHillShade(object param)
        {
            if (!string.IsNullOrEmpty(_selectedFileName))
            {
                // Exact match on the full name; a file not in BaseVm.RasterItems disables the
                // commands.
                var rasterItem = BaseVm.RasterItems.FirstOrDefault(x => x.RasterItemFullName == _selectedFileName);
                if (rasterItem != null)
                {
                    return rasterItem.ActiveRenderType.Equals(RenderStyleType.Pseudo);
                }
            }
            return false;
        }

        private void OnApplyHillShadeDefaultSetting(object param)
        {
            var hillShadeInfo = _hillShadeInfo ?? new HillShade();

            // The command parameter is parsed as an int: 1 writes the sun-shade flag, 2 the
            // highlight flag, and any other number changes nothing but still saves.
            switch (int.Parse(param.ToString()))
            {
                case 1:
                    hillShadeInfo.IsHillShadeEnabled = IsSunShadeEnabled;
                    break;
                case 2:
                    hillShadeInfo.HighlightInfo.IsHighlightEnabled = IsHighlightEnabled;
                    break;
            }
            GhxHelper.SaveHillShadeSetting(hillShadeInfo, _selectedFileName, 0, 0);
            if (hillShadeInfo != null)
            {
                // The saved state becomes the new baseline for resetting.
                _originalHillShadeInfo = hillShadeInfo.DeepClone();
                    NotifyPropertyChanged(() => SelectedAzimuth);
                    NotifyPropertyChanged(() => SelectedElevation);
            }
            if (ExecuteMapBasicCommand != null)
            {
                // This is required to force redraw the raster
                RefreshTable(_selectedFileName);
                ExecuteMapBasicCommand("run menu command 610");
            }

            RaiseHillSettingUpdated();
        }

        public void OnChangeAzimuth(object param)
        {
            // The parameter must be a boxed KeyValuePair<string, int>, or the cast throws; -1 as
            // elevation leaves inclination unchanged.
            var item = (KeyValuePair<string, int>)param;
            UpdateHillShadeSetting(-1, item.Value);
        }

        public void OnChangeElevation(object param)
        {
            var item = (KeyValuePair<string, int>)param;
            // Only elevation is given, so the azimuth argument stays -1 and is not changed.
            UpdateHillShadeSetting(item.Value);
        }

        void RefreshTable(string fileName)
        {
            // Compares lowercased names on both sides and takes the first matching table, whose
            // alias goes into the Refresh Display Table command.
            var miTable = MiUtility.Instance.TableList.Where(v => v.ImageFileName.ToLower().Equals(fileName.ToLower())).FirstOrDefault();
            MiMapBasicUtility.ExecuteMapBasicCommand("Refresh Display Table " + miTable.TableAlias);
        }

        private void UpdateHillShadeSetting(int elevation = -1, int azimuth = -1)
        {
            // Assigns back to the field so a newly created setting becomes the working state.
            var hillShadeInfo = _hillShadeInfo = _hillShadeInfo ?? new HillShade();
            // Each azimuth or elevation change resets intensity, saturation and shadow to 50.
            hillShadeInfo.Intensity = 50;
            hillShadeInfo.Saturation = 50;
            hillShadeInfo.Shadow = 50;

            // -1 means "leave unchanged"; e.g. OnChangeAzimuth with value 90 calls (-1, 90),
            // setting only Azimuth to 90, and copies it to the highlight only while the highlight
            // is enabled.
            if (elevation != -1)
            {
                hillShadeInfo.Inclination = elevation;
                if (IsHighlightEnabled)
                    hillShadeInfo.HighlightInfo.Inclination = elevation;
            }
            if (azimuth != -1)
            {
                hillShadeInfo.Azimuth = azimuth;
                if (IsHighlightEnabled)
                    hillShadeInfo.HighlightInfo.Azimuth = azimuth;
            }

            // Any azimuth or elevation pick turns sun shade on.
            hillShadeInfo.IsHillShadeEnabled = true;
            GhxHelper.SaveHillShadeSetting(hillShadeInfo, _selectedFileName, 0, 0);
            if (ExecuteMapBasicCommand != null)
            {
                ExecuteMapBasicCommand("run menu command 610");
            }
            RaiseHillSettingUpdated();
        }

        private void RaiseHillSettingUpdated()
        {
            // Passes the working setting, not the snapshot.
            HillShadeMediator.Instance.NolifyChange(_hillShadeInfo);
        }

        internal IEnumerable<KeyValuePair<string, int>> PopulateElevation()
        {
            // Six fixed entries from 15 to 90 in steps of 15; the key strings are used as they
            // stand.
            var elevations = new List<KeyValuePair<string, int>>
            {
                new KeyValuePair<string, int>("Elevation_15", 15),
                new KeyValuePair<string, int>("Elevation_30", 30),
                new KeyValuePair<string, int>("Elevation_45", 45),
                new KeyValuePair<string, int>("Elevation_60", 60),
                new KeyValuePair<string, int>("Elevation_75", 75),
                new KeyValuePair<string, int>("Elevation_90", 90)
            };
            // A new list is built on each call, so entries are matched by value, not by reference.
            return elevations;
        }

        public void ResetToOriginalHillShadeSetting()
        {
            // Nothing to restore if no saved setting was loaded and no defaults were applied.
            if (_originalHillShadeInfo == null)
                return;
            GhxHelper.SaveHillShadeSetting(_originalHillShadeInfo, _selectedFileName, 0, 0);
            // Cloned again so later edits leave the snapshot unchanged and the reset can be
            // repeated.
            _hillShadeInfo = _originalHillShadeInfo.DeepClone();
            if (ExecuteMapBasicCommand != null)
            {
                ExecuteMapBasicCommand("run menu command 610");
            }
            // The mediator receives the snapshot object itself, while _hillShadeInfo holds a
            // separate copy.
            HillShadeMediator.Instance.NolifyChange(_originalHillShadeInfo);
        }
    }
}
