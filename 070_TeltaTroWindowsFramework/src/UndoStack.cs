using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// UndoStack class
	/// </summary>
	public sealed class UndoStack
	{
		#region Data Members
		private bool _stackIsActive = true;
		private Application _app;
		private ArrayList _commandHistory = new System.Collections.ArrayList();
		/// <summary>
		/// Records below this index can be undone and those from it upward can be redone; it stays
		/// between 0 and Count.
		/// </summary>
		private int _present = 0;
		#endregion Data Members
		
		#region Constructors
		/// <summary>
		/// UndoStack constructor.
		/// </summary>
		/// <param name="app">Application object</param>
		public UndoStack(Application app)
		{
			_app = app;
		}
		#endregion Constructors
		
		#region Private/Internal Methods
		/// <summary>
		/// Property to get present value of Stack
		/// </summary>
		internal int Present
		{
			get
			{
				return _present;
			}
		}

		/// <summary>
		/// Property to get total number of items on the Stack
		/// </summary>
		internal int Count
		{
			get
			{
				return _commandHistory.Count;
			}
		}

		/// <summary>
		/// Property to access stack records by index
		/// </summary>
		internal IUndoRecord this[int index]
		{
			get
			{
				return (IUndoRecord)_commandHistory[index];
			}
			set
			{
				_commandHistory[index] = value;
			}
		}

		internal IUndoRecord NextUndoRecord
		{
			get
			{
				// its OK to raise the menu when the stack is empty
				// we just won't do anything for undo
				if (Present > 0)
				{
					return _commandHistory[Present-1] as IUndoRecord;
				}
				else
				{
					return null;
				}
			}
		}

		internal IUndoRecord NextRedoRecord
		{
			get
			{
				// its OK to raise the menu when the stack is at the far extent
				// we just won't do anything for redo
				
				if (Present >= Count)
				{
					return null;
				}
				else
				{
					return _commandHistory[Present] as IUndoRecord;
				}
			}
		}
		#endregion Private/Internal Methods

		#region Event Handling
		/// <summary>
		/// UndoStackChanged event
		/// </summary>
		public event UndoStackChangedHandler UndoStackChanged;
		/// <summary>
		/// Fires the UndoStackChanged event once a change has occurred to the Undo Stack
		/// </summary>
		/// <param name="reason"></param>
		private void OnUndoStackChanged(UndoStackChangedReason reason)
		{
			if (UndoStackChanged != null)
			{
				UndoStackChanged(this, new UndoStackChangedEventArgs(reason));
			}
		}
		#endregion Event Handling

		#region Public Members
		/// <summary>
		/// Pre-add record activity
		/// </summary>
		/// <param name="rec">IUndoRecord</param>
		public void AddUndoRecord(IUndoRecord rec)
		{
			if (_stackIsActive && rec != null)
			{
				// A new record throws away and disposes every redoable record first, so the
				// history never branches.
				while ( _commandHistory.Count > _present)
				{
					(_commandHistory[_present] as IUndoRecord).Dispose();					
					_commandHistory.RemoveAt(_present);
				}

				_commandHistory.Add(rec);
				_present++;
				// The event is raised before the Closing handler is attached, so listeners already
				// see the new record at Present-1.
				OnUndoStackChanged(UndoStackChangedReason.UndoRecordAdded);
		
				if (rec is IClosableUndoRecord)
				{
					((IClosableUndoRecord)rec).Closing += new EventHandler(UndoRecord_ClosedHandler);
				}
			}
		}

		/// <summary>
		/// Event Handler for UndoRecord Closed event
		/// </summary>
		/// <param name="sender">Object firing the event</param>
		/// <param name="e">EventArgs</param>
		private void UndoRecord_ClosedHandler(object sender, EventArgs e)
		{
			IUndoRecord record = sender as IUndoRecord;
			((IClosableUndoRecord)record).Closing -= new EventHandler(UndoRecord_ClosedHandler);
			int i = _commandHistory.IndexOf(record);
			if (i >= 0)
			{
				_commandHistory.RemoveAt(i);
				// Present moves down only when the record removed lay below it, so the next undo
				// and redo still point at the same records.
				if (i < _present) 
				{
					_present--;
				}
				OnUndoStackChanged(UndoStackChangedReason.RecordsRemoved);
			}
		}

		/// <summary>
		/// Remove the IUndoRecords in the stack corresponding to the given map.
		/// </summary>
		/// <param name="view">Window</param>
		public void Remove(IDocumentView view)
		{
			bool somethingIsRemoved=false;
			// Going from the end backwards means removing at i does not shift the records still to
			// be checked.
			for (int i = _commandHistory.Count-1; i >= 0 ; i--) 
			{
				IViewUndoRecord record = _commandHistory[i] as IViewUndoRecord;
				if (record != null && record.View == view) 
				{
					record.Dispose();
					_commandHistory.RemoveAt(i);
					if (i < _present) 
					{
						_present--;
					}
					somethingIsRemoved=true;
				}
			}
			if (somethingIsRemoved)
			{
				OnUndoStackChanged(UndoStackChangedReason.RecordsRemoved);
			}
		}

		/// <summary>
		/// Clears the undostack
		/// </summary>
		public void ClearUndoStack()
		{
			_present = 0;

			foreach (IUndoRecord record in _commandHistory)
				record.Dispose();

			_commandHistory.Clear();
			OnUndoStackChanged(UndoStackChangedReason.UndoStackCleared);
		}

		/// <summary>
		/// Undoes the last activity.
		/// </summary>
		public void Undo()
		{
			if (_present > 0)
			{
				_present--;
				IUndoRecord record = _commandHistory[_present] as IUndoRecord;
				// Present is decremented before Undo runs, so the record being undone is already
				// counted as redoable.
				record.Undo();
			}
			// The change event fires even when nothing was undone.
			OnUndoStackChanged(UndoStackChangedReason.UndoExecuted);
		}

		/// <summary>
		/// Redoes last undone activity.
		/// </summary>
		public void Redo()
		{
			if (_present < _commandHistory.Count)
			{
				IUndoRecord record = _commandHistory[_present] as IUndoRecord;
				_present++;
				record.Redo();		
			}
			OnUndoStackChanged(UndoStackChangedReason.RedoExecuted);
		}

		/// <summary>
		/// Property to indicate status of undo stack
		/// </summary>
		public bool StackIsActive
		{
			get
			{
				return _stackIsActive;
			}
			set
			{
				_stackIsActive = value;
				// Setting this property in either direction clears and disposes the whole history.
				ClearUndoStack();
			}
		}

		/// <summary>
		/// Property to indicate whether the undo is enabled.
		/// </summary>
		public bool UndoEnabled
		{
			get
			{
				return _present > 0;
			}
		}

		/// <summary>
		/// Property to indicate whether the redo is enabled.
		/// </summary>
		public bool RedoEnabled
		{
			get
			{
				return _commandHistory.Count > _present;
			}
		}
		#endregion Public Members
	}

	/// <summary>
	/// EventArgs object for UndoStack events
	/// </summary>
	public class UndoStackChangedEventArgs
	{
		private UndoStackChangedReason _reason;

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="reason">UndoStackChangedReason</param>
		public UndoStackChangedEventArgs(UndoStackChangedReason reason)
		{
			_reason = reason;
		}

		/// <summary>
		/// Reason for change in Undo stack
		/// </summary>
		public UndoStackChangedReason Reason
		{
			get { return _reason; }
		}
	}
}
