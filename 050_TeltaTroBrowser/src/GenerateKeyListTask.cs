/*
 * Runs a command on whatever thread calls ITask.Execute, reads one key per row and hands the keys
 * out in batches: each time more than the configured interval has passed since the last batch, the
 * collected keys are posted through BeginInvoke on a hidden control created in the constructor, so
 * Response and ExceptionResponse run on the thread that built the task. _responded is set when a
 * batch or an error is posted, and also when Execute ends or Cancel is called;
 * WaitForFirstResponse blocks on it and then pumps only the control's thread-callback messages so
 * the posted handlers run at once. AbortExecute is checked after every row and stops further
 * batches.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using TeltaTro.Data;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for GenerateKeyListResponseEventArgs.
	/// </summary>
	internal class GenerateKeyListResponseEventArgs : EventArgs
	{
		private string[] _keys;
		private bool _firstResponse;

		public GenerateKeyListResponseEventArgs(string[] keys, bool firstResponse) : base()
		{
			_keys = keys;
			_firstResponse = firstResponse;
		}

		public string[] Keys
		{
			get
			{
				return _keys;
			}
		}

		public bool IsFirstResponse
		{
			get
			{
				return _firstResponse;
			}
		}
	}

	/// <summary>
	/// Summary description for GenerateKeyListExceptionResponseEventArgs.
	/// </summary>
	internal class GenerateKeyListExceptionResponseEventArgs : EventArgs
	{
		private Exception _exception;
		private bool _firstResponse;
		
		public GenerateKeyListExceptionResponseEventArgs(Exception exception, bool firstResponse) : base()
		{
			_exception = exception;
			_firstResponse = firstResponse;
		}

		public Exception Exception
		{
			get
			{
				return _exception;
			}
		}

		public bool IsFirstResponse
		{
			get
			{
				return _firstResponse;
			}
		}	
	}
		
	/// <summary>
	/// Summary description for GenerateKeyListTask.
	/// </summary>
	internal class GenerateKeyListTask : ITask, IDisposable
	{
		private string _commandText;
		private TimeSpan _timeInterval;
		/// <summary>
		/// Set by AbortExecute; polled without waiting after each row read.
		/// </summary>
		private ManualResetEvent _abortExecute = new ManualResetEvent(false);
		/// <summary>
		/// Manual-reset, so once set it stays set and later WaitForFirstResponse calls return
		/// without blocking.
		/// </summary>
		private ManualResetEvent _responded = new ManualResetEvent(false);
		private MarshalingControl _marshalingControl;
		private MIParameter[] _parameters;

		public GenerateKeyListTask(string commandText, MIParameter[] parameters, int millisecondTimeInterval)
		{
			_marshalingControl = new MarshalingControl();
			// Creating the control here gives it a handle on the constructing thread, the thread
			// BeginInvoke later marshals responses to.
			_marshalingControl.CreateControl();
			_commandText = commandText;
			_parameters = parameters;
			_timeInterval = TimeSpan.FromMilliseconds(millisecondTimeInterval);
		}

		public void AbortExecute()
		{
			_abortExecute.Set();
		}

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event GenerateKeyListResponseEventHandler Response;

		[method: MethodImpl(MethodImplOptions.Synchronized)]
		public event GenerateKeyListExceptionResponseEventHandler ExceptionResponse;


		public void Dispose()
		{
			_marshalingControl.Dispose();
		}

		#region Response message loop management
		// This is a way to wait until one response has been transmitted.
		public void WaitForFirstResponse()
		{
			// After the wait, the posted callback messages are dispatched on the calling thread
			// rather than left to the message loop.
			_responded.WaitOne();
			DispatchResponseMessages();
		}

		[DllImport("user32.dll")]
		static extern bool PeekMessage(
			[In, Out] ref MSG msg,
			HandleRef hwnd,
			int msgMin,
			int msgMax,
			int remove);

		[DllImport("user32.dll")]
		static extern bool TranslateMessage(
			[In, Out] ref MSG msg);

		[DllImport("user32.dll")]
		static extern int DispatchMessage(
			[In] ref MSG msg);

		[StructLayout(LayoutKind.Sequential)]
		private struct MSG
		{
			public IntPtr hwnd;
			public int message;
			public IntPtr wParam;
			public IntPtr lParam;
			public int time;
			public int pt_x;
			public int pt_y;
		}

		private void DispatchResponseMessages()
		{
			// Mono has no user32 message queue and no such Control internals: its own loop runs the callbacks.
			if (Type.GetType("Mono.Runtime") != null) { Application.DoEvents(); return; }
			MSG msg = new MSG();
			HandleRef handle = _marshalingControl.MarshalingHandle;
			int callbackMessage = MarshalingControl.ThreadCallbackMessage;
			// The last argument 1 removes each message; filtering on one window handle and one
			// message id leaves other queued input for the normal loop.
			while (PeekMessage(ref msg, handle, callbackMessage, callbackMessage, 1))
			{
				TranslateMessage(ref msg);
				DispatchMessage(ref msg);
			}
		}

		// Thread callbacks processed with ControlInvoke will be passed on this message id,
		// providing the hook to allow our code to process these messages from another thread.
		private class MarshalingControl : Control
		{
			/// <summary>
			/// Reads and writes the non-public static field threadCallbackMessage on Control
			/// through reflection.
			/// </summary>
			public static int ThreadCallbackMessage 
			{
				get
				{
					return (int)(typeof(Control).InvokeMember("threadCallbackMessage",
						BindingFlags.GetField
						| BindingFlags.Static
						| BindingFlags.NonPublic, null, null, null));
				}
				set
				{
					typeof(Control).InvokeMember("threadCallbackMessage",
						BindingFlags.SetField
						| BindingFlags.Static
						| BindingFlags.NonPublic, null, null, new object[] {value});
				}
			}

			/// <summary>
			/// When the field is zero it is filled with a message id registered from
			/// WindowMessagesVersion plus "_ThreadCallbackMessage"; RegisterWindowMessage returns
			/// the same id for the same string within a session.
			/// </summary>
			static MarshalingControl()
			{
				// Make sure the threadCallbackMessage id exists
				if (Type.GetType("Mono.Runtime") == null && ThreadCallbackMessage == 0)
				{
					ThreadCallbackMessage = RegisterWindowMessage(
						WindowMessagesVersion
						+ "_ThreadCallbackMessage");
				}
			}
		
			[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)] 
			private static extern int RegisterWindowMessage(string msg);

			public HandleRef MarshalingHandle
			{
				get
				{
					// The handle comes from the control returned by the non-public
					// FindMarshalingControl, and it is the window the callback messages are
					// filtered by.
					Control marshalingControl = FindMarshalingControl();
					return new HandleRef(marshalingControl, marshalingControl.Handle);
				}
			}

			private Control FindMarshalingControl()
			{
				return (Control)(typeof(Control).InvokeMember
					(
						"FindMarshalingControl",
						BindingFlags.InvokeMethod
						| BindingFlags.NonPublic
						| BindingFlags.Instance,
						null,
						this,
						null
					));
			}

			// This was turned into a property in .NET v2
			private static string WindowMessagesVersion
			{
				get
				{
					return (string)(typeof(Application).InvokeMember("WindowMessagesVersion",
						BindingFlags.GetProperty
						| BindingFlags.NonPublic
						| BindingFlags.Static, null, null, null));
				}
			}
		}
		#endregion

		#region ITask
		void ITask.Execute()
		{
			bool firstResponse = true;
			MIConnection connection = new MIConnection();
			try
			{
				// Opened inside the try, so a refused connection is reported and releases the waiter too.
				connection.Open();
				using (GalveTec command = connection.CreateCommand())
				{
					command.CommandText = _commandText;
					if (_parameters != null)
					{
						foreach (MIParameter parameter in _parameters)
						{
                            command.Parameters.Add(parameter.ParameterName, parameter.MIDbType);
                            command.Parameters[parameter.ParameterName].Value = parameter.Value;
						}
					}
					long start = DateTime.Now.Ticks;
					command.Prepare();
					MIDataReader reader = command.ExecuteReader();
					{
						try
						{
							ArrayList keys = new ArrayList();
							// The clock restarts once the reader is open, so the first interval
							// counts from when reading begins, not from Prepare.
							start = DateTime.Now.Ticks;
							bool responseCanceled = false;
							while (responseCanceled == false && reader.Read())
							{
								keys.Add(reader.GetKey(0).ToString());
								long currentTicks = DateTime.Now.Ticks;
								// With a 500 ms interval, the first row read after 500 ms have
								// passed triggers a batch of every key read so far, marked first;
								// later batches carry false, and the list is cleared so no key is
								// sent twice.
								if (TimeSpan.FromTicks(currentTicks - start) > _timeInterval)
								{
									Respond(keys.ToArray(typeof(string)) as string[], firstResponse);
									keys.Clear();
									firstResponse = false;
									start = DateTime.Now.Ticks;
								}
								// A zero timeout just tests the abort event; once aborted the loop
								// ends and keys still held are not sent.
								responseCanceled = _abortExecute.WaitOne(0, false);
							}
							// The remainder is sent even if no interval elapsed, so a short result
							// arrives as a single first batch; an empty result sends no Response.
							if (responseCanceled == false && keys.Count > 0)
							{
								Respond(keys.ToArray(typeof(string)) as string[], firstResponse);
							}
						}
						finally
						{
							if (reader != null) reader.Dispose();
						}
					}
				}
			}
			catch (Exception e)
			{
				// firstResponse tells the handler whether any batch had already been posted before
				// the failure.
				ExceptionRespond(e, firstResponse);
			}
			finally
			{
				// Set in finally so a waiter in WaitForFirstResponse is released even when an
				// empty result posted no batch.
				_responded.Set();
				connection.Close();
			}
		}

		/// <summary>
		/// Cancel only releases waiters; stopping a running Execute is done through AbortExecute.
		/// </summary>
		void ITask.Cancel()
		{
			_responded.Set();
		}
		#endregion

		#region Message Delivery
		private void Respond(string[] keys, bool firstResponse)
		{
			// BeginInvoke queues the handler on the control's thread and returns at once, so
			// reading continues; _responded is set only after the callback is already queued.
			_marshalingControl.BeginInvoke(new GenerateKeyListResponseEventHandler(OnResponse), new object[] {this, new GenerateKeyListResponseEventArgs(keys, firstResponse)});
			_responded.Set();
		}

		private void ExceptionRespond(Exception exception, bool firstResponse)
		{
			_marshalingControl.BeginInvoke(new GenerateKeyListExceptionResponseEventHandler(OnExceptionResponse), new object[] {this, new GenerateKeyListExceptionResponseEventArgs(exception, firstResponse)});
			_responded.Set();
		}

		private void OnResponse(object sender, GenerateKeyListResponseEventArgs eventArgs)
		{
			if (Response != null)
			{
				Response(sender, eventArgs);
			}
		}

		private void OnExceptionResponse(object sender, GenerateKeyListExceptionResponseEventArgs eventArgs)
		{
			if (ExceptionResponse != null)
			{
				ExceptionResponse(sender, eventArgs);
			}
		}
		#endregion
	}
}
