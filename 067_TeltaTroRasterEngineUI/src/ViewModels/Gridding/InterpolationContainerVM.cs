using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Preferences;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.Types.AddInBase;
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
    /// <summary>
    /// This Class is used to provide the data binding for all the Interpolation Methods in Method Selection Raster Tool window
    /// It contains and define a variable _griddingViewModel of IGriddingViewModel which will extend global definition which can be used by other interpolation methods
    /// </summary>
    public class InterpolationContainerVM : NotifyPropertyBase
    {
        private const TeltaTro.Types.WindowType TaskWindowType = (TeltaTro.Types.WindowType)41;

        private IGriddingViewModel _griddingViewModel;

        /// <summary>
        ///  This function is used to get the units from the proj file
        /// </summary>
        /// <param name="_projectionString"></param>
        /// <returns></returns>
        public TeltaTro.RasterEngine.Common.TeltaTroUnitCode GetHorizontalUnits(string _projectionString)
        {
            // -1 is outside the named units, so it is the "no unit found" result returned on every
            // failure path; callers must check for it rather than for a default enum value.
            TeltaTro.RasterEngine.Common.TeltaTroUnitCode AreaUnitsToFactor = (TeltaTro.RasterEngine.Common.TeltaTroUnitCode)(-1);
            if (string.IsNullOrEmpty(_projectionString))
            {
                return AreaUnitsToFactor;
            }

            string[] proj_split_comma = _projectionString.Split(',');
            // The unit is read from the third comma-separated field, so a string such as "a,b,c"
            // yields "c"; fewer than three fields means no unit.
            if (proj_split_comma.Length < 3)
            {
                return AreaUnitsToFactor;
            }

            string unit = proj_split_comma[2];
            // The unit string must be a valid UnitCode before it is parsed as a TeltaTroUnitCode.
            // Enum.TryParse will return false if the enum value does not exist.
            UnitCode unitStringTo4116Enum;
            // The field must parse as a UnitCode first; only then is it parsed again as an
            // TeltaTroUnitCode, and a failure in either step falls through to -1.
            if (Enum.TryParse(unit, out unitStringTo4116Enum))
            {
                TeltaTro.RasterEngine.Common.TeltaTroUnitCode MIUnitCode;
                // Enum.TryParse also accepts numeric text, so a field such as "7" succeeds whether
                // or not 7 is a named member.
                if (Enum.TryParse(unit, out MIUnitCode))
                    return MIUnitCode;
            }
            else
            {
                return AreaUnitsToFactor;
            }

            return AreaUnitsToFactor;
        }

        /// <summary>
        /// This is the property defined as IGriddingViewModel and any other interpolation type individual property can get it
        /// as they are child of it
        /// 
        /// </summary>
        public IGriddingViewModel GriddingViewModel
        {
            get { return _griddingViewModel; }
            set { _griddingViewModel = value; }
        }

        /// <summary>
        ///Sets the GriddingViewModel property and also informs the ViewModel about its Parent
        /// </summary>
        /// <param name="griddingViewModel"></param>
        public InterpolationContainerVM(IGriddingViewModel griddingViewModel)
        {
            _griddingViewModel = griddingViewModel;
            // The wrapped model must not be null, because its Parent is set at once; this
            // back-reference lets the model reach this container.
            _griddingViewModel.Parent = this;
        }

        /// <summary>
        /// GettingViewModel property is set with the Gridding method type, .e.g, GridCreationMethodTypes.DataDensity etc 
        /// and also informs the ViewModel about its Parent.
        /// </summary>
        /// <param name="selcectedmethod"></param>
        public InterpolationContainerVM(GridCreationMethodTypes selcectedmethod)
        {
            _griddingViewModel = GetGriddingContext(selcectedmethod);
            _griddingViewModel.Parent = this;
        }

        /// <summary>
        /// Sets the MultiInputFileUpload of respective gridding type viewmodel and its options, 
        /// customize the helptopicid so that there is a unique help for all the interpolation,
        /// Sets the Parent of Gridding ViewModel and returns the Gridding ViewModel with the updated 
        /// MultiInputFileUpload
        /// </summary>
        /// <param name="selectedmethod"></param>
        /// <returns></returns>
        public IGriddingViewModel GetGriddingContext(GridCreationMethodTypes selectedmethod)
        {
            // An enum value without a case leaves this null, and the TaskTile assignment after the
            // switch then throws.
            IGriddingViewModel _currentViewModel = null;
            switch (selectedmethod)
            {
                case GridCreationMethodTypes.DataDensity:
                    _currentViewModel = new GridCreationViewModel(null, selectedmethod, true, GriddingOptionFilterHelper.GetHelpTopicId(selectedmethod.ToString() + "Details"));
                    _currentViewModel.Parent = this;
                    // On the first call there is no previous model, so no input files are carried
                    // over and the new model keeps its own upload object.
                    if (GriddingViewModel != null)
                    {
                        // Density and heat map methods share the same upload object with the
                        // previous model, so files the user picked survive the switch; only the
                        // column rule and settings are refreshed.
                        _currentViewModel.MultiInputFileUpload = GriddingViewModel.MultiInputFileUpload;
                        // Density gridding needs no value column, so a column left mandatory by a
                        // weighted method is relaxed here.
                        _currentViewModel.MultiInputFileUpload.IsColumnMandatory = false;
                        _currentViewModel.UpdateModelSettings();
                    }
                    GriddingViewModel = _currentViewModel;
                    // Whether shared or cloned, the upload object must point back to the model
                    // that now owns it; a shared one would otherwise keep pointing at the replaced
                    // model.
                    GriddingViewModel.MultiInputFileUpload._parentVm = _currentViewModel;
                    break;
                case GridCreationMethodTypes.Estimate:
                case GridCreationMethodTypes.WeightedEstimate:
                case GridCreationMethodTypes.SampleCount:
                case GridCreationMethodTypes.SampleDensity:
                    _currentViewModel = new HeatMapInterpolationViewModel(selectedmethod,
                        GriddingOptionFilterHelper.GetHelpTopicId(selectedmethod.ToString() + "Details"));
                    _currentViewModel.Parent = this;
                    if (GriddingViewModel != null)
                    {
                        _currentViewModel.MultiInputFileUpload = GriddingViewModel.MultiInputFileUpload;
                        // Only the weighted estimate needs a value column; the other heat map
                        // methods clear the requirement.
                        _currentViewModel.MultiInputFileUpload.IsColumnMandatory = selectedmethod == GridCreationMethodTypes.WeightedEstimate;
                        _currentViewModel.UpdateModelSettings();
                    }
                    GriddingViewModel = _currentViewModel;
                    GriddingViewModel.MultiInputFileUpload._parentVm = _currentViewModel;
                    break;

                case GridCreationMethodTypes.InverseDistanceWeighting:
                case GridCreationMethodTypes.Triangulation:
                case GridCreationMethodTypes.MinimumCurvature:
                case GridCreationMethodTypes.NaturalNeighbor:
                    _currentViewModel = new GridCreationViewModel(null, selectedmethod, true, GriddingOptionFilterHelper.GetHelpTopicId(selectedmethod.ToString() + "Details"));
                    _currentViewModel.Parent = this;
                    if (GriddingViewModel != null)
                    {
                        // Surface, assignment and LiDAR methods get a clone of the upload object
                        // instead, so edits here do not flow back into the previous model.
                        _currentViewModel.MultiInputFileUpload = GriddingViewModel.MultiInputFileUpload.CloneMultiFileGriddingInputVm();
                    }
                    GriddingViewModel = _currentViewModel;
                    GriddingViewModel.MultiInputFileUpload._parentVm = _currentViewModel;
                    break;

                case GridCreationMethodTypes.Stamp:
                case GridCreationMethodTypes.NearestNeighbor:
                case GridCreationMethodTypes.DataPointSeparation:
                    _currentViewModel = new GridCreationViewModel(null, selectedmethod, true,
                        GriddingOptionFilterHelper.GetHelpTopicId(selectedmethod.ToString() + "Details"));
                    _currentViewModel.Parent = this;
                    if (GriddingViewModel != null)
                    {
                        _currentViewModel.MultiInputFileUpload = GriddingViewModel.MultiInputFileUpload.CloneMultiFileGriddingInputVm();
                    }
                    GriddingViewModel = _currentViewModel;
                    GriddingViewModel.MultiInputFileUpload._parentVm = _currentViewModel;
                    break;

                case GridCreationMethodTypes.ElevationModel:
                case GridCreationMethodTypes.TreeCanopyAnalysis:
                    _currentViewModel = new LiDARAnalysisViewModel(selectedmethod,
                        GriddingOptionFilterHelper.GetHelpTopicId(selectedmethod.ToString() + "Details"));
                    _currentViewModel.Parent = this;
                    if (GriddingViewModel != null)
                    {
                        _currentViewModel.MultiInputFileUpload = GriddingViewModel.MultiInputFileUpload.CloneMultiFileGriddingInputVm();
                    }
                    GriddingViewModel = _currentViewModel;
                    GriddingViewModel.MultiInputFileUpload._parentVm = _currentViewModel;
                    break;
            }
            // Every method gets the same title, description and icon, so the task list shows one
            // kind of job regardless of method.
            _currentViewModel.TaskTile = Resources.Strings.ResourceManager.GetString("Heatmap_Title");
            _currentViewModel.TaskDescription = Resources.Strings.ResourceManager.GetString("Ribbon_Gridding_TooltipDescription");
            _currentViewModel.TaskImageName = "CreateRasterMenu_16x16.png";
            return _currentViewModel;
        }

        /// <summary>
        /// This method initialize the Method Selection Raster Tool with the gridding type that we pass in the parameter
        /// </summary>
        /// <param name="selectedType"></param>
        public void Initialize(GridCreationMethodTypes selectedType)
        {
            GriddingOptionGroup selectedGroup = GriddingOptionFilterHelper.GetGriddingGroup(selectedType);
            // Groups without a case keep the generic interpolation window type.
            RasterAddInWindowType windowType = RasterAddInWindowType.GriddingInterpolationWindow;
            switch (selectedGroup)
            {
                case GriddingOptionGroup.Heatmap:
                    windowType = RasterAddInWindowType.GriddingHeatMapWindow;
                    break;

                case GriddingOptionGroup.Interpolation:
                    windowType = RasterAddInWindowType.GriddingSurfaceWindow;
                    break;

                case GriddingOptionGroup.Assignment:
                    windowType = RasterAddInWindowType.GriddingAssignmentWindow;
                    break;

                case GriddingOptionGroup.LidarAnalysis:
                    windowType = RasterAddInWindowType.GriddingLiDARWindow;
                    break;
            }

            UserControl ui;
            // Nothing happens if no window of this type has been registered yet.
            if (MiProAddInBase.RasterUserControlList.TryGetValue(windowType, out ui))
            {
                if (selectedGroup == GriddingOptionGroup.Heatmap)
                {
                    if (selectedType == GridCreationMethodTypes.DataDensity)
                    {
                        // Density uses a different model type from the other heat map methods, so
                        // the bound model is replaced only when the type differs.
                        if (!(ui.DataContext is GridCreationViewModel))
                        {
                            // This is a special case, creation of GridViewModel and Heatmapcontainer
                            IGriddingViewModel vm = GetGriddingContext(selectedType);
                            vm.Parent = this;
                            BaseVm vmOld = ui.DataContext as BaseVm;
                            ViewModelBase vmNew = vm as ViewModelBase;
                            // Handover moves state from the old model to the new one before the
                            // view is rebound; the old one must be a BaseVm here or this throws.
                            vmOld.Handover(vmNew);
                            // The new density model gets its background task hook here and keeps
                            // the task text of the model it replaces.
                            InitializeTaskManager(vmNew, vmOld.TaskTile, vmOld.TaskDescription, vmOld.TaskImageName);
                            // Without a view the input control has not been built yet, so a layout
                            // pass is forced before rebinding.
                            if (vm.MultiInputFileUpload.MultiFileGriddingInputView == null)
                            {
                                ui.UpdateLayout();
                            }
                            ui.DataContext = vm;
                            // The view, if any, is called only after the new DataContext is in
                            // place.
                            vm.MultiInputFileUpload.MultiFileGriddingInputView?.CallActionInView();
                            GriddingViewModel = vm;
                            return;
                        }
                        // DataDensityViewModel is already in context, our work is done, UI has DataBinded with that
                    }
                    else
                    {
                        // Leaving density for another heat map method swaps the model the other
                        // way; the task text is copied, but no task hook is set up here.
                        if (ui.DataContext is GridCreationViewModel)
                        {
                            // This is a special case, creation of GridViewModel and Heatmapcontainer
                            IGriddingViewModel vm = GetGriddingContext(selectedType);
                            vm.Parent = this;
                            ViewModelBase vmOld = ui.DataContext as ViewModelBase;
                            BaseVm vmNew = vm as BaseVm;
                            vmOld.Handover(vmNew);
                            vmNew.TaskTile = vmOld.TaskTile;
                            vmNew.TaskDescription = vmOld.TaskDescription;
                            vmNew.TaskImageName = vmOld.TaskImageName;
                            if (vm.MultiInputFileUpload.MultiFileGriddingInputView == null)
                            {
                                ui.UpdateLayout();
                            }
                            ui.DataContext = vm;
                            vm.MultiInputFileUpload.MultiFileGriddingInputView?.CallActionInView();
                            GriddingViewModel = vm;
                        }
                        // This runs whether or not the model was swapped, so the column rule and
                        // help topic always match the chosen method.
                        var vw = ui.DataContext as IGriddingViewModel;
                        if (vw != null)
                        {
                            vw.MultiInputFileUpload.IsColumnMandatory = selectedType == GridCreationMethodTypes.WeightedEstimate;

                        }
                        (ui.DataContext as ValidatableViewModel).HelpTopic = GriddingOptionFilterHelper.GetHelpTopicId(selectedType.ToString() + "Details");

                    }
                }
                else if (selectedGroup == GriddingOptionGroup.Interpolation || selectedGroup == GriddingOptionGroup.Assignment)
                {
                    // Just created an view, DataContext is already set, UI and VM are already binded
                }
            }
        }

        protected void InitializeTaskManager(ViewModelBase viewModel, string taskTitle, string taskDesc, string imageName)
        {
            viewModel.AddTaskToTaskManager = (tracker) =>
            {
                // Both lookups run on every task start; the visibility read is inside a try block,
                // so any failure while looking up the window is ignored and the task is still
                // queued.
                bool isHaveApprProductWindow = MiUtility.Instance.WindowList.Any(x => x != null && x.WindowType == TaskWindowType);
	            var taskWnd = MiUtility.Instance.WindowList.FirstOrDefault(x => x != null && x.WindowType == TaskWindowType );
	            try
	            {
		            if (taskWnd != null)
		            {
			            var windowInfo = MiApplication.MiApp.Windows.FirstOrDefault(x => x.WindowId == taskWnd.WindowId);
			            var _=windowInfo?.Visible;
		            }
	            }
	            catch (Exception){}

                int taskHandle;
                // The preference only changes the second AddTask argument; the handle is returned
                // to the caller either way.
                if (PreferenceProvider.RunTaskInSequentialMode)
                {
                    taskHandle = MiApplication.MiApp.BackgroundTasks.AddTask(tracker, false);
                }
                else
                {
                    taskHandle = MiApplication.MiApp.BackgroundTasks.AddTask(tracker, true);
                };
                return taskHandle;
            };
            // The task text is stored on the model in addition to the hook, so later swaps can
            // copy it forward.
            viewModel.TaskTile = taskTitle;
            viewModel.TaskDescription = taskDesc;
            viewModel.TaskImageName = imageName;
        }
    }
}
