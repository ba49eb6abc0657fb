/*
 * Task list keyed by int ids that AddTask returns; start defaults true.
 */
using System.Collections.Generic;

namespace TeltaTro.Types
{
  public interface ITeltaTroTasks : IReadOnlyList<ITaskBase>
  {
    int AddTask(ITask task, bool start = true);

	bool RemoveTask(int taskId);

	ITaskBase GetTaskById(int taskId);	  
  }
}
