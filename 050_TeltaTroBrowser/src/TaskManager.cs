/*
 * Runs queued ITask objects one at a time, in FIFO order, on a single worker thread. Push enqueues
 * under the queue lock and sets _queueChanged; Pop keeps that event set while items remain and
 * resets it when the queue is empty, so the worker sleeps in WaitAny until work or exit arrives.
 * Once _exit is set, the loop stops, remaining tasks are cancelled instead of run, and the
 * thread's Session is disposed. Exceptions from Execute or Cancel are swallowed, so one failing
 * task cannot stop the worker.
 */
using System;
using System.Threading;
using System.Collections;
using TeltaTro.Engine;

namespace TeltaTro.Browser
{

	internal class TaskManager : IDisposable 
	{
		private Thread _thread;
		
		private Queue _queue = new Queue();
		private ManualResetEvent _queueChanged = new ManualResetEvent(false);
		private ManualResetEvent _exit = new ManualResetEvent(false);

		public TaskManager(string alias)
		{
			_thread = new Thread(new ThreadStart(this.Run));

			_thread.Name = string.Format("TaskManager_{0}_{1}", alias, _thread.GetHashCode());
			_thread.Start();
		}

		public void Push(ITask task)
		{
			lock(_queue)
			{
				// Checked under the lock, so a task is never queued after the worker has flushed.
				if (this.IsDisposed)
				{
					throw new ThreadStateException();
				}

				_queue.Enqueue(task);
				_queueChanged.Set();
			}
		}

		public bool IsDisposed
		{
			get
			{
				// True once exit has been requested or the thread has ended, after which Push
				// throws ThreadStateException.
				return this.MustExit || _thread.Join(0);
			}
		}
		
		/// <summary>
		/// With wait false, this only signals; a task already running still finishes before the
		/// queue is flushed.
		/// </summary>
		public void Dispose(bool wait)
		{
			// Signal to exit.
			_exit.Set();

			if (wait)
			{
				// Wait for thread	
				_thread.Join();
			}
		}
		
		void IDisposable.Dispose()
		{
			this.Dispose(true);
		}
		
		private void Run()
		{
			// WaitAny has no timeout here, so WakeUp is true every time it returns; the loop ends
			// only through MustExit.
			while (this.WakeUp && !this.MustExit)
			{
				this.ExecuteNextTask();
			}
			
			this.FlushQueue();
			
			DisposeSession();
		}

		private void DisposeSession()
		{
			// The session is disposed here so that the connection kept in this thread's
			// local storage is released before the key list generator is disposed.
			try
			{
				Session.Dispose();
			}
			catch
			{
			}
		}
		
		private bool WakeUp
		{
			get
			{
				WaitHandle[] events = new WaitHandle[] { _queueChanged, _exit };
				return (WaitHandle.WaitAny(events) != WaitHandle.WaitTimeout);
			}
		}

		private bool MustExit
		{
			get
			{
				return _exit.WaitOne(0, false);
			}
		}

		private ITask Pop()
		{
			lock(_queue) 
			{
				ITask task = null;
				if (_queue.Count > 0) 
				{
					task = _queue.Dequeue() as ITask;
				}

				if (_queue.Count > 0)
				{
					_queueChanged.Set();
				}
				else
				{
					_queueChanged.Reset();
				}
				
				return task;
			}
		}
		
		private void ExecuteNextTask()
		{
			ITask task = this.Pop();
			if (task != null)
			{
				try
				{
					task.Execute();
				}
				catch
				{ 
				}
			}
		}
		
		private void FlushQueue()
		{
			ITask task = this.Pop();
			while (task != null)
			{
				try
				{
					task.Cancel();
				}
				catch
				{
				}

				task = this.Pop();
			}
		}
	}
}
