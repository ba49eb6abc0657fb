using System;
using System.Collections.Generic;

namespace TeltaTro.Types
{
  /// <summary>
  /// Adds change events to ITaskBase. The generic handlers carry the new message or status.
  /// </summary>
  [MapBasicExclude]
  public interface ITask : ITaskBase
  {
    /// <summary>
    /// Occurs when the Progress property value changes.
    /// </summary>
    event EventHandler ProgressChanged;

    /// <summary>
    /// Occurs when the Total property value changes.
    /// </summary>
    event EventHandler ProgressTotalChanged;

    /// <summary>
    /// Occurs when the TaskMessages property changes.
    /// Notes: "value" in the handler is of type ITaskMessage
    /// </summary>
    event EventHandler<ITaskMessage> TaskMessagesChanged;

    /// <summary>
    /// Occurs when the task status changes.
    /// Notes: "value" in the handler is of type TaskStatus
    /// </summary>
    event EventHandler<TaskStatus> TaskStatusChanged;
  }

  /// <summary>
  /// Minimum task contract used by ITeltaTroTasks. It is disposable, and Pause and Cancel calls
  /// should match IsPauseSupported and IsCancellationSupported.
  /// </summary>
  [MapBasicExclude]
  public interface ITaskBase : IDisposable
  {
    /// <summary>
    /// Gets the name of the task.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets the description of the task.
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Gets a image capturing the last state of the task.
    /// </summary>
    string Image { get; }

    /// <summary>
    /// Gets the gets the maximum progress value.
    /// This is mainly use to show a progress bar and can be left empty.
    /// </summary>
    int Total { get; }

    /// <summary>
    /// Gets the current task progress. Should be between zero and Total.
    /// This is mainly use to show a progress bar and can be left empty.
    /// </summary>
    int CurrentProgress { get; }

    /// <summary>
    /// Gets the current status of the task.
    /// </summary>
    TaskStatus CurrentStatus { get; }

    /// <summary>
    /// Gets the progress message.
    /// </summary>
    string ProgressMessage { get; }

    /// <summary>
    /// Gets a value indicating whether the task can pause.
    /// </summary>
    bool IsPauseSupported { get; }

    /// <summary>
    /// Gets a value indicating whether this instance can be cancelled.
    /// </summary>
    bool IsCancellationSupported { get; }

    /// <summary>
    /// Gets a value indicating whether the task can be re-run.
    /// Tasks that cannot be re-run (i.e. file conversion)
    /// are removed from TaskList once they are complete.
    /// </summary>
    bool IsReRunnable { get; }

    /// <summary>
    /// Gets the messages from the task.
    /// </summary>
    IReadOnlyCollection<ITaskMessage> Messages { get; }

    /// <summary>
    /// Gets the commands that represents a task.
    /// </summary>
    IList<ITaskCommand> TaskCommands { get; }

    /// <summary>
    /// Gets the task creation time.
    /// </summary>
    DateTime CreateTime { get; }

    /// <summary>
    /// Gets the task start time.
    /// </summary>
    DateTime StartTime { get; }

    /// <summary>
    /// Gets the task end time.
    /// </summary>
    DateTime EndTime { get; }

    /// <summary>
    /// Starts the asynchronous task with the specified argument.
    /// </summary>
    /// <param name="argument">The argument value to the running task.</param>
    void Start(object argument = null);

    /// <summary>
    /// Cancels the asynchronous task.
    /// </summary>
    void CancelAsync();

    /// <summary>
    /// Pauses the asynchronous task.
    /// </summary>
    void PauseAsync();

    /// <summary>
    /// Resumes the asynchronous task.
    /// </summary>
    void ResumeAsync();
  }

  /// <summary>
  /// A command shown for a task; Name and Image are used for display.
  /// </summary>
  [MapBasicExclude]
  public interface ITaskCommand
  {
    /// <summary>
    /// Gets the command.
    /// </summary>
    ICommandContract Command { get; }

    /// <summary>
    /// Gets the name of the task command.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets the image for the command.
    /// </summary>
    string Image { get; }
  }

  /// <summary>
  /// Adds a parameter, a tooltip and the TaskStatus values for which the command is shown.
  /// </summary>
  [MapBasicExclude]
  public interface ITaskCommandEx : ITaskCommand
  {
    /// <summary>
    /// Gets the command parameter.
    /// </summary>
    object CommandParameter { get; }

    /// <summary>
    /// Gets the tooltip desgription of the task command.
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Gets the command visibility.
    /// </summary>
    IEnumerable<TaskStatus> CommandVisibility { get; }
  }

  /// <summary>
  /// A single task message. Severity Error means the task stopped.
  /// </summary>
  [MapBasicExclude]
  public interface ITaskMessage
  {
    /// <summary>
    /// Gets the severity of the message.
    /// </summary>
    MessageSeverity Severity { get; }

    /// <summary>
    /// Gets the message text.
    /// </summary>
    string Message { get; }

    /// <summary>
    /// Gets the time the message is created.
    /// </summary>
    DateTime TimeStamp { get; }
  }

  /// <summary>
  /// A task that also reports how long it has run.
  /// </summary>
  [MapBasicExclude]
  public interface ITimedTask : ITask
  {
    /// <summary>
    /// Gets the elapsed time.
    /// </summary>
    TimeSpan ElapsedTime { get; }
  }
}
