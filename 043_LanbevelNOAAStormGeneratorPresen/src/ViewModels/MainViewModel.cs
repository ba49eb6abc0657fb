/*
 * Holds the application's shell state: the current project path, the shared NOAAData that the step
 * view models read and write, a busy indicator, and a stack of views shown one at a time through
 * the View property. On construction it reads the ini file for the working folder and shows the
 * storm profile list. New creates a project name and default NOAAData, and Open rebuilds NOAAData
 * from the Project.json entry of the zip at CurrentProject; both then push the input-parameter
 * view. Child view models navigate with PushView and PopView, and Close records a result code
 * before closing the main window.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Lanbevel.NOAAStormGenerator.Business;
using Lanbevel.NOAAStormGenerator.Presentation.Infrastructure;
using Lanbevel.NOAAStormGenerator.Presentation.ViewModels.Interfaces;
using Lanbevel.NOAAStormGenerator.Presentation.Views;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.ViewModels
{
    public class MainViewModel : ViewModelBase, IShowProgressViewModel, IProjectViewModel
    {
        #region Private Fields

        private string _busyText;

        private bool _isBusy;

        private NOAAData _noaaData;

        private string _currentFolder;

        private string _currentProject;

        private UserControl _view;

        /// <summary>
        /// Counter that NewCommand uses to number project names; it starts at 0 and SaveIni does
        /// not write it.
        /// </summary>
        private int _stormNo;

        #endregion

        #region Public Fields

        public MainWindow MainWindow { get; set; }

        /// <summary>
        /// Set only by Close, just before the main window closes.
        /// </summary>
        public int ResultCode { get; private set; }

        /// <summary>
        /// Among these properties, only View, BusyText and IsBusy raise change notifications; the
        /// others are plain storage.
        /// </summary>
        public NOAAData NOAAData
        {
            get { return _noaaData; }
            set
            {
                _noaaData = value;
            }
        }

        public string CurrentFolder
        {
            get
            {
                return _currentFolder; 
            }
            set
            {
                _currentFolder = value;
            }
        }
        public string CurrentProject
        {
            get
            {
                return _currentProject;
            }
            set
            {
                _currentProject = value;
            }
        }

        public UserControl View
        {
            get
            {
                return _view;
            }
            set
            {
                _view = value;
                RaisePropertyChanged(nameof(View));
            }
        }

        public int StormNo
        {
            get
            {
                return _stormNo;
            }
            set
            {
                _stormNo = value;
            }
        }

        public string BusyText
        {
            get { return _busyText; }
            set
            {
                _busyText = value;
                RaisePropertyChanged(nameof(BusyText));
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }

        public System.Windows.Input.ICommand CommandNew { get; }

        public System.Windows.Input.ICommand CommandOpen { get; }

        public System.Windows.Input.ICommand CommandSave { get; }

        public System.Windows.Input.ICommand CommandSaveAs { get; }

        public System.Windows.Input.ICommand CommandClose { get; }

        public System.Windows.Input.ICommand CommandExit { get; }

        public System.Windows.Input.ICommand CommandHelp { get; }

        #endregion

        /// <summary>
        /// Navigation history whose top is the visible view; PushView adds to it, PopView removes
        /// from it and ResetView clears it.
        /// </summary>
        private Stack<UserControl> _views = new Stack<UserControl>();


        public MainViewModel()
        {
            CommandNew = new RelayCommand(NewCommand);
            CommandOpen = new RelayCommand(OpenCommand);
            CommandSave = new RelayCommand(SaveCommand);
            CommandSaveAs = new RelayCommand(SaveAsCommand);
            CommandClose = new RelayCommand(CloseCommand);
            CommandExit = new RelayCommand(ExitCommand);
            CommandHelp = new RelayCommand(HelpCommand);

            Init();
        }

        /// <summary>
        /// The ini file is read before the first view model is created, so CurrentFolder already
        /// holds its loaded or default value at that point.
        /// </summary>
        private void Init()
        {
            LoadIni();
            PushView(new StormProfileListView(), new StormProfileListViewModel(this));
        }

        private void LoadIni()
        {
            try
            {
                string path = Path.Combine(Directory.GetCurrentDirectory(), "NOAAStormGenerator.ini");
                // My Documents is the default, and it stays when the ini file is missing or
                // unreadable because the catch below ignores the error.
                CurrentFolder = DirectoryHelper.GetMyDocumentsPath();

                using (StreamReader sr = new StreamReader(File.OpenRead(path)))
                {
                    string line = null; ;
                    // Reading stops at the end of the file or at the first empty line.
                    while (!String.IsNullOrEmpty((line = sr.ReadLine())))
                    {
                        string[] parts = line.Split('=');
                        // A line with more than one '=' splits into three or more parts and is
                        // skipped; the key match ignores case, but neither part is trimmed.
                        if (parts.Length == 2)
                        {
                            string key = parts[0];
                            string value = parts[1];

                            if (key.ToLower() == "currentfolder")
                            {
                                CurrentFolder = value;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //if any error occurs; app should still run
            }
        }

        public void SaveIni()
        {
            try
            {
                // Writes only the CurrentFolder setting to the ini file in the current working
                // directory; errors are ignored so that saving settings cannot stop the app.
                using (StreamWriter sr = new StreamWriter(File.OpenWrite(Path.Combine(Directory.GetCurrentDirectory(), "NOAAStormGenerator.ini"))))
                {
                    sr.WriteLine(String.Format("CurrentFolder={0}", CurrentFolder));
                }
            }
            catch (Exception)
            {
                //if any error occurs; app should still run
            }
        }

        private void NewCommand()
        {
            // StormNo++ uses the current number and then increments it, and the 000 format pads
            // it, so the first project is Storm #000; the date text follows the current culture.
            string proj = string.Format("Storm #{0:000} - {1}", StormNo++, DateTime.Today);

            // Slashes and colons that the culture's date and time text may contain are replaced,
            // because Windows file names cannot hold them.
            proj = proj.Replace('/', '_');
            proj = proj.Replace(':', '.');
            // GetNOAAFilename strips this double extension off again.
            CurrentProject = proj + ".noaa.zip";
            NOAAData = new NOAAData();
            NOAAData.Init();

            PushView(new InputParamsView(), new InputParamsViewModel(this));
        }

        private void OpenCommand()
        {
            // The input view is pushed only when loading succeeds; on failure the current view
            // stays in place.
            if (OpenProject())
            {
                PushView(new InputParamsView(), new InputParamsViewModel(this));
            }
        }

        private void SaveCommand()
        {
        }

        private void SaveAsCommand()
        {           
        }

        private void CloseCommand()
        {
            ResetView();
        }

        private void ExitCommand()
        {
            Close(0);
        }

        /// <summary>
        /// Opens the online help address through Process.Start.
        /// </summary>
        private void HelpCommand()
        {
            Process.Start("https://help.example/display/infoworksicm/InfoWorks+ICM+Online+Help");
        }

        /// <summary>
        /// Rebuilds NOAAData from the Project.json entry of the zip archive at CurrentProject and
        /// returns true only when every step succeeds. Any exception, such as a missing archive,
        /// entry or key or a number that does not parse, is swallowed and gives false. NOAAData is
        /// replaced early, so after a false result it may hold a partly loaded project.
        /// </summary>
        public bool OpenProject()
        {
            bool b = false;

            try
            {
               
                using (ZipArchive archive = ZipFile.OpenRead(CurrentProject))
                {

                    var projectEntry = archive.GetEntry("Project.json");

                    using (var projectFile = new StreamReader(projectEntry?.Open()))
                    {
                        string jsonText = projectFile.ReadToEnd();
                        projectFile.Close();

                        var nObject = JObject.Parse(jsonText);

                        NOAAData = new NOAAData();

                        // A missing Version marks the older file layout, which the two legacy
                        // branches below handle.
                        string version = nObject["Version"]?.ToString();

                        NOAAData.Method = nObject["Method"]?.ToString();

                        NOAAData.MFactor = double.Parse(nObject["MFactor"]?.ToString());

                        NOAAData.RainfallData = nObject["RainfallData"]?.ToObject<RainfallData>();

                        NOAAData.XpxOutput = nObject["XpxOutput"].ToString();

                        NOAAData.Quartiles = nObject["Quartiles"].ToObject<List<string>>();

                        NOAAData.PercentOfOccurrence = nObject["PercentOfOccurrence"].ToObject<List<string>>();

                        NOAAData.Duration = nObject["Duration"].ToObject<List<string>>();

                        NOAAData.ARI = nObject["ARI"].ToObject<List<string>>();

                        if (string.IsNullOrEmpty(version))
                        {
                            // Older duration names are renamed in place, for example 24-hours
                            // becomes 24-hr; any other name triggers a notice but stays in the
                            // list.
                            for (int i = 0; i < NOAAData.Duration.Count; i++)
                            {
                                if (NOAAData.Duration[i] == "6-hours")
                                {
                                    NOAAData.Duration[i] = "6-hr";
                                }
                                else if (NOAAData.Duration[i] == "12-hours")
                                {
                                    NOAAData.Duration[i] = "12-hr";
                                }
                                else if (NOAAData.Duration[i] == "24-hours")
                                {
                                    NOAAData.Duration[i] = "24-hr";
                                }
                                else if (NOAAData.Duration[i] == "96-hours")
                                {
                                    NOAAData.Duration[i] = "96-hr";
                                }
                                else
                                {
                                    MessageBox.Show(NOAAData.Duration[i] + " has been removed. Please see standard durations.");
                                }
                            }
                        }

                        var temporal = nObject["TemporalDistribution"];
                        // The method string decides which distribution type the
                        // TemporalDistribution JSON is read into; an unknown method returns false.
                        if (NOAAData.Method == LookupData._method[0])
                        {
                            if (string.IsNullOrEmpty(version))
                            {
                                // Legacy ATLAS 14 files store the distribution field by field,
                                // with data for several pattern durations.
                                var atlas14 = new ATLAS14TemporalDistribution();
                                atlas14._distributionArea = int.Parse(temporal["_distributionArea"].ToString());
                                atlas14._reg = temporal["_reg"].ToString();
                                atlas14._region = temporal["_region"].ToString();
                                atlas14._volume = int.Parse(temporal["_volume"].ToString());
                                // The pattern duration is the first Duration entry as it is
                                // written in the file, because it is read from the JSON again and
                                // not from the renamed list. The Key of its lookup entry selects
                                // which element of the stored _data list is kept.
                                atlas14._patternDuration = nObject["Duration"].ToObject<List<string>>().FirstOrDefault();
                                int patDurInt = LookupData._patternDurations[atlas14._patternDuration].Key;
                                atlas14._data = temporal["_data"].ToObject<List<double[][][]>>()[patDurInt];

                                NOAAData.TemporalDistribution = atlas14;
                            }
                            else
                            {
                                // Newer files deserialize the whole distribution; a missing
                                // TemporalDistribution key leaves it null.
                                NOAAData.TemporalDistribution = temporal?.ToObject<ATLAS14TemporalDistribution>();
                            }
                        }
                        else if (NOAAData.Method == LookupData._method[1])
                        {
                            NOAAData.TemporalDistribution = temporal?.ToObject<NRCSTemporalDistribution>();
                        }
                        else if (NOAAData.Method == LookupData._method[2])
                        {
                            NOAAData.TemporalDistribution = temporal?.ToObject<HuffTemporalDistribution>();
                        }
                        else if (NOAAData.Method == LookupData._method[3])
                        {
                            NOAAData.TemporalDistribution = temporal?.ToObject<Bulletin75TemporalDistribution>();
                        }
                        else if (NOAAData.Method == LookupData._method[4])
                        {
                            NOAAData.TemporalDistribution = temporal?.ToObject<AlternatingBlockTemporalDistribution>();
                        }
                        else
                        {
                            return false;
                        } 

                        b = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return b;
        }

        /// <summary>
        /// The DataContext is set before View changes, so the view already has its view model when
        /// the change notification is raised.
        /// </summary>
        public void PushView(UserControl view, ViewModelBase viewModel)
        {
            _views.Push(view);

            view.DataContext = viewModel;

            View = view;
        }

        /// <summary>
        /// After the pop, the new top becomes the View; if the stack is now empty, View keeps
        /// showing the last control.
        /// </summary>
        public void PopView()
        {
            if (_views.Count > 0)
            {
                _views.Pop();
            }

            if (_views.Count > 0)
            {
                View = _views.Peek();
            }
        }

        /// <summary>
        /// Clears the project name and the whole history, then shows the storm profile list as the
        /// only entry; NOAAData is left as it was.
        /// </summary>
        public void ResetView()
        {
            CurrentProject = string.Empty;

            _views.Clear();

            PushView(new StormProfileListView(), new StormProfileListViewModel(this));
        }

        /// <summary>
        /// MainWindow must be assigned before this is called; ResultCode is set first so it can be
        /// read once the window has closed.
        /// </summary>
        public void Close(int resultCode)
        {
            ResultCode = resultCode;

            MainWindow.Close();
        }

        /// <summary>
        /// Removes the zip extension and then a trailing .noaa, so a path ending in Storm
        /// #001.noaa.zip gives Storm #001; a name without .noaa loses only its last extension.
        /// </summary>
        public string GetNOAAFilename(string path)
        {
            string filename = Path.GetFileNameWithoutExtension(path);
            if (!string.IsNullOrEmpty(filename) && filename.EndsWith(".noaa"))
            {
                int dotIdx = filename.LastIndexOf(".noaa");
                filename = filename.Remove(dotIdx);
            }
            return filename;
        }
    }
}
