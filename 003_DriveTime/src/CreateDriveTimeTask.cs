/*
 * Runs a background job that turns each point of an input table into travel-boundary regions from
 * a drive-time service, and writes them into a new or existing output table, one row per returned
 * cost. The worker reads input rows on its own thread and posts them into a batch block. A
 * processing task calls the service for each row of a batch in parallel and forwards the batch to
 * a buffer, where a writing task inserts the results; completion flows down that chain from reader
 * to writer. Pause, resume and cancel act through a shared pause token and a cancellation source
 * that each loop checks between steps. A reset event stays unsignaled while a run is active, so
 * disposal waits for the run to end before it may drop the input table.
 */
using DriveTime.Properties;
using TeltaTro.AddIns.Common;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using DriveTimeApi.Service;
using TeltaTro.Types;
using DriveTimeApi.Model;
using DriveTimeApi;
using TaskStatus = TeltaTro.Types.TaskStatus;
using Resources = DriveTime.Properties.Resources;

namespace DriveTime
{
    /// <summary>
    /// This background task creates the drive time regions for the points of the input table
    /// </summary>
    public sealed class CreateDriveTimeTask : TaskBase
    {
        /// <summary>
        /// Default output coordinate system
        /// </summary>
        public static CoordSys DefaultCSys => defautlCSys ?? (defautlCSys = Session.Current.CoordSysFactory.CreateCoordSys("EPSG:4326"));

        /// <summary>
        /// Default output coordinate system
        /// </summary>
        private static CoordSys defautlCSys;

        /// <summary>
        /// Reset event
        /// </summary>
        private ManualResetEventSlim resetEvent = new ManualResetEventSlim(true);

        /// <summary>
        /// Unique identifier for the task
        /// </summary>
        private readonly string _inputGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Unique identifier for the task
        /// </summary>
        private readonly string _outputGuid = Guid.NewGuid().ToString();

        /// <summary>
        /// Input parameters required for running this task
        /// </summary>
        private readonly DriveTimeTaskInput taskInput;

        /// <summary>
        /// Cancellation token source;
        /// </summary>
        private CancellationTokenSource cancelationToken;

        /// <summary>
        /// Pause token to pause and resume processing
        /// </summary>
        private readonly PauseToken _pauseToken;

        /// <summary>
        /// Pause token source to pause and resume processing
        /// </summary>
        private readonly PauseTokenSource _pauseTokenSource;

        /// <summary>
        /// Parallel processing options
        /// </summary>
        private ParallelOptions _parallelOptions;

        /// <summary>
        /// Primary Key column details
        /// </summary>
        private KeyValuePair<string, int>? _unique1 = null;

        /// <summary>
        /// Secondary key column details
        /// </summary>
        private KeyValuePair<string, int>? _unique2 = null;

        /// <summary>
        /// Optional Fields list in the output table
        /// </summary>
        private Dictionary<string, int> _optionalFields;

        /// <summary>
        /// Task started event callback
        /// </summary>
        private readonly Action<string> _taskStarted;

        /// <summary>
        /// Task completed event callback
        /// </summary>
        private readonly Action<string> _taskCompleted;

        /// <summary>
        /// Authentication validator to check if the session is valid before running or resuming the task
        /// </summary>
        private readonly Func<DriveTimeService, bool> _authenticationValidator;

        /// <summary>
        /// event handler to perform logging
        /// </summary>
        private readonly Action<string, Dictionary<string, string>> _logger;

        /// <summary>
        /// Task parameters
        /// </summary>
        private readonly string _param;

        /// <summary>
        /// Indicates if the coordinates should be transformed to Default csys
        /// </summary>
        private bool _transformPoint;

        /// <summary>
        /// Source coordinate system
        /// </summary>
        private CoordSys _sourceCoordSys;

        /// <summary>
        /// Number of input records processed
        /// </summary>
        private int _recordsProcessed;

        /// <summary>
        /// cached current culture
        /// </summary>
        private System.Globalization.CultureInfo _currentCulture;

        /// <summary>
        /// cached current UI culture
        /// </summary>
        private System.Globalization.CultureInfo _currentUICulture;

        /// <summary>
        /// <c>true</c> if the instance is disposed; otherwise <c>false</c>.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Flag to indicate the task is in disposing process
        /// </summary>
        private bool disposing;

        /// <summary>
        /// Defines the batch size for reading and writing in batches
        /// </summary>
        public int BatchSize { get; set; } = Settings.Default.DT_BATCHSIZE;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateDriveTimeTask"/> class
        /// </summary>
        /// <param name="taskInput">Task Input parameters, This should not be <c>null</c></param>
        /// <param name="taskStarted">task started event handler</param>
        /// <param name="taskCompleted">task completed event handler</param>
        /// <param name="logger">event handler to log task info</param>
        /// <param name="authenticationValidator">validator to authenticate the session before running the task</param>
        public CreateDriveTimeTask(DriveTimeTaskInput taskInput
            , Action<string> taskStarted = null
            , Action<string> taskCompleted = null
            , Action<string, Dictionary<string, string>> logger = null
            , Func<DriveTimeService, bool> authenticationValidator = null
            )
        {
            // Arguments are checked before any state is set, so a rejected input leaves no
            // half-built task. UniqueId1 is required because the output key column and region ids
            // are built from it, while UniqueId2 may be null.
            if (taskInput == null)
            {
                throw new ArgumentNullException(nameof(taskInput));
            }
            if (taskInput.Service == null)
            {
                throw new ArgumentNullException(nameof(taskInput.Service));
            }
            if (string.IsNullOrWhiteSpace(taskInput.OutputTablePath))
            {
                throw new ArgumentNullException(nameof(taskInput.OutputTablePath));
            }
            if (string.IsNullOrWhiteSpace(taskInput.InputTablePath))
            {
                throw new ArgumentNullException(nameof(taskInput.InputTablePath));
            }
            if (taskInput.UniqueId1 == null)
            {
                throw new ArgumentNullException(nameof(taskInput.UniqueId1));
            }
            if (taskInput.ApiParam == null)
            {
                throw new ArgumentNullException(nameof(taskInput.ApiParam));
            }
            // parse teltatro styles into styles objects
            var styleFactory = new TeltaTro.Styles.StyleFactory();
            // Styles arrive as TeltaTro style strings and are replaced in place with style objects.
            // The writer later picks one style per cost returned for a point, by position in this
            // list.
            var styles = taskInput.ApiParam.Styles;
            // Each entry is turned back into text with ToString and parsed. A blank string, a null
            // entry (whose ToString throws) or text the factory rejects all become a default area
            // style, so every position holds a style object afterward.
            for (int i = 0; i < styles.Count; i++)
            {
                try
                {
                    var s = styles[i].ToString();
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        var style = styleFactory.FromMBString(s);
                        styles[i] = style;
                    }
                    else
                    {
                        styles[i] = new TeltaTro.Styles.AreaStyle();
                    }
                }
                catch
                {
                    styles[i] = new TeltaTro.Styles.AreaStyle();
                }
            }
            this.taskInput = taskInput;
            _taskStarted = taskStarted;
            _taskCompleted = taskCompleted;
            _logger = logger;
            _authenticationValidator = authenticationValidator;
            // The creating thread's cultures are captured here and reapplied on the worker and
            // pipeline threads. Resource messages and number formatting, including the value
            // written into region ids, then follow the culture the task was created under.
            _currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            _currentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The parameter string has the form input path;output path;input guid;output guid, for
            // example in.tab;out.tab;g1;g2. It is the single value passed to the started and
            // completed callbacks and to the map-output command, and the fresh guids keep it
            // distinct even for two tasks on the same tables.
            _param = taskInput.InputTablePath + ";" + taskInput.OutputTablePath + ";" + _inputGuid + ";" + _outputGuid;
            // Rerunning is possible because each run rebuilds its cancellation source, its
            // processed-record counter and its whole pipeline.
            IsCancellationSupported = true;
            IsReRunnable = true;
            IsPauseSupported = true;
            // The pause source and its token are created once and shared by every loop across
            // runs; setting IsPaused on the source makes the loops' WaitWhilePausedAsync calls
            // hold until it is cleared.
            _pauseTokenSource = new PauseTokenSource();
            _pauseToken = _pauseTokenSource.Token;
            // The map-output command receives the parameter string and, like the commit and revert
            // commands below, is shown only after the task has completed, been cancelled or
            // failed.
            TaskCommands.Add(new TaskCommand
            {
                Name = Resources.CreateDriveTimeTask_TaskCommand_MapOutput_Caption,
                Description = Resources.CreateDriveTimeTask_TaskCommand_MapOutput_Description,
                Command = taskInput.ProcessOutputCommand.ViewToContractAdapter(),
                Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/newMapper_16x16.png",
                CommandParameter = _param,
                CommandVisibility = new List<TeltaTro.Types.TaskStatus> { TaskStatus.Completed, TaskStatus.Cancelled, TaskStatus.Failed }
            });
            // Commit and revert are offered only in append mode, and both receive just the output
            // table path rather than the parameter string.
            if (taskInput.Append)
            {
                TaskCommands.Add(new TaskCommand
                {
                    Name = Resources.CreateDriveTimeTask_TaskCommand_CommitOutput_Caption,
                    Description = Resources.CreateDriveTimeTask_TaskCommand_CommitOutput_Description,
                    Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/saveTable_16x16.png",
                    Command = taskInput.CommitOutputCommand.ViewToContractAdapter(),
                    CommandParameter = taskInput.OutputTablePath,
                    CommandVisibility = new List<TeltaTro.Types.TaskStatus> { TaskStatus.Completed, TaskStatus.Cancelled, TaskStatus.Failed }
                });
                TaskCommands.Add(new TaskCommand
                {
                    Name = Resources.CreateDriveTimeTask_TaskCommand_RevertOutput_Caption,
                    Description = Resources.CreateDriveTimeTask_TaskCommand_RevertOutput_Description,
                    Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/revertTable_16x16.png",
                    Command = taskInput.RevertOutputCommand.ViewToContractAdapter(),
                    CommandParameter = taskInput.OutputTablePath,
                    CommandVisibility = new List<TeltaTro.Types.TaskStatus> { TaskStatus.Completed, TaskStatus.Cancelled, TaskStatus.Failed }
                });
            }
            // Total starts at a placeholder of 100 and is replaced in worker_DoWork once the input
            // row count is known. The task name is the output file name without its extension,
            // e.g. drive_regions for a path ending in drive_regions.tab.
            this.CurrentStatus = TaskStatus.Waiting;
            this.Name = Path.GetFileNameWithoutExtension(taskInput.OutputTablePath);
            this.Description = string.Format(Resources.CreateDriveTimeTask_Description, taskInput.InputTableAlias);
            this.Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Spatial/driveRegions_16x16.png";
            this.CurrentProgress = 0;
            this.Total = 100;
        }

        /// <summary>
        /// Sets the optional fields to copy from input table to output table
        /// </summary>
        /// <param name="mdalTable">Input table</param>
        /// <param name="sourceTableGeometryColumnIndex">Column index of the geomery column</param>
        private void SetInternalsFromTableStructure(Table mdalTable, out int sourceTableGeometryColumnIndex)
        {
            // The optional-field map is rebuilt on each call so a rerun does not carry fields
            // over; the geometry index defaults to 0 when no geometry column is found.
            _optionalFields = new Dictionary<string, int>();
            sourceTableGeometryColumnIndex = 0;
            // Columns are classified by an else-if chain, so each column counts at most once:
            // geometry first, then the primary key, then the secondary key, and only otherwise as
            // an optional output field. With several geometry columns the last one wins.
            for (var i = 0; i < mdalTable.TableInfo.Columns.Count; i++)
            {
                var col = mdalTable.TableInfo.Columns[i];
                if (col != null)
                {
                    if (col.DataType == MIDbType.FeatureGeometry)
                    {
                        sourceTableGeometryColumnIndex = i;
                        // The destination SRS sent to the service is the geometry column's EPSG
                        // name. When there is none, EPSG:4326 is requested instead and points are
                        // transformed, keeping the original system so written regions can be
                        // copied back into it.
                        taskInput.ApiParam.DestinationSrs = (col as GeometryColumn)?.CoordSys?.SrsName(CodeSpace.Epsg);
                        if (string.IsNullOrWhiteSpace(taskInput.ApiParam.DestinationSrs))
                        {
                            taskInput.ApiParam.DestinationSrs = "EPSG:4326";
                            _transformPoint = true;
                            _sourceCoordSys = (col as GeometryColumn)?.CoordSys;
                        }
                    }
                    else if (col.Alias.Equals(taskInput.UniqueId1, StringComparison.OrdinalIgnoreCase))
                    {
                        // Key names are stored lowercased because the writer builds parameter
                        // names as @ plus the lowercased alias. The stored index is the column's
                        // position in the input table and is used to pick values out of each row
                        // array.
                        _unique1 = new KeyValuePair<string, int>(taskInput.UniqueId1.ToLowerInvariant(), i);
                    }
                    else if (col.Alias.Equals(taskInput.UniqueId2, StringComparison.OrdinalIgnoreCase))
                    {
                        // A null UniqueId2 never matches, because string.Equals with a null
                        // argument returns false, so _unique2 stays empty.
                        _unique2 = new KeyValuePair<string, int>(taskInput.UniqueId2.ToLowerInvariant(), i);
                    }
                    else
                    {
                        // Optional fields match case-insensitively and are keyed by the lowercased
                        // requested name; the indexer assignment means a repeated name keeps the
                        // last matching column index instead of throwing.
                        var field = taskInput.OptionalOutFields.FirstOrDefault(x => col.Alias.Equals(x, StringComparison.OrdinalIgnoreCase));
                        if (!string.IsNullOrWhiteSpace(field))
                        {
                            try
                            {
                                _optionalFields[field.ToLowerInvariant()] = i;
                            }
                            catch {
                            }
                        }
                    }
                }
            }
        }

        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Clearing the event marks a run in progress. Dispose waits on it, and
            // worker_RunWorkerCompleted sets it again when the run ends. The event starts
            // signaled, so disposing a task that never ran does not block.
            resetEvent.Reset();
            this.CurrentStatus = TaskStatus.Running;
            // The start messages are informational only, so any failure while composing them is
            // swallowed and does not stop the run.
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = _currentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = _currentUICulture;
                _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_Started_Message, DateTime.Now, MessageSeverity.Informational));
                // When DeleteInputTable is set, the input is a table that Dispose later drops, so
                // the message names it by alias alone; otherwise the original table's alias and
                // path are reported.
                if (taskInput.DeleteInputTable)
                {
                    var inputTable = string.Format(Resources.LogMessage_CopyInputTable, taskInput.InputTableAlias);
                    _messages.Add(new TaskMessage(inputTable, DateTime.Now, MessageSeverity.Informational));
                }
                else
                {
                    var inputTable = string.Format(Resources.LogMessage_InputTable, taskInput.OriginalInputTableAlias, taskInput.OriginalInputTablePath);
                    _messages.Add(new TaskMessage(inputTable, DateTime.Now, MessageSeverity.Informational));
                }
                var serverName = string.Format(Resources.CreateDriveTimeTask_ServerName, taskInput.Service.Description);
                _messages.Add(new TaskMessage(serverName, DateTime.Now, MessageSeverity.Informational));

                // GetLogData is called before any record is processed, so its record count and
                // result entries show the start state: zero records and the running status. A null
                // result, from a failure inside it, just skips the parameter dump.
                var logData = GetLogData();
                if (logData != null) {
                    foreach (var kvp in logData)
                    {
                        _messages.Add(new TaskMessage("    " + kvp.Key + ": " + kvp.Value, DateTime.Now, MessageSeverity.Informational));
                    }
                }

                var regionNameStr = string.Format(Resources.CreateDriveTimeTask_RegionName_Message, taskInput.UniqueId1);
                _messages.Add(new TaskMessage(regionNameStr, DateTime.Now, MessageSeverity.Informational));
                foreach (var d in taskInput.OptionalOutFields)
                {
                    var optionalOutputFields = string.Format(Resources.CreateDriveTimeTask_OutputField_Message, d);
                    _messages.Add(new TaskMessage(optionalOutputFields, DateTime.Now, MessageSeverity.Informational));
                }
            }
            catch (Exception) { }

            // Per-run state is reset so a rerun starts from zero processed records and derives the
            // source coordinate system again from the input table.
            this.ProgressMessage = Resources.CreateDriveTimeTask_Processing_Message;
            _recordsProcessed = 0;
            _sourceCoordSys = null;
            // The session is checked before the started callback runs; on failure the task ends as
            // Failed without opening any table.
            if (_authenticationValidator != null && !_authenticationValidator.Invoke(taskInput.Service))
            {
                _messages.Add(new TaskMessage(string.Format(Resources.Error_Running_Task, Resources.Error_Not_Logged_In), DateTime.Now, MessageSeverity.Error));
                this.CurrentStatus = TaskStatus.Failed;
                return;
            }
            try
            {
                // An exception from the started callback marks the task failed and is rethrown, so
                // no table is opened and no pipeline starts.
                _taskStarted?.Invoke(_param);
            }
            catch (Exception ex)
            {
                _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.Error));
                this.CurrentStatus = TaskStatus.Failed;
                throw;
            }
            Table mdalTable = null;
            try
            {
                // The input table opened here stays open for the whole run and is closed in the
                // outer finally, whatever the outcome.
                mdalTable = Session.Current.Catalog.OpenTable(taskInput.InputTablePath);
                if (mdalTable != null)
                {
                    MIConnection connection = null;
                    GalveTec command = null;
                    try
                    {
                        TableAccessToken inputToken = null;
                        // A read access token is taken only when the table supports it, and it is
                        // held just around the count query; the reader takes its own token later.
                        if (mdalTable.SupportsBeginAccess(TableAccessMode.Read))
                        {
                            inputToken = new TableAccessToken(mdalTable, TableAccessMode.Read);
                        }
                        connection = new MIConnection();
                        command = connection.CreateCommand();
                        connection.Open();
                        // The alias is wrapped in double quotes so names with spaces still parse.
                        // The count feeds only the progress total and the summary message.
                        command.CommandText = "Select count(*) from \"" + mdalTable.Alias + "\"";
                        var numInputRecords = (int)command.ExecuteScalar();
                        command.Dispose();
                        connection.Close();

                        inputToken?.Dispose();

                        // The progress total adds an estimated share for regions to the input row
                        // count. With 800 rows and a new table the share is ceil(800 / 80 * 20) =
                        // 200, so Total = 1000; when appending it is ceil(800 / 90 * 10) = 89, so
                        // Total = 889. The share is credited up front below, and the writer adds
                        // one unit per input row written, so a full run reaches Total.
                        var totalRegionsToBeCreated = (int)Math.Ceiling(numInputRecords / (double)(taskInput.Append ? 90 : 80) * (taskInput.Append ? 10 : 20));
                        this.Total = (numInputRecords + totalRegionsToBeCreated);
                        _messages.Add(new TaskMessage(string.Format(Resources.CreateDriveTimeTask_Message2, numInputRecords.ToString("N0", System.Globalization.CultureInfo.CurrentCulture)), DateTime.Now, MessageSeverity.Informational));
                        int soureTableGeometryColumnIndex;
                        // Must run before the output table is validated or created, because both
                        // read the key and optional-field mappings and the coordinate-system
                        // choices it fills in.
                        SetInternalsFromTableStructure(mdalTable, out soureTableGeometryColumnIndex);
                        bool createNewTable = true;
                        // In append mode no table is created. ValidateOutputTableStructure returns
                        // false only when the existing output table matches, and that false is
                        // what lets the run continue; a missing or mismatched table returns true
                        // and fails the task below. Otherwise a new table is built from the input
                        // layout.
                        if (taskInput.Append)
                        {
                            var inValidStructure = !ValidateOutputTableStructure(mdalTable.TableInfo);
                            createNewTable = inValidStructure;
                        }
                        else
                        {
                            CreateOutputTableBasedOnSourceTable(soureTableGeometryColumnIndex, mdalTable.TableInfo);
                        }
                        // createNewTable is false here only after the append-mode check rejected
                        // the output table, so the run ends as Failed with the output path named.
                        if (!createNewTable)
                        {
                            _messages.Add(new TaskMessage(string.Format(Resources.CreateDriveTimeTask_InvalidOutputStructure_Message, taskInput.OutputTablePath), DateTime.Now, MessageSeverity.Error));
                            this.CurrentStatus = TaskStatus.Failed;
                        }
                        else if (!IsCancelationRequested())
                        {
                            // A pause requested before processing begins holds the worker here.
                            // Cancellation is checked again after the pause clears, so no pipeline
                            // is built for a run that was cancelled while paused.
                            _pauseToken.WaitWhilePausedAsync().Wait();
                            if (!IsCancelationRequested())
                            {
                                // Each run gets a fresh cancellation source, and the previous one
                                // is disposed first. The parallel options share its token, so
                                // cancelling it also stops the per-row service calls.
                                cancelationToken?.Dispose();
                                cancelationToken = null;
                                cancelationToken = new CancellationTokenSource();
                                _parallelOptions = new ParallelOptions { CancellationToken = cancelationToken.Token };
                                // Rows flow from the reader into a BatchBlock that groups
                                // BatchSize rows, then through ProcessDriveTime into a
                                // BufferBlock, and on to WriteOutputTable. Both consumers start
                                // before reading begins so batches are taken as soon as they form;
                                // the blocks are unbounded, so posting never waits for the
                                // consumers.
                                BatchBlock<object[]> rowData = new BatchBlock<object[]>(BatchSize);
                                BufferBlock<object[][]> buffer = new BufferBlock<object[][]>();
                                _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_Processing_Message, DateTime.Now, MessageSeverity.Informational));
                                // -1 is passed as the key index when no primary key column was
                                // found, and the progress messages then show an empty key.
                                var processTask = ProcessDriveTime(rowData, soureTableGeometryColumnIndex, _unique1 == null ? -1 : _unique1.Value.Value, buffer);
                                var writeTask = WriteOutputTable(buffer, soureTableGeometryColumnIndex, _unique1 == null ? -1 : _unique1.Value.Value);
                                // The estimated region share is credited before reading, so the
                                // remaining progress comes only from the writer's per-batch
                                // increments.
                                this.CurrentProgress += totalRegionsToBeCreated;
                                // Reading runs synchronously on the worker thread and completes
                                // the batch block when it ends. That flushes a final partial batch
                                // and lets the processing and writing tasks drain and finish;
                                // WaitAll then rethrows a failure from either task wrapped in an
                                // AggregateException.
                                ReadInputTable(rowData, mdalTable, soureTableGeometryColumnIndex);
                                Task.WaitAll(processTask, writeTask);
                            }
                        }
                    }
                    catch
                    {
                        // On any failure the command and connection are released before the
                        // exception passes on to the outer handlers.
                        command?.Dispose();
                        connection?.Close();
                        connection?.Dispose();
                        throw;
                    }
                }
                else
                {
                    // A table that cannot be opened is reported as a failure rather than thrown,
                    // so the closing summary below still runs.
                    _messages.Add(new TaskMessage(string.Format(Resources.CreateDriveTimeTask_OpenFailed_Message, taskInput.InputTableAlias), DateTime.Now, MessageSeverity.Error));
                    this.CurrentStatus = TaskStatus.Failed;
                }
            }
            catch (TaskCanceledException)
            {
                // TaskCanceledException derives from OperationCanceledException. Either kind ends
                // the run as Cancelled without rethrowing, so the closing summary still runs.
                this.CurrentStatus = TaskStatus.Cancelled;
            }
            catch (OperationCanceledException)
            {
                this.CurrentStatus = TaskStatus.Cancelled;
            }
            catch (Exception ex)
            {
                // Other failures cancel the token so any reader, processor or writer loop still
                // running stops. Each message in the InnerException chain is recorded before the
                // outer one, and for an AggregateException that chain starts at its first inner
                // exception. The rethrow means the summary after the finally block is skipped.
                cancelationToken?.Cancel();
                this.CurrentStatus = TaskStatus.Failed;
                for (var exx = ex.InnerException; exx != null; exx = exx.InnerException)
                {
                    _messages.Add(new TaskMessage(exx.Message, DateTime.Now, MessageSeverity.Error));
                }
                _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.Error));
                e.Cancel = true;
                throw;
            }
            finally
            {
                // The input table is closed whether the run finished, was cancelled or failed.
                mdalTable?.Close();
                Session.Dispose();
            }
            // The processed count is the number of input rows whose batches reached the writer,
            // not the number of regions inserted.
            _messages.Add(new TaskMessage(string.Format(Resources.CreateDriveTimeTask_NumRecordsProcessed_Message, _recordsProcessed), DateTime.Now, MessageSeverity.Informational));
            // Only a run that was neither cancelled nor failed ends as Completed; a failed run
            // still has its progress set to Total.
            if (this.CurrentStatus == TaskStatus.Cancelled)
            {
                this.ProgressMessage = Resources.CreateDriveTimeTask_Cancelled_Message;
                _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_Cancelled_Message, DateTime.Now, MessageSeverity.Warning));
            }
            else
            {
                this.ProgressMessage = string.Empty;
                this.CurrentProgress = this.Total;
                if (this.CurrentStatus != TaskStatus.Failed) // there are no errors
                {
                    this.CurrentStatus = TaskStatus.Completed;
                    this.ProgressMessage = Resources.CreateDriveTimeTask_Completed_Message;
                    _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_Completed_Message, DateTime.Now, MessageSeverity.Informational));
                }
            }
        }

        protected override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The run's cancellation source is released once the worker ends. Until a new run
                // creates another source, IsCancelationRequested relies on the base flag alone.
                cancelationToken?.Dispose();
                cancelationToken = null;
                base.worker_RunWorkerCompleted(sender, e);
            }
            finally
            {
                // The completed callback and task log are skipped while Dispose is in progress,
                // and errors from them become task messages. The event is set last in every case,
                // so a waiting Dispose is released.
                try
                {
                    if (!disposing)
                    {
                        _taskCompleted?.Invoke(_param);
                        LogTask();
                    }
                }
                catch (Exception ex)
                {
                    _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.Error));
                }
                finally
                {
                    resetEvent?.Set();
                }
            }
        }

        public override void CancelAsync()
        {
            // Unpausing first lets any loop held in WaitWhilePausedAsync return and reach its next
            // cancellation check. Cancelling the token also makes Parallel.ForEach stop starting
            // new service calls.
            _pauseTokenSource.IsPaused = false;
            cancelationToken?.Cancel();
            base.CancelAsync();
        }
        public override void PauseAsync()
        {
            // Pausing is accepted only while running. Loops stop at their next
            // WaitWhilePausedAsync, so a service call or insert already under way finishes first.
            if (this.CurrentStatus == TaskStatus.Running)
            {
                _pauseTokenSource.IsPaused = true;
                base.PauseAsync();
                _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_TaskPaused_Message, DateTime.Now, MessageSeverity.Informational));
            }
        }
        public override void ResumeAsync()
        {
            // Resume re-checks the session. When the session is no longer valid, the task is
            // marked Failed and cancelled, and the pause is cleared so the held loops can see the
            // cancellation and exit.
            if (this.CurrentStatus == TaskStatus.Paused)
            {
                if (_authenticationValidator != null && !_authenticationValidator.Invoke(taskInput.Service))
                {
                    _messages.Add(new TaskMessage(string.Format(Resources.Error_Resuming_Task, Resources.Error_Not_Logged_In), DateTime.Now, MessageSeverity.Error));
                    this.CurrentStatus = TaskStatus.Failed;
                    CancelAsync();
                    _pauseTokenSource.IsPaused = false;
                }
                else
                {
                    _pauseTokenSource.IsPaused = false;
                    base.ResumeAsync();
                    _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_TaskResumed_Message, DateTime.Now, MessageSeverity.Informational));
                }
            }
        }

        /// <summary>
        /// Returns <c>true</c> if the cancellation of the task is requested
        /// </summary>
        /// <returns>true/false based on cancelation token</returns>
        private bool IsCancelationRequested()
        {
            // Combines the background worker's pending-cancel flag with the run's token. Before a
            // run creates its source, or after completion disposes it, only the flag counts.
            return CancellationPending || (cancelationToken != null && cancelationToken.IsCancellationRequested);
        }

        /// <summary>
        /// Creates a log data dictionary that contains the server configuration details and input parameters
        /// </summary>
        /// <returns>Dictionary'string,string> with server config infor and input parameter details</returns>
        private Dictionary<string, string> GetLogData()
        {
            // Any failure while building the dictionary, including a duplicate key passed to Add,
            // is recorded as a task message and yields null, which both callers treat as nothing
            // to log.
            try
            {
                // The server base path is the first entry. For the spatial-server type, the
                // walking database is logged for every commute mode other than driving.
                var logdata = new Dictionary<string,string>
                {
                    { Resources.LogMessage_ServerName, taskInput.Service.BasePath }
                };
                // The database name is only logged for the TeltaTro service type, and the one
                // logged depends on the commute mode.
                if (taskInput.Service.ServiceType == ServiceType.SpatialServer)
                    logdata.Add(Resources.LogMessage_DatabaseName, taskInput.ApiParam.CommuteMode != CommuteMode.Driving
                            ? (taskInput.Service.WalkingDatabase ?? string.Empty)
                            : (taskInput.Service.DrivingDatabase ?? string.Empty));
                // Every public instance property of the API parameter object is logged by name
                // through reflection. Lists are left out except lists of doubles, whose NaN
                // entries are dropped, so 5, 10, NaN logs as 5,10.
                var properties = taskInput.ApiParam.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                foreach (var prop in properties)
                {
                    if (prop != null)
                    {
                        var propValue = prop.GetValue(taskInput.ApiParam);
                        if (propValue != null)
                        {
                            // No need to log styles
                            if (propValue is System.Collections.IList)
                            {
                                if (propValue is List<double> dlist)
                                {
                                    logdata.Add(prop.Name, string.Join(",", dlist.Where(d => !double.IsNaN(d))));
                                }
                            }
                            else
                                logdata.Add(prop.Name, propValue.ToString());
                        }
                    }
                }
                // The processed count and status are read at call time, so the start-of-run dump
                // and the final log differ in these two entries.
                logdata.Add(Resources.LogMessage_RecordsProcessed, _recordsProcessed.ToString());
                logdata.Add(Resources.LogMessage_TaskResult, CurrentStatus.ToString());
                return logdata;
            }
            catch (Exception ex)
            {
                _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.Error));
            }
            return null;
        }

        /// <summary>
        /// log task levedl info
        /// </summary>
        private void LogTask()
        {
            // Logging failures are turned into task messages so they do not escape into
            // worker_RunWorkerCompleted.
            try
            {
                if (_logger != null)
                {
                    var logdata = GetLogData();
                    if (logdata != null)
                    {
                        // The callback receives a fixed event name and the dictionary from
                        // GetLogData, which is built after the run and so holds the final record
                        // count and status.
                        _logger("DT_Task_Details", logdata);
                    }
                }
            }
            catch (Exception ex)
            {
                _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.Error));
            }
        }

        /// <summary>
        /// Reads the input table and passes the rows to the api process tasks
        /// </summary>
        /// <param name="rowData">Data block that receives the row data</param>
        private void ReadInputTable(ITargetBlock<object[]> rowData, Table inputTable, int soureTableGeometryColumnIndex)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = _currentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = _currentUICulture;

            this.ProgressMessage = Resources.CreateDriveTimeTask_ReadInputTable_Message;
            // When nothing can be read, the block is still completed, so ProcessDriveTime's
            // OutputAvailableAsync returns false and the pipeline shuts down instead of waiting.
            if (inputTable != null && !IsCancelationRequested())
            {
                MIConnection connection = new MIConnection();
                GalveTec command = null;
                MIDataReader reader = null;
                TableAccessToken inputToken = null;
                try
                {
                    command = connection.CreateCommand();
                    connection.Open();
                    // The read token is held for the whole scan and released in the inner finally
                    // before the block is completed.
                    if (inputTable.SupportsBeginAccess(TableAccessMode.Read))
                    {
                        inputToken = new TableAccessToken(inputTable, TableAccessMode.Read);
                    }
                    try
                    {
                        // select * is expected to return columns in the same order as
                        // TableInfo.Columns, because the geometry, key and optional-field indexes
                        // found from the table structure are used against the reader and the row
                        // arrays.
                        command.CommandText = "select * from \"" + inputTable.Alias + "\"";
                        reader = command.ExecuteReader();
                        if (reader != null)
                        {
                            int rowCount = 0;
                            CoordinateTransform transform = null;
                            while (reader.Read())
                            {
                                // Returning here still runs both finally blocks, so the batch
                                // block is completed and the connection released even when the
                                // scan is cancelled partway through.
                                if (IsCancelationRequested()) return;
                                _pauseToken.WaitWhilePausedAsync().Wait();
                                if (IsCancelationRequested()) return;
                                // rowCount counts every row read, including skipped ones, so the
                                // warning names the row's position: a null geometry in the third
                                // row reports 3.
                                rowCount++;
                                if (reader.IsDBNull(soureTableGeometryColumnIndex))
                                {
                                    _messages.Add(new TaskMessage(string.Format(Resources.Error_Invalid_Input_Geometry, rowCount), DateTime.Now, MessageSeverity.Warning));
                                    continue;
                                }
                                FeatureGeometry featGeom = reader.GetFeatureGeometry(soureTableGeometryColumnIndex);
                                // A non-null cell whose geometry object is null is skipped without
                                // a warning.
                                if (featGeom == null) continue;
                                // The transform is built once, from the first usable geometry's
                                // coordinate system to EPSG:4326, and reused for every later row,
                                // so all rows are expected to share that system. It is applied
                                // only when _transformPoint is set.
                                if (transform == null)
                                    transform = new CoordinateTransform(featGeom.CoordSys, DefaultCSys);
                                // Each row becomes an object array indexed like the input columns.
                                // The geometry cell holds the centroid that ProcessDriveTime sends
                                // to the service, binary cells become null, and a FeatureException
                                // on any cell also leaves null.
                                object[] values = new object[reader.Columns.Count];
                                for (var i = 0; i < reader.Columns.Count; i++)
                                {
                                    if (reader.IsDBNull(i))
                                    {
                                        values[i] = null;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            switch (reader.Columns[i].DataType)
                                            {
                                                case MIDbType.FeatureGeometry:
                                                    values[i] = _transformPoint ? transform.CoordSys1ToCoordSys2(featGeom.Centroid) : featGeom.Centroid;
                                                    break;
                                                case MIDbType.Binary:
                                                    values[i] = null;
                                                    break;
                                                default:
                                                    values[i] = reader.GetValue(i);
                                                    break;
                                            }
                                        }
                                        catch (FeatureException)
                                        {
                                            values[i] = null;
                                        }
                                    }
                                }
                                // Posting to the unbounded batch block releases a group downstream
                                // as soon as BatchSize rows have gathered.
                                rowData.Post(values);
                            }
                        }
                    }
                    finally
                    {
                        inputToken?.Dispose();
                        // Completing the block here, even after an early return or an exception,
                        // releases the last partial batch and signals the end of input to
                        // ProcessDriveTime.
                        rowData.Complete();
                    }
                }
                finally
                {
                    reader?.Close();
                    command.Dispose();
                    connection.Close();
                    connection?.Dispose();
                }
            }
            else
            {
                rowData.Complete();
            }
        }

        /// <summary>
        /// Processes the drive time regions for the rows passed in the source data block using the drive time service
        /// </summary>
        /// <param name="sourceRowData">Source block contaisn the rows to process</param>
        /// <param name="sourceTableGeometryColumnIndex">Column index of the column where geomerty is stored</param>
        /// <param name="targetRowData">Target data block to output all the row data</param>
        private async Task ProcessDriveTime(ISourceBlock<object[][]> sourceRowData, int sourceTableGeometryColumnIndex, int keyColumnIndex, ITargetBlock<object[][]> targetRowData)
        {
            // Per-row failures are collected rather than thrown, so one bad point does not abort
            // the parallel loop; they are thrown together after the target is completed.
            var exceptions = new ConcurrentQueue<Exception>();
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = _currentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = _currentUICulture;
                // OutputAvailableAsync returns false once the batch block is completed and empty,
                // which ends the loop normally.
                while (await sourceRowData.OutputAvailableAsync())
                {
                    if (IsCancelationRequested())
                        break;
                    _pauseToken.WaitWhilePausedAsync().Wait();
                    if (IsCancelationRequested())
                        break;
                    // Receive takes the batch that OutputAvailableAsync reported; this method is
                    // the block's only consumer, so the batch is still there.
                    object[][] rows = sourceRowData.Receive();
                    if (rows != null)
                    {
                        try
                        {
                            // The progress message shows the key of the batch's first row, or an
                            // empty string when there is no key column (index -1).
                            this.ProgressMessage = string.Format(Resources.CreateDriveTimeTask_ProcessDriveTime_Message, keyColumnIndex == -1 ? "" : rows[0][keyColumnIndex]);
                            // Rows of one batch are sent to the service in parallel, and each
                            // replaces its own geometry cell in place, so the array forwarded
                            // downstream carries the service result where the centroid was. A row
                            // whose cell is not a point, such as a null geometry, passes through
                            // unchanged.
                            Parallel.ForEach(rows, _parallelOptions, (row) =>
                            {
                                // Throwing on a cancelled token inside the body ends the loop; it
                                // surfaces below as OperationCanceledException, which marks the
                                // task Cancelled.
                                _parallelOptions.CancellationToken.ThrowIfCancellationRequested();
                                try
                                {
                                    if (row[sourceTableGeometryColumnIndex] is DPoint)
                                    {
                                        var sourcePt = (DPoint)row[sourceTableGeometryColumnIndex];
                                        // The centroid's x and y go to the service as a point
                                        // together with the shared API parameters, whose
                                        // destination SRS was set from the input table or to
                                        // EPSG:4326.
                                        row[sourceTableGeometryColumnIndex] = taskInput.Service.GetTravelBoundary(taskInput.ApiParam, new System.Windows.Point(sourcePt.x, sourcePt.y));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The message names the key of the batch's first row, not the
                                    // key of the failing row, followed by the service's error
                                    // text.
                                    var exmsg = string.Format(Resources.CreateDriveTimeTask_ProcessingError, keyColumnIndex == -1 ? "" : rows[0][keyColumnIndex], ex.Message);
                                    exceptions.Enqueue(new Exception(exmsg, ex));
                                }
                            });
                            // A batch with any failed row is not written, and processing stops
                            // after it, so rows in later batches are never sent to the service.
                            if (exceptions.Count > 0) break;
                            targetRowData.Post(rows);
                        }
                        catch (OperationCanceledException)
                        {
                            this.CurrentStatus = TaskStatus.Cancelled;
                            break;
                        }
                    }
                }
            }
            finally
            {
                // Completing the buffer in finally lets WriteOutputTable finish its loop whether
                // this method ends normally, by cancellation or by an error.
                targetRowData.Complete();
            }
            // Failures are raised only after the target is completed, so the writer drains the
            // earlier batches first and Task.WaitAll in the worker then receives this task's
            // exception.
            if (exceptions.Count > 0) throw new AggregateException(exceptions);
        }

        /// <summary>
        /// Writes the processed drive time regions into the output table
        /// </summary>
        /// <param name="sourceRowData">Source data block that contains the rows to be processed</param>
        /// <param name="soureTableGeometryColumnIndex">Column index of the geometry column</param>
        private async Task WriteOutputTable(ISourceBlock<object[][]> sourceRowData, int soureTableGeometryColumnIndex, int keyColumnIndex)
        {
            // The whole write runs on a thread-pool thread, so the cultures are set again there.
            // The returned task ends when the loop ends or when a failure is rethrown.
            await Task.Run(() =>
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = _currentCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = _currentUICulture;
                if (!IsCancelationRequested())
                {
                    Table table = null;
                    MIConnection connection = null;
                    GalveTec commandOut = null;
                    try
                    {
                        // The output table is opened by path, with the transaction setting taken
                        // from the task input; earlier it was either created and closed, in
                        // new-table mode, or checked, in append mode.
                        table = Session.Current.Catalog.OpenTable(taskInput.OutputTablePath, null, new TableSessionInfo { UseTransaction = taskInput.UseTransaction });
                        IList<string> columnNames = new List<string>();
                        TeltaTro.Ogc.FeatureGeometryFactory geometryFactory = null;
                        // Only writable columns take part in the insert. The geometry column also
                        // sets up the factory that parses the service's GeoJSON, in EPSG:4326 when
                        // points were transformed and otherwise in the column's own system.
                        foreach (Column registeredTableColumn in table.TableInfo.Columns)
                        {
                            if (!registeredTableColumn.ReadOnly)
                            {
                                if (registeredTableColumn.DataType == MIDbType.FeatureGeometry)
                                {
                                    var geomcol = (registeredTableColumn as GeometryColumn);
                                    if (geomcol != null)
                                    {
                                        geometryFactory = new TeltaTro.Ogc.FeatureGeometryFactory(_transformPoint ? DefaultCSys : geomcol.CoordSys);
                                    }
                                }
                                columnNames.Add(registeredTableColumn.Alias);
                            }
                        }
                        // Without a writable geometry column no region could be stored, so the
                        // write fails at once.
                        if (geometryFactory == null) throw new ArgumentNullException(nameof(geometryFactory));
                        var columnString = string.Join(",", columnNames);
                        // Parameter names are @ plus the lowercased alias, e.g. a column RegionID
                        // becomes @regionid. Every later lookup uses that form, so the inserts
                        // rely on writable columns whose lowercased aliases are regionid, unit,
                        // value, type, mi_style and obj, plus the key and optional-field names.
                        var paramNames = new List<string>(columnNames.Select(colname => ("@" + colname).ToLowerInvariant()));

                        connection = new MIConnection();
                        connection.Open();

                        commandOut = connection.CreateCommand();
                        commandOut.CommandText = string.Format("insert into \"{0}\" ({1}) values ({2})", table, columnString, string.Join(",", paramNames));
                        foreach (var colName in columnNames)
                        {
                            commandOut.Parameters.Add("@" + colName.ToLowerInvariant(), table.TableInfo.Columns[colName].DataType);
                        }

                        // Type and unit are the same for every row. Unit is the distance unit or
                        // the time unit name, depending on which API parameter class was supplied,
                        // and an empty string for any other class.
                        var type = taskInput.DriveTimeType;
                        var unit = string.Empty;
                        var distanceParam = taskInput.ApiParam as DriveTimeByDistanceApiParam;
                        if (distanceParam != null)
                        {
                            unit = distanceParam.DistanceUnit.ToString();
                        }
                        else
                        {
                            var timeParam = taskInput.ApiParam as DriveTimeByTimeApiParam;
                            if (timeParam != null)
                            {
                                unit = timeParam.TimeUnit.ToString();
                            }
                        }

                        TableAccessToken outputToken = null;
                        try
                        {
                            // The write token and the start messages wait for the first batch, so
                            // an empty or cancelled run never takes write access to the output
                            // table.
                            bool accessTokenStarted = false;
                            while (true)
                            {
                                if (IsCancelationRequested())
                                    break;
                                _pauseToken.WaitWhilePausedAsync().Wait();
                                if (IsCancelationRequested())
                                    break;
                                // The wait is synchronous because this code already runs on its
                                // own pool thread; a false result means the buffer is completed
                                // and empty.
                                var result = sourceRowData.OutputAvailableAsync();
                                result.Wait();

                                if (!result.Result || IsCancelationRequested())
                                    break;

                                var rows = sourceRowData.Receive();
                                this.ProgressMessage = string.Format(Resources.CreateDriveTimeTask_WritingProcessedBatch_Message, keyColumnIndex == -1 ? "" : rows[0][keyColumnIndex]);

                                if (rows != null)
                                {
                                    if (!accessTokenStarted)
                                    {
                                        if (taskInput.Append)
                                        {
                                            _messages.Add(new TaskMessage(string.Format(Resources.CreateDriveTimeTask_AppendingTable_Message, taskInput.OutputTablePath), DateTime.Now, MessageSeverity.Informational));
                                        }
                                        _messages.Add(new TaskMessage(Resources.CreateDriveTimeTask_InsertingRows_Message, DateTime.Now, MessageSeverity.Informational));

                                        if (table.SupportsBeginAccess(TableAccessMode.ReadWrite))
                                        {
                                            outputToken = new TableAccessToken(table, TableAccessMode.ReadWrite);
                                        }
                                        accessTokenStarted = true;
                                    }
                                    // Cancellation and pause are checked per input row and again
                                    // per region, so a pause takes effect between inserts.
                                    foreach (var row in rows)
                                    {
                                        if (IsCancelationRequested())
                                            break;
                                        _pauseToken.WaitWhilePausedAsync().Wait();
                                        if (IsCancelationRequested())
                                            break;
                                        // The processed geometry cell is read as a sequence of
                                        // cost results. A row the service was not called for,
                                        // still holding its centroid or null, yields null and
                                        // inserts nothing.
                                        var costs = row[soureTableGeometryColumnIndex] as IEnumerable<com.precisely.apis.Model.Cost>;
                                        if (costs != null)
                                        {
                                            // Styles are matched by position: the first cost of a
                                            // point gets the first style and the second cost gets
                                            // the second. The styles list therefore needs at least
                                            // as many entries as the service returns costs per
                                            // point.
                                            var styleIndex = 0;
                                            foreach (var cost in costs)
                                            {
                                                if (IsCancelationRequested())
                                                    break;
                                                _pauseToken.WaitWhilePausedAsync().Wait();
                                                if (IsCancelationRequested())
                                                    break;
                                                // A cost without a value is written as 0, and the
                                                // same value goes into the region id.
                                                var value = cost._Cost.GetValueOrDefault();
                                                commandOut.Parameters["@value"].Value = value;
                                                commandOut.Parameters["@unit"].Value = unit;
                                                commandOut.Parameters["@type"].Value = type;
                                                // The region id joins the keys, type and value with
                                                // underscores: keys A12 and 3, type T and value 10
                                                // give A12_3_T_10. Without a second key it is
                                                // A12_T_10, and without any key it is _T_10; a null
                                                // first key contributes an empty part.
                                                var regionId = string.Empty;
                                                // if primary key is not null
                                                if (_unique1.HasValue)
                                                {
                                                    var key1 = row[_unique1.Value.Value];
                                                    regionId = key1?.ToString() ?? string.Empty;
                                                    commandOut.Parameters["@" + _unique1.Value.Key].Value = key1;
                                                }
                                                if (_unique2.HasValue)
                                                {
                                                    var key2 = row[_unique2.Value.Value];
                                                    regionId = string.Format("{0}_{1}", regionId, key2);
                                                    commandOut.Parameters["@" + _unique2.Value.Key].Value = key2;
                                                }
                                                regionId = string.Format("{0}_{1}_{2}", regionId, type, value);
                                                commandOut.Parameters["@regionid"].Value = regionId;

                                                // get optional fields
                                                foreach (var kvp in _optionalFields)
                                                {
                                                    // Each optional field copies the input row's value
                                                    // under the same lowercased name used when the
                                                    // output column was created or validated.
                                                    var fieldValue = row[kvp.Value];
                                                    commandOut.Parameters["@" + kvp.Key].Value = fieldValue;
                                                }

                                                commandOut.Parameters["@mi_style"].Value = taskInput.ApiParam.Styles[styleIndex];
                                                // The service geometry is parsed from its JSON form
                                                // by the factory, and a cost without geometry
                                                // inserts a row whose object is null. When points
                                                // were transformed and a source system is known, the
                                                // region is copied back into that system before
                                                // insertion.
                                                var feat = (cost.Geometry != null) ? geometryFactory.FeatureGeometryFromGeoJson(cost.Geometry.ToJson()) : null;
                                                if (_transformPoint && _sourceCoordSys != null)
                                                {
                                                    feat = feat?.CopyFeatureGeometry(_sourceCoordSys);
                                                }
                                                commandOut.Parameters["@obj"].Value = feat;
                                                commandOut.ExecuteNonQuery();
                                                styleIndex++;
                                            }
                                        }
                                    }
                                    // Progress and the record count advance by the batch's input
                                    // row count, once per batch rather than per region inserted.
                                    this.CurrentProgress += rows.Length;
                                    _recordsProcessed += rows.Length;
                                }
                            }
                        }
                        finally
                        {
                            // The write token is released before the command, connection and table
                            // are closed in the outer finally.
                            outputToken?.Dispose();
                        }
                    }
                    catch
                    {
                        // Any write failure cancels the shared token so the reader and processor
                        // loops stop, then rethrows so the write task ends with that exception.
                        cancelationToken?.Cancel();
                        throw;
                    }
                    finally
                    {
                        commandOut?.Dispose();
                        connection?.Close();
                        connection?.Dispose();
                        table?.Close();
                        Session.Dispose();
                    }
                }
            });
        }

        /// <summary>
        /// Validates the structure of the output table if the user chooses to 'Append'
        /// </summary>
        /// <param name="inputTableInfo">Table info of the selected input table</param>
        /// <returns><c>false</c> if the output table struture conforms to the requirement; oherwise <c>true</c></returns>
        private bool ValidateOutputTableStructure(TableInfo inputTableInfo)
        {
            // Thrown outside the try below, so a missing primary key fails the whole run instead
            // of only marking the table as mismatched.
            if (!_unique1.HasValue)
                throw new ArgumentNullException(nameof(_unique1));
            // worker_DoWork continues only on a false result. False is also returned when the
            // check is skipped because of cancellation or missing input info.
            var createNewTable = true;
            if (!IsCancelationRequested() && inputTableInfo != null)
            {
                // A path that is not an existing file keeps the result true, so appending needs an
                // existing output file.
                var fileExists = File.Exists(taskInput.OutputTablePath);
                try
                {
                    if (fileExists)
                    {
                        Table mdalTable = null;
                        try
                        {
                            mdalTable = Session.Current.Catalog.OpenTable(taskInput.OutputTablePath);
                            if (mdalTable != null)
                            {
                                var outputTableInfo = mdalTable.TableInfo;
                                //// Verify schema
                                Column pk1out = null, pk2out = null;
                                // Key columns are looked up in the output by lowercased name and
                                // in the input by index. The types must match and the output
                                // column must be at least as wide, e.g. an input width of 30 needs
                                // an output width of 30 or more.
                                if (_unique1 != null)
                                {
                                    pk1out = outputTableInfo.Columns[_unique1.Value.Key];
                                    var pk1in = inputTableInfo.Columns[_unique1.Value.Value];
                                    if (pk1in.DataType != pk1out.DataType || pk1in.Width > pk1out.Width)
                                        throw new Exception();   // throw an error if the column types mismatch or if the input column is bigger               
                                }
                                // Every failed check throws a bare exception that the outer catch
                                // turns into true. A missing output column ends there too, whether
                                // its lookup throws or returns a null that is then dereferenced.
                                if (pk1out == null) throw new Exception();  //// primary key doesnt exist        

                                if (_unique2 != null)
                                {
                                    pk2out = outputTableInfo.Columns[_unique2.Value.Key];
                                    var pk2in = inputTableInfo.Columns[_unique2.Value.Value];
                                    if (pk2in.DataType != pk2out.DataType || pk2in.Width > pk2out.Width)
                                        throw new Exception();   // throw an error if the column types mismatch or if the input column is bigger
                                }

                                {
                                    // The fixed columns mirror the layout
                                    // CreateOutputTableBasedOnSourceTable builds. regionid must be
                                    // text at least the two key widths plus 20 wide, so keys of 30
                                    // and 10 need 60; unit must be text of width 50 or more, value
                                    // a float, and type text of width 2 or more.
                                    var regionIdCol = outputTableInfo.Columns["regionid"];
                                    if (regionIdCol.DataType != MIDbType.String || regionIdCol.Width < pk1out.Width + (pk2out?.Width ?? 0) + 20)
                                        throw new Exception();
                                }
                                {
                                    var unitCol = outputTableInfo.Columns["unit"];
                                    if (unitCol.DataType != MIDbType.String || unitCol.Width < 50)
                                        throw new Exception();
                                }
                                {
                                    var valueCol = outputTableInfo.Columns["value"];
                                    if (valueCol.DataType != MIDbType.Float)
                                        throw new Exception();
                                }
                                {
                                    var typeCol = outputTableInfo.Columns["type"];
                                    if (typeCol.DataType != MIDbType.String || typeCol.Width < 2)
                                        throw new Exception();
                                }
                                // check for optional fields
                                foreach (var field in _optionalFields)
                                {
                                    // Optional fields follow the same rule as the keys: the same
                                    // type and an output width no smaller than the input's.
                                    var colOutput = outputTableInfo.Columns[field.Key];
                                    var colInput = inputTableInfo.Columns[field.Value];
                                    if (colInput.DataType != colOutput.DataType || colInput.Width > colOutput.Width)
                                        throw new Exception();  // throw an error if the target column is smaller that the input column
                                }
                                // Reached only when every check passed, which makes this the
                                // single path that returns false for an existing file.
                                createNewTable = false;
                            }
                        }
                        finally
                        {
                            // The output table is closed after checking so the writer can open it
                            // again by path.
                            mdalTable?.Close();
                        }
                    }
                }
                catch
                {
                    createNewTable = true;
                }
            }
            else
            {
                // With cancellation pending or no input info the check is skipped and false is
                // returned. In the cancelled case the worker's next cancellation check stops the
                // run before processing.
                createNewTable = false;
            }
            return createNewTable;
        }

        /// <summary>
        /// Create the output table if the table doesnt exist or overrite is required
        /// </summary>
        /// <param name="inputTableInfo">Input table information</param>
        private void CreateOutputTableBasedOnSourceTable(int sourceTableGeometryColumnIndex, TableInfo inputTableInfo)
        {
            Table mdalTable = null;
            try
            {
                if (!IsCancelationRequested() && inputTableInfo != null)
                {
                    this.ProgressMessage = Resources.CreateDriveTimeTask_CreatingTable_Message;

                    // Thrown before any table exists; the worker's general catch then marks the
                    // run Failed.
                    if (!_unique1.HasValue)
                        throw new ArgumentNullException(nameof(_unique1));
                    //// lets use Native X as default format
                    var tableName = Path.GetFileNameWithoutExtension(taskInput.OutputTablePath);
                    // Native X table info is used for every format except Native, which gets
                    // TableInfoNative.
                    var outputTableInfo = taskInput.OutputTableFormat != TeltaTro.Types.Data.DataFormat.Native
                        ? (TableInfo)new TableInfoNativeX(tableName)
                        : new TableInfoNative(tableName);
                    // The input's character set is carried over so the copied text columns use the
                    // same character set.
                    outputTableInfo.CharSet = inputTableInfo.CharSet;
                    outputTableInfo.TablePath = taskInput.OutputTablePath;
                    var pk1 = inputTableInfo.Columns[_unique1.Value.Value];
                    var pk2 = _unique2 != null ? inputTableInfo.Columns[_unique2.Value.Value] : null;
                    {
                        //// Column Width cannot be greater than 254, else error will be thrown
                        var ncol = Math.Min(pk1.Width + (pk2?.Width ?? 0) + 20, 254);
                        // regionid width is the two key widths plus 20, capped at 254 and raised
                        // to at least 100: keys of 30 and 10 give 60, so 100, and keys of 200 and
                        // 100 give 320, so 254. regionid is marked indexed, while the key and
                        // optional copies have indexing turned off.
                        outputTableInfo.Columns.Add(new Column("regionid", MIDbType.String, (ncol < 100) ? 100 : ncol) { Indexed = true });
                        // The key columns are copies of the input columns, keeping the type and
                        // width that the append check later compares.
                        outputTableInfo.Columns.Add(new Column(pk1) { Indexed = false });
                        if (pk2 != null) outputTableInfo.Columns.Add(new Column(pk2) { Indexed = false });
                        outputTableInfo.Columns.Add(new Column("unit", MIDbType.String, columnWidth: 50));
                        outputTableInfo.Columns.Add(new Column("value", MIDbType.Float));
                        outputTableInfo.Columns.Add(new Column("type", MIDbType.String, columnWidth: 2));
                        // add optional fields
                        foreach (var field in _optionalFields)
                        {
                            // Optional columns are copied from the input by index, in dictionary
                            // enumeration order; a null column is skipped.
                            var col = inputTableInfo.Columns[field.Value];
                            if (col != null)
                                outputTableInfo.Columns.Add(new Column(col) { Indexed = false });
                        }
                        // Geometry and style columns are added only when the input's geometry
                        // index points at a geometry column; the writer later fails if no writable
                        // geometry column exists.
                        var inputGeometryColumn = inputTableInfo.Columns[sourceTableGeometryColumnIndex] as GeometryColumn;
                        if (inputGeometryColumn != null)
                        {
                            CoordSys coordSys = inputGeometryColumn.CoordSys;
                            // A geometry column without a coordinate system gets EPSG:4326 and
                            // turns on point transformation. _sourceCoordSys is filled only if
                            // table inspection left it empty, and it is the system that regions
                            // are copied into before insertion.
                            if (coordSys == null)
                            {
                                coordSys = DefaultCSys;
                                _transformPoint = true;
                            }
                            if (_sourceCoordSys == null)
                            {
                                _sourceCoordSys = coordSys;
                            }
                            outputTableInfo.Columns.Add(ColumnFactory.CreateFeatureGeometryColumn(coordSys));
                            outputTableInfo.Columns.Add(ColumnFactory.CreateStyleColumn());
                        }
                        // A cancellation that arrives while the layout is being built prevents the
                        // table from being created.
                        if (!IsCancelationRequested())
                        {
                            _messages.Add(new TaskMessage(string.Format(Resources.CreateDriveTimeTask_CreatingNewTable_Message, taskInput.OutputTablePath), DateTime.Now, MessageSeverity.Informational));
                            mdalTable = Session.Current.Catalog.CreateTable(outputTableInfo);
                            outputTableInfo.WriteTabFile();
                            this.ProgressMessage = string.Format(Resources.CreateDriveTimeTask_OutputTableCreated_Message, mdalTable.Alias);
                            _messages.Add(new TaskMessage(this.ProgressMessage, DateTime.Now, MessageSeverity.Informational));
                        }
                    }
                }
            }
            finally
            {
                // The new table is closed right away; WriteOutputTable reopens it by path.
                mdalTable?.Close();
            }
        }

        /// <summary>
        /// Cleans up any resources being used
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c></param>
        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, so the input table is dropped at most once.
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // The flag is set before waiting, so a run that ends during the wait skips its
                // completed callback and log. Unpausing lets a paused run reach its end, because
                // the wait blocks until worker_RunWorkerCompleted sets the event; the run is not
                // cancelled, so Dispose waits for it to finish.
                this.disposing = true;
                _pauseTokenSource.IsPaused = false;
                resetEvent.Wait();
                resetEvent.Dispose();
                resetEvent = null;
                cancelationToken?.Dispose();
                cancelationToken = null;
                _parallelOptions = null;
                // The input table is dropped only after any run in progress has ended, because the
                // wait above returns only then.
                if (taskInput.DeleteInputTable)
                {
                    // delete the input table
                    TeltaTroDataAccessLibraryHelper.DropTable(taskInput.InputTablePath);
                }
            }
            disposed = true;
            base.Dispose(disposing);
        }
    }
}
