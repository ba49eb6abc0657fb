using System.Threading;
using System.Threading.Tasks;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels.Analysis
{
    /// <summary>
    /// Base of the tools whose operation returns a result to show (volume): the result of
    /// <see cref="RasterOperation(OperationUnit)"/> is handed to <see cref="AfterApplyOperation"/>
    /// with the field, band, files and the settings text of the run.
    /// </summary>
    public class VolumeBaseVm : BaseVm
    {
        /// <summary>Runs the operation and returns its result.</summary>
        protected virtual object RasterOperation(OperationUnit op)
        {
            return op?.method.Invoke(null, op.parameters);
        }

        /// <summary>Shows the result of a run.</summary>
        public virtual void AfterApplyOperation(int field, int band, string inputFileName, string outputFilename, object output, params object[] operationSettings)
        {
        }

        /// <summary>
        /// Runs the operation on band <paramref name="band"/> of field <paramref name="field"/> as a
        /// background task; its result goes to <see cref="AfterApplyOperation"/>.
        /// </summary>
        protected void ApplyOperation(int field, int band, string outputFileName, params object[] operationSettings)
        {
            RasterOperationTracker tracker = AddTask(TaskTile ?? OperationName, TaskDescription ?? OperationName, TaskImageName ?? string.Empty, outputFileName ?? string.Empty);
            BackgroundTask = tracker.BackgroundTask;
            IRasterProgressTracker progressTracker = RasterProgressFactory.Create(BackgroundTask);
            var cancellation = new CancellationTokenSource();
            tracker.Cts = cancellation;
            OperationUnit op = GetOperationunit(progressTracker);
            string inputFileName = DisplayOperationOutput?.OperationInputFileName;

            var task = new Task<object>(() => RasterOperation(op), cancellation.Token);
            tracker._currentTask = task;
            ContinueOperation(task, tracker, progressTracker,
                () => AfterApplyOperation(field, band, inputFileName, outputFileName, task.Result, operationSettings));
            StartTask(task);
        }
    }
}
