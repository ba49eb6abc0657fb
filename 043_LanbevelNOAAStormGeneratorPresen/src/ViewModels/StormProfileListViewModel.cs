/*
 * Lists the .noaa.zip storm profiles in the parent's CurrentFolder and runs actions on them.
 * Selecting an item sets the parent's CurrentProject to that zip's full path and opens it to show
 * a rainfall summary. Delete, Duplicate and Edit then work through CurrentProject rather than
 * through the selected name. Generate starts a fresh NOAAData under a numbered, dated name and
 * opens the input view. Choosing a new folder saves the ini settings and reloads the list.
 */
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class StormProfileListViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private MainViewModel _parent;

        private ObservableCollection<string> _stormProfiles;
        public ObservableCollection<string> StormProfiles
        {
            get { return _stormProfiles; }
            set { _stormProfiles = value; RaisePropertyChanged(nameof(StormProfiles)); }
        }

        private string _eventSummary;
        public string EventSummary { get { return _eventSummary; } set { _eventSummary = value; RaisePropertyChanged(nameof(EventSummary)); } }

        /// <summary>
        /// Setting this also opens the chosen project, so it moves the parent's CurrentProject as a
        /// side effect.
        /// </summary>
        private string _stormProfilesSelectedItem;
        public string StormProfilesSelectedItem
        {
            get { return _stormProfilesSelectedItem; }
            set
            {
                _stormProfilesSelectedItem = value;
                RaisePropertyChanged(nameof(StormProfilesSelectedItem));
                UpdateEventSummary(_stormProfilesSelectedItem);
            }
        }

        public string CurrentFolder
        {
            get { return _parent.CurrentFolder; }
            set
            {
                _parent.CurrentFolder = value;
                RaisePropertyChanged(nameof(CurrentFolder));
            }
        }

        public ICommand CommandGenerate { get; }
        public ICommand CommandEdit { get; }
        public ICommand CommandDelete { get; }
        public ICommand CommandDuplicate { get; }
        public ICommand CommandClose { get; }
        public ICommand CommandSelectCurrentFolder { get; }
        public ICommand CommandRefresh { get; }
        public ICommand CommandImport { get; }

        public StormProfileListViewModel(MainViewModel parent)
        {
            _parent = parent;

            CommandGenerate = new GalaSoft.MvvmLight.Command.RelayCommand(GenerateCommand);
            CommandEdit = new GalaSoft.MvvmLight.Command.RelayCommand(EditCommand);
            CommandDelete = new GalaSoft.MvvmLight.Command.RelayCommand(DeleteCommand);
            CommandDuplicate = new GalaSoft.MvvmLight.Command.RelayCommand(DuplicateCommand);
            CommandSelectCurrentFolder = new GalaSoft.MvvmLight.Command.RelayCommand(SelectCurrentFolderCommand);
            CommandRefresh = new GalaSoft.MvvmLight.Command.RelayCommand(PopulateStormProfiles);
            CommandImport = new GalaSoft.MvvmLight.Command.RelayCommand(ImportCommand);

            Init();
        }

        private void Init()
        {
            PopulateStormProfiles();
        }
        /// <summary>
        /// A new collection is created on each call, so this also serves the refresh command. Names
        /// are shown through GetNOAAFilename, and a missing folder makes Directory.GetFiles throw.
        /// </summary>
        private void PopulateStormProfiles()
        {
            StormProfiles = new ObservableCollection<string>();
            string[] fileEntries = System.IO.Directory.GetFiles(_parent.CurrentFolder, "*.noaa.zip");
            foreach (var fileName in fileEntries)
            {
                StormProfiles.Add(_parent.GetNOAAFilename(fileName));
            }
        }

        private void GenerateCommand()
        {
            // StormNo is incremented after use, so a counter of 7 yields "Storm #007" and leaves
            // 8. The characters '/' and ':' are replaced because the current culture's date text
            // may contain them.
            string name = string.Format("Storm #{0:000} - {1}",
                _parent.StormNo++, DateTime.Today);
            name = name.Replace('/', '_');
            name = name.Replace(':', '.');
            // Unlike UpdateEventSummary, this does not combine the name with CurrentFolder.
            _parent.CurrentProject = name + ".noaa.zip"; 
            _parent.NOAAData = new NOAAData();
            _parent.NOAAData.Init();

            _parent.PushView(new InputParamsView(), new InputParamsViewModel(_parent));
        }

        private void EditCommand()
        {
            if (_parent.OpenProject())
            {
                _parent.PushView(new InputParamsView(), new InputParamsViewModel(_parent));
            }
        }

        private void DeleteCommand()
        {
            if (!string.IsNullOrEmpty(_parent.CurrentProject))
            {
                // Deletes the file at CurrentProject, the last selection, then removes its display
                // name from the list and clears the summary. CurrentProject still holds the
                // deleted path afterward.
                MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(string.Format("Are you sure you want to delete {0}?", _parent.CurrentProject), "Confirm", System.Windows.MessageBoxButton.YesNo);
                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    try
                    {
                        System.IO.File.Delete(_parent.CurrentProject);
                        _stormProfiles.Remove(_parent.GetNOAAFilename(_parent.CurrentProject));
                        EventSummary = string.Empty;
                    }
                    catch (System.Exception e)
                    {
                        System.Windows.MessageBox.Show(e.Message);
                    }
                }
            }
        }

        private void DuplicateCommand()
        {
            if (!string.IsNullOrEmpty(_parent.CurrentProject))
            {
                try
                {
                    string f = _parent.GetNOAAFilename(_parent.CurrentProject);
                    string path;
                    // Appends "!" until the name is free: with "A", the file "A!.noaa.zip" is
                    // tried first; if it exists, f becomes "A!" and "A!!.noaa.zip" is tried next.
                    // The copy goes to the first free path.
                    while (System.IO.File.Exists(path = System.IO.Path.Combine(_parent.CurrentFolder, string.Format("{0}!.noaa.zip", f))))
                    {
                        f += "!";
                    }

                    System.IO.File.Copy(_parent.CurrentProject, path);
                    // The added entry matches the copy's file name without the extension.
                    _stormProfiles.Add(string.Format("{0}!", f));
                }
                catch (System.Exception e)
                {
                    System.Windows.MessageBox.Show(e.Message);
                }
            }
        }

        private void ImportCommand()
        {
            // On success the parent closes with 1; nothing is shown when opening fails.
            if (_parent.OpenProject())
            {
                _parent.Close(1);
            }
        }

        private void SelectCurrentFolderCommand()
        {
            string folder;
            if (SelectFolderDialog(CurrentFolder, out folder))
            {
                CurrentFolder = folder;

                _parent.SaveIni();

                PopulateStormProfiles();
            }
        }

        /// <summary>
        /// On cancel, folder is set to an empty string and false is returned, so the caller keeps
        /// the previous folder.
        /// </summary>
        public bool SelectFolderDialog(string initialDirectory, out string folder)
        {
            FolderBrowserDialog openFolderDialog = new FolderBrowserDialog();
            openFolderDialog.SelectedPath = initialDirectory;
            if (openFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                folder = openFolderDialog.SelectedPath;
                return true;
            }

            folder = "";
            return false;
        }

        private void UpdateEventSummary(string selectedItem)
        {
            // The full path is rebuilt from CurrentFolder and the display name, so the zip must
            // still exist there; if OpenProject fails, a fixed message replaces the summary.
            _parent.CurrentProject = System.IO.Path.Combine(_parent.CurrentFolder, string.Format("{0}.noaa.zip", selectedItem));
            if (_parent.OpenProject())
            {
                EventSummary = Summary();
            }
            else
            {
                EventSummary = "Invalid NOAA zip file.";
            }
        }

        private string Summary()
        {
            // Coordinates use four decimals. Any precipitation type other than Precipitation is
            // shown as "Rainfall", and any series type other than AnnualMaximum as "Partial
            // duration".
            StringBuilder ss = new StringBuilder(string.Format("Latitude\n{0:0.0000}\n\n", _parent.NOAAData.RainfallData._latitude));
            ss.Append(string.Format("Longitude\n{0:0.0000}\n\n", _parent.NOAAData.RainfallData._longitude));
            ss.Append(string.Format("Precipitation type\n{0}\n\n", _parent.NOAAData.RainfallData._precipitationType == PrecipType.Precipitation ? "Precipitation" : "Rainfall"));
            ss.Append(string.Format("Data type\n{0}\n\n", _parent.NOAAData.RainfallData._dataType));
            ss.Append(string.Format("Timeseries type\n{0}\n\n", _parent.NOAAData.RainfallData._timeSeriesType == TSType.AnnualMaximum ? "Annual maximum" : "Partial duration"));
            ss.Append(string.Format("Unit\n{0}\n\n", _parent.NOAAData.RainfallData._unit));

            return ss.ToString();
        }
    }
}
