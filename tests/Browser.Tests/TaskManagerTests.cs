using System.Reflection;
using System.Threading;
using TeltaTro.Browser;
using Xunit;

namespace Browser.Tests
{
	public class TaskManagerTests
	{
		[Fact]
		public void PushThatReachesTheQueueAfterDisposeSignalledIsRefused()
		{
			// The push waits on the queue while Dispose signals; the worker may flush before it gets in, so it must be
			// refused rather than queue a task that is never run or cancelled (its waiter would block forever).
			TaskManager manager = new TaskManager("T");
			object queue = typeof(TaskManager).GetField("_queue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
			Thread pusher;
			System.Exception refused = null;
			lock (queue)
			{
				pusher = new Thread(() => { try { manager.Push(new SynchronizedTask(null, true)); } catch (ThreadStateException e) { refused = e; } });
				pusher.Start();
				Thread.Sleep(200);
				Assert.True((pusher.ThreadState & ThreadState.WaitSleepJoin) != 0);
				manager.Dispose(false);
			}
			pusher.Join();
			manager.Dispose(true);
			Assert.NotNull(refused);
		}
	}
}
