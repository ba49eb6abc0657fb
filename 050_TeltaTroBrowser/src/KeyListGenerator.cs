/*
 * Runs key-list queries on a dedicated TaskManager worker thread and relays their results. The
 * constructor queues an OpenTableTask and blocks until it has run, so the table is open on the
 * worker before any query. Each Execute aborts the previous query task, waits for it to finish,
 * detaches and disposes it, then queues a new one. Only the current task's responses are
 * forwarded, so late results from a replaced task are dropped. Dispose cancels the current task,
 * then shuts the worker down and waits for it.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using TeltaTro.Engine;
using TeltaTro.Data;

namespace TeltaTro.Browser
{
	#region KeyListGenerator Class
	/// <summary>
	/// Summary description for KeyListGenerator.
	/// </summary>
	internal class KeyListGenerator : IDisposable
	{
		#region Private Members

		private TaskManager _taskManager = null;
		private GenerateKeyListTask _generateTask = null;
		private SynchronizedTask _syncTask = null;
		
		#endregion 
		
		#region Constructors
		public KeyListGenerator(TeltaTro.Data.Table table)
		{
			_taskManager = new TaskManager(table.Alias);
			
			SynchronizedTask synchedOpenTableTask = new SynchronizedTask(new OpenTableTask(table), true);
			_taskManager.Push(synchedOpenTableTask);
			// WaitDone rethrows any exception captured on the worker, so the constructor fails if
			// opening the table fails.
			synchedOpenTableTask.WaitDone();
		}
		#endregion

		#region Public Methods
		public void Dispose()
		{
			// Cancel generating task.
			DisposeCurrentTask();

			// Dispose of Task manager, which waits for the tasks to complete.
			_taskManager.Dispose(true);
		}
		
		public void Execute(string commandText, MIParameter[] parameters, int millisecondsTimeout)
		{
			// Cancel generating task.
			DisposeCurrentTask();

			CreateNewTask(commandText, parameters, millisecondsTimeout);
		}

		/// <summary>
		/// Must follow Execute; before it, or after Dispose, there is no task to wait on.
		/// </summary>
		public void WaitForFirstResponse()
		{
			_generateTask.WaitForFirstResponse();
		}
		#endregion

		#region Events

		public event GenerateKeyListResponseEventHandler            		Response;
		public event GenerateKeyListExceptionResponseEventHandler			ExceptionResponse;

		#endregion
		
		#region Private Methods
		
		private void CreateNewTask(string commandText, MIParameter[] parameters, int millisecondsTimeout)
		{
			_generateTask = new GenerateKeyListTask(commandText, parameters, millisecondsTimeout);
			_generateTask.Response += new GenerateKeyListResponseEventHandler(GenerateTask_Response);
			_generateTask.ExceptionResponse += new GenerateKeyListExceptionResponseEventHandler(GenerateTask_ExceptionResponse);

			_syncTask = new SynchronizedTask(_generateTask, true);
			_taskManager.Push(_syncTask);
		}

		/// <summary>
		/// Abort first, then wait for the worker to finish with the task, and only then unsubscribe
		/// and dispose it, so a running task is never disposed under the worker. WaitDone rethrows
		/// any exception the old task recorded, which then leaves Execute or Dispose.
		/// </summary>
		private void DisposeCurrentTask()
		{
			if (_generateTask != null)
			{
				_generateTask.AbortExecute();
				_syncTask.WaitDone();			
				_generateTask.Response -= new GenerateKeyListResponseEventHandler(GenerateTask_Response);
				_generateTask.ExceptionResponse -= new GenerateKeyListExceptionResponseEventHandler(GenerateTask_ExceptionResponse);

				_generateTask.Dispose();
				_generateTask = null;
				_syncTask = null;
			}
		}
		#endregion 

		#region Event Receivers
		
		private void GenerateTask_Response(object sender, GenerateKeyListResponseEventArgs eventArgs)
		{
			// Compared by reference so that events from a task that has already been replaced are
			// not forwarded.
			if (sender == _generateTask)
			{
				if (Response != null)
				{
					Response(this, eventArgs);
				}
			}
		}

		private void GenerateTask_ExceptionResponse(object sender, GenerateKeyListExceptionResponseEventArgs eventArgs)
		{
			if (sender == _generateTask)
			{
				if (ExceptionResponse != null)
				{
					ExceptionResponse(this, eventArgs);
				}
			}
		}
		
		#endregion
	}
	#endregion

	#region OpenTableTask Class

	/// <summary>
	/// Captures, on the calling thread, the table search path, the table type, the catalog entry of
	/// each component table for a view, and the table itself, all in one memory stream. Execute
	/// replays them on the worker thread and sets that thread's Session search path. Reads must
	/// match the writes exactly in count and order; the component count is written even when it is
	/// zero, so the reader knows how many entries follow.
	/// </summary>
	internal class OpenTableTask :  ITask 
	{
		MemoryStream _tableSerializationStream;

		public OpenTableTask(TeltaTro.Data.Table table)
		{
			_tableSerializationStream = new MemoryStream();
			BinaryFormatter formatter = new BinaryFormatter();

			formatter.Serialize(_tableSerializationStream, Session.Current.TableSearchPath.Path);
            
			TableType tableType = table.TableInfo.TableType;
			formatter.Serialize(_tableSerializationStream, tableType);
            
			if (tableType == TableType.View)
			{
				TableInfoView tableView = table.TableInfo as TableInfoView;    
				
				formatter.Serialize(_tableSerializationStream, (tableView.ComponentTableCount));
				if (tableView.ComponentTableCount > 0)
				{ 
					for (int i = 0; i < tableView.ComponentTableCount; i++)
					{
						formatter.Serialize(_tableSerializationStream, Session.Current.Catalog[tableView.GetComponentTable(i).Alias]);
					}
				}
			}
		
			formatter.Serialize(_tableSerializationStream, table);
		}
		
		void ITask.Execute()
		{
			BinaryFormatter formatter = new BinaryFormatter();

			// Rewound on each run, so Execute reads the same captured data every time.
			_tableSerializationStream.Position = 0;
			Session.Current.TableSearchPath.Path = formatter.Deserialize(_tableSerializationStream) as string;
			

			 TableType tableType = (TableType)formatter.Deserialize(_tableSerializationStream);

			if (tableType == TableType.View)
			{  
				int numComponents = (int)formatter.Deserialize(_tableSerializationStream);
				while (numComponents-- > 0)
				{
					formatter.Deserialize(_tableSerializationStream);
				}
			}

			formatter.Deserialize(_tableSerializationStream);
		}
  
		/// <summary>
		/// Cancel has no effect for this task.
		/// </summary>
		void ITask.Cancel()
		{}
	}
	#endregion 
}
