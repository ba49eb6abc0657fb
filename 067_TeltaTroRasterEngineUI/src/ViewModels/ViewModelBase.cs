using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Base of the tools that turn one input file into one output file (convert, import, hill
    /// shade, gridding). It holds the input file list (the rasters open in the host, filtered by
    /// <see cref="FilterInputFile"/>), the output file and its settings, and the fields and bands of
    /// the input. <see cref="ApplyOperation()"/> runs <see cref="RasterOperation(string, string, string, bool, RasterOperationTracker, IRasterProgressTracker, OperationUnit)"/>
    /// as a background task on the selected input and then <see cref="DisplayRaster"/> opens the output.
    /// </summary>
    public class ViewModelBase : BaseVm, IDisposable
    {
        protected SelectorFileUploadVM _recentInputFileUpload;
        protected FileUploadVM _outputFileUpload;
        protected OutputSetting _outputSetting;
        protected FieldBandInfoListSingleSelectVM _gridFieldBandVm;
        protected List<RasterFieldType> _inputFileSupportedFieldTypes;
        protected CancellationTokenSource _cancellationTokenSource;
        protected CancellationToken _token;
        private readonly FileUIEventArgs _inputFileArgs;
        private readonly bool _finalizeFirstBand;
        private readonly List<RasterBandType> _allowedBandTypes;

        public ViewModelBase(IEnumerable<string> filenames = null, List<RasterFieldType> fieldTypes = null, bool finalizeFirstBand = true, List<RasterBandType> allowedBandTypes = null)
        {
            _inputFileSupportedFieldTypes = fieldTypes ?? new List<RasterFieldType>();
            _finalizeFirstBand = finalizeFirstBand;
            _allowedBandTypes = allowedBandTypes;
            _inputFileArgs = new FileUIEventArgs();
            _recentInputFileUpload = new SelectorFileUploadVM(new RelayCommand(args => OnRequestBrowseFile((FileUIEventArgs)args)), _inputFileArgs, ValidateBrowsedFile, SelectProjectionInfo);
            var inputFiles = new ObservableCollection<string>(filenames ?? RasterItems.Select(item => item.RasterItemFullName));
            FilterInputFile(inputFiles);
            _recentInputFileUpload.SetValue(inputFiles);
            _recentInputFileUpload.PropertyChanged += RecentInputFileUpload_PropertyChanged;
            _outputFileUpload = new FileUploadVM(new RelayCommand(args => OnRequestFileSaveAs((FileUIEventArgs)args)));
            _outputSetting = new OutputSetting();
        }

        public virtual FileUploadVM OutputFileUpload
        {
            get { return _outputFileUpload; }
            set { _outputFileUpload = value; }
        }

        public virtual OutputSetting OutputSettings
        {
            get { return _outputSetting; }
            set { _outputSetting = value; }
        }

        /// <summary>Title of the tool, also the name of its tasks.</summary>
        public virtual string Title
        {
            get { return OperationName ?? string.Empty; }
        }

        /// <summary>The file dialog filter used when browsing for an input file.</summary>
        public string FileBrowserCommandFilters
        {
            get { return _inputFileArgs.Filters; }
            set { _inputFileArgs.Filters = value; }
        }

        /// <summary>The field type the output is made with (a RasterFieldType name), or null for the input's.</summary>
        public string DesiredOutputFieldType { get; set; }

        /// <summary>The fields and bands of the input file.</summary>
        public FieldBandInfoListSingleSelectVM GridFieldBandInfo
        {
            get { return _gridFieldBandVm; }
        }

        /// <summary>Information about the selected input file; null when none is selected or it cannot be read.</summary>
        public RasterInfo SelectedRasterInfo
        {
            get
            {
                string input = _recentInputFileUpload.SelectedValue;
                if (string.IsNullOrEmpty(input))
                {
                    return null;
                }

                try
                {
                    return RasterInfo.GetRasterInfo(input);
                }
                catch (RasterException)
                {
                    return null;
                }
            }
        }

        /// <summary>Creation options of the output, taken from the output settings when the operation starts.</summary>
        public RasterCreationOptions RasterCreationOptionsInfo { get; set; }

        /// <summary>Finalization options of the output, taken from the output settings when the operation starts.</summary>
        public RasterFinalizationOptions RasterFinalizationOptionsInfo { get; set; }

        /// <summary>The task running the operation.</summary>
        public Task RasterTask { get; protected set; }

        /// <summary>
        /// Fills <see cref="GridFieldBandInfo"/> with the fields of <paramref name="fileName"/> and the
        /// bands of each (the allowed band types only, when the tool names some). With
        /// <paramref name="selectFirst"/>, or when the tool finalizes its first band, the first field
        /// and band are selected.
        /// </summary>
        protected void SetFieldBandInfo(string fileName, bool selectFirst)
        {
            if (_gridFieldBandVm == null)
            {
                _gridFieldBandVm = new FieldBandInfoListSingleSelectVM();
            }

            var fields = new ObservableCollection<FieldBandInfo>();
            using (RasterInfo info = RasterInfo.GetRasterInfo(fileName))
            {
                for (int fieldIndex = 0; fieldIndex < info.FieldInfo.Count; fieldIndex++)
                {
                    RasterFieldInfo field = info.FieldInfo[fieldIndex];
                    var bands = new List<BandInfo>();
                    for (int bandIndex = 0; bandIndex < field.BandInfo.Count; bandIndex++)
                    {
                        RasterBandInfo band = field.BandInfo[bandIndex];
                        if (_allowedBandTypes != null && _allowedBandTypes.Count > 0 && !_allowedBandTypes.Contains(band.BandType))
                        {
                            continue;
                        }

                        bands.Add(new BandInfo(string.IsNullOrEmpty(band.Name) ? "Band_" + bandIndex : band.Name, band.TeltaTroUnits.ToString())
                        {
                            BandIndex = bandIndex,
                            ParentFieldIndex = fieldIndex
                        });
                    }

                    fields.Add(new FieldBandInfo(string.IsNullOrEmpty(field.Name) ? "Field_" + fieldIndex : field.Name, bands)
                    {
                        FieldIndex = fieldIndex,
                        FieldType = field.Type
                    });
                }
            }

            _gridFieldBandVm.FieldBandInfos = fields;
            if ((selectFirst || _finalizeFirstBand) && fields.Count > 0)
            {
                _gridFieldBandVm.SelectedFieldIndex = 0;
                if (fields[0].BandInfos.Count > 0)
                {
                    _gridFieldBandVm.SelectedBandIndex = 0;
                }
            }
        }

        /// <summary>
        /// Whether a raster made by the output's driver can be opened for display, i.e. some driver
        /// reads its suffix.
        /// </summary>
        protected bool IsOutputRasterDriverEnabledForDisplay()
        {
            string output = _outputFileUpload?.FilePath;
            return !string.IsNullOrEmpty(output) && RasterFileDriverUtil.IsExtensionValid(Path.GetExtension(output));
        }

        /// <summary>
        /// Runs the operation on the selected input file, writing the output file, as a background task.
        /// </summary>
        protected void ApplyOperation()
        {
            string input = _recentInputFileUpload.SelectedValue;
            string output = _outputFileUpload.FilePath;
            string driverId = _outputFileUpload.FileArgs.DriverID;
            bool display = _outputSetting.DisplayOutput;
            string extension = Path.GetExtension(output ?? string.Empty);
            RasterCreationOptionsInfo = _outputSetting.GetRasterCreationInfo(extension);
            RasterFinalizationOptionsInfo = _outputSetting.GetRasterFinalisationOption(extension);

            RasterOperationTracker tracker = AddTask(Title, TaskDescription ?? Title, TaskImageName ?? string.Empty, output ?? string.Empty);
            BackgroundTask = tracker.BackgroundTask;
            IRasterProgressTracker progressTracker = RasterProgressFactory.Create(BackgroundTask);
            _cancellationTokenSource = new CancellationTokenSource();
            _token = _cancellationTokenSource.Token;
            tracker.Cts = _cancellationTokenSource;

            OperationUnit op;
            try
            {
                op = GetOperationUnit(input, output, driverId, display, tracker, progressTracker);
            }
            catch (Exception ex)
            {
                tracker.TaskCompleted(false);
                progressTracker.Dispose();
                HandleException(ex);
                return;
            }

            RasterTask = new Task(() =>
            {
                MarkTabInUseOn(input);
                try
                {
                    RasterOperation(input, output, driverId, display, tracker, progressTracker, op);
                }
                finally
                {
                    MarkTabInUseOff(input);
                }
            }, _token);
            tracker._currentTask = RasterTask;
            DisplayRaster(output, display, tracker);
            RasterTask.ContinueWith(previous =>
            {
                progressTracker.Dispose();
                if (previous.IsFaulted)
                {
                    tracker.TaskCompleted(false);
                    HandleException(previous.Exception.InnerException);
                }
            }, CancellationToken.None, TaskContinuationOptions.NotOnRanToCompletion, CurrentScheduler());
            StartTask(RasterTask);
        }

        private static TaskScheduler CurrentScheduler()
        {
            return SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;
        }

        #region Overridables

        /// <summary>The operation to run on the input, with its parameters; null when the tool runs it itself.</summary>
        protected virtual OperationUnit GetOperationUnit(string inputfile, string outputfile = "", string driverId = "", bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null)
        {
            return null;
        }

        /// <summary>Logs the start of an operation; tools call it first in their RasterOperation.</summary>
        protected void RasterOperation(RasterOperationTracker operationTracker)
        {
            LogUtil.WriteLog("Raster operation started: " + Title);
        }

        /// <summary>Runs the operation (on the background task).</summary>
        protected virtual void RasterOperation(string inputfile, string outputfile = "", string driverId = "", bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null)
        {
        }

        /// <summary>Runs the operation unit if there is one, else the tool's own operation.</summary>
        protected virtual void RasterOperation(string inputfile, string outputfile = "", string driverId = "", bool diplayoption = true, RasterOperationTracker operationTracker = null, IRasterProgressTracker tracker = null, OperationUnit op = null)
        {
            if (op != null)
            {
                op.method.Invoke(null, op.parameters);
            }
            else
            {
                RasterOperation(inputfile, outputfile, driverId, diplayoption, operationTracker, tracker);
            }
        }

        /// <summary>A new input file was chosen: the output path is suggested from it.</summary>
        protected virtual void RecentInputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex" || e.PropertyName == "EditableText")
            {
                PrePopulateOutputFilePath(_outputFileUpload?.OutputFileExtension);
            }
        }

        protected virtual void _gridFieldBandVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>Marks the host table of <paramref name="filename"/> in use while the operation reads it.</summary>
        protected virtual void MarkTabInUseOn(string filename)
        {
            MarkTableInUse(filename, true);
        }

        protected virtual void MarkTabInUseOff(string filename)
        {
            MarkTableInUse(filename, false);
        }

        private void MarkTableInUse(string filename, bool inUse)
        {
            if (string.IsNullOrEmpty(filename) || MiApplication.MiApp == null)
            {
                return;
            }

            IMiTable table = MiUtility.Instance.TableList.FirstOrDefault(t => string.Equals(t.TableFileName, filename, StringComparison.OrdinalIgnoreCase));
            if (table != null)
            {
                MiApplication.MiApp.MarkTableInUse(table.TableAlias, false, inUse, Title);
            }
        }

        /// <summary>Whether a browsed input needs a projection and gets one; true when it can be used.</summary>
        protected virtual bool SelectProjectionInfo(string filePaths)
        {
            return true;
        }

        /// <summary>
        /// Checks a browsed input file: (valid, file, message). By default a file must open as a raster.
        /// </summary>
        protected virtual Tuple<bool, string, string> ValidateBrowsedFile(string filePath)
        {
            try
            {
                using (RasterInfo.GetRasterInfo(filePath))
                {
                    return new Tuple<bool, string, string>(true, filePath, string.Empty);
                }
            }
            catch (RasterException ex)
            {
                return new Tuple<bool, string, string>(false, filePath, ex.Message);
            }
        }

        /// <summary>
        /// Removes the files the tool cannot take from the input list: by default those without a
        /// field of the supported types, when the tool names some.
        /// </summary>
        protected virtual void FilterInputFile(ObservableCollection<string> list)
        {
            if (_inputFileSupportedFieldTypes.Count == 0)
            {
                return;
            }

            foreach (string file in list.ToList())
            {
                RasterItem item = RasterItems.FirstOrDefault(r => r.RasterItemFullName == file);
                if (item != null && !item.GetRasterItemFieldTypes().Any(p => p.Value != null && _inputFileSupportedFieldTypes.Contains(p.Value.Value)))
                {
                    list.Remove(file);
                }
            }
        }

        /// <summary>The driver id and field type of the selected input, for tools that need them.</summary>
        protected virtual Tuple<string, string> GetRasterInfoAndItemFieldType()
        {
            RasterInfo info = SelectedRasterInfo;
            return info == null || info.FieldInfo.Count == 0 ? null : new Tuple<string, string>(info.DriverID, info.FieldInfo[0].Type.ToString());
        }

        /// <summary>
        /// When the operation has run, completes the task and opens the output if asked to.
        /// </summary>
        protected virtual void DisplayRaster(string outputfile, bool displayoption = true, RasterOperationTracker operationTracker = null)
        {
            RasterTask.ContinueWith(previous =>
            {
                operationTracker?.TaskCompleted(true);
                if (displayoption && IsOutputRasterDriverEnabledForDisplay())
                {
                    OnRequestNewWindow(outputfile);
                }
            }, _token, TaskContinuationOptions.OnlyOnRanToCompletion, CurrentScheduler());
        }

        /// <summary>
        /// Suggests the output file beside the input: the input's name with
        /// <paramref name="extension"/>, or with "_1" added when that is the input itself.
        /// </summary>
        protected virtual void PrePopulateOutputFilePath(string extension)
        {
            string input = _recentInputFileUpload.SelectedValue;
            if (string.IsNullOrEmpty(input) || _outputFileUpload == null)
            {
                return;
            }

            string output = Path.ChangeExtension(input, string.IsNullOrEmpty(extension) ? Path.GetExtension(input) : extension);
            if (string.Equals(output, input, StringComparison.OrdinalIgnoreCase))
            {
                output = Path.Combine(Path.GetDirectoryName(input), Path.GetFileNameWithoutExtension(input) + "_1" + Path.GetExtension(input));
            }

            _outputFileUpload.FilePath = output;
        }

        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>Releases what the tool holds; the input list stops reporting to it.</summary>
        protected virtual void OnDispose()
        {
            _recentInputFileUpload.PropertyChanged -= RecentInputFileUpload_PropertyChanged;
        }

        #endregion
    }
}
