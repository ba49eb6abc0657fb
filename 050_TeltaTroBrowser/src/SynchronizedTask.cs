/*
 * Wraps an ITask so that other threads can hold back its start and wait for it to finish. Execute
 * waits on the start event (already set when constructed with start true), runs the inner task,
 * records any exception and always sets done. WaitDone blocks on done and rethrows the recorded
 * exception on the waiting thread. Cancel also sets done, so waiters are released when the task is
 * flushed without running.
 */
using System;
using System.Threading;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for SynchronizedTask.
	/// </summary>
	internal class SynchronizedTask : ITask
	{
		private ITask                  _task;
		private ManualResetEvent       _start;
		private ManualResetEvent       _done = new ManualResetEvent(false);
		private Exception              _exception = null;

		public SynchronizedTask(ITask task, bool start)
		{
			_task = task;
			_start = new ManualResetEvent(start);
		}

		public void Start()
		{
			_start.Set();
		}

		public bool IsDone
		{
			get { return _done.WaitOne(0, false); }
		}

		public void WaitDone()
		{
			_done.WaitOne();
			if (_exception != null)
				throw _exception;
		}

		void ITask.Execute()
		{
			try
			{
				_exception = null;
				_start.WaitOne();
				if (_task != null)
				{
					_task.Execute();
				}
			}
			catch (Exception t)
			{
				_exception = t;
			}
			finally
			{
				_done.Set();
			}}

		void ITask.Cancel()
		{
			try
			{
				if (_task != null)
				{
					_task.Cancel();
				}
			}
			catch (Exception t)
			{
				_exception = t;
			}
			finally
			{
				_done.Set();
			}	
		}
	}
}
