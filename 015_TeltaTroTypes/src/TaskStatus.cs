namespace TeltaTro.Types
{
  /// <summary>
  /// Values are implicit from 0 (Created) to 6 (Waiting). Reordering members changes their numbers,
  /// so append new states at the end.
  /// </summary>
  public enum TaskStatus
  {
	/// <summary>
	/// A newly created task.
	/// </summary>
    Created,

	/// <summary>
	/// A task is running.
	/// </summary>
    Running,

	/// <summary>
	/// A task is completed.
	/// </summary>
	Completed,

	/// <summary>
	/// A task is paused.
	/// </summary>
    Paused,

	/// <summary>
	/// A task is cancelled.
	/// </summary>
    Cancelled,

	/// <summary>
	/// A task completed but failed.
	/// </summary>
    Failed,

	/// <summary>
	/// A task is waiting to be schedule.
	/// </summary>
    Waiting
  }
}
