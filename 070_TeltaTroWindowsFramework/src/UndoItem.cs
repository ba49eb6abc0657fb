using System;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Drop down item that lists the undo or redo records of an <see cref="UndoStack"/>.
	/// </summary>
	public class UndoItem : DropDownItem
	{
		#region Data Members
		UndoList m_list = new UndoList();
		UndoStack _stack = null;
		bool _bUndo = true;
		#endregion Data Members

		#region Constructors
		/// <summary>
		/// Constructor for the UndoItem class.
		/// </summary>
		/// <param name="stack">UndoStack object</param>
		public UndoItem(UndoStack stack) : base()
		{
			// One UndoList is made per item and reused as the popup on every drop-down.
			this.PopupControl = m_list;
			_stack = stack;
			// The tooltip is only refreshed when the stack raises UndoStackChanged, so it keeps
			// its initial value until the first change.
			_stack.UndoStackChanged +=new UndoStackChangedHandler(UndoStack_UndoStackChanged);
		}
		#endregion Constructors
		
		#region Public Members
		/// <summary>
		/// Provides access to the UndoList object which stores the list of undo or redo records.
		/// </summary>
		public UndoList UndoList
		{
			get {return m_list;}
		}

		/// <summary>
		/// Determines if this item is for displaying an undo (true) or a redo (false) drop down.
		/// </summary>
		public bool ShowUndo
		{
			get{return _bUndo;}
			set
			{
				_bUndo = value;
				UndoList.ShowUndo = _bUndo;
			}
		}
		#endregion Public Members

		#region Event Raising methods
		/// <summary>
		/// OnEscPressed Event
		/// </summary>
		/// <param name="e"></param>
		public override void OnEscPressed( EventArgs e )
		{
			// Esc drops any pending selection in the list before the base handling closes the
			// popup.
			m_list.PendingSelection = false;	
			base.OnEscPressed (e);
		}
		
		/// <summary>
		/// OnBeforePopup Event
		/// </summary>
		public override void OnBeforePopup()
		{
			PrepareForPopup ();
		}
		#endregion Event Raising methods

		#region Private Methods
		/// <summary>
		/// Populate the m_list
		/// </summary>
		private void PrepareForPopup()
		{
			m_list.ListBox.ClearSelected();
			m_list.ListBox.Items.Clear();
			
			if (ShowUndo)
			{
				// Undo entries run from the most recent record downwards. Example: with Present at
				// 3, the list shows records 2, 1 and 0.
				for (int i= _stack.Present-1;i>=0;i--)
				{
					IUndoRecord item = _stack[i];
					m_list.ListBox.Items.Add(item.UndoTip);
				}
			}
			else
			{
				// Redo entries run from Present upwards to the end. Example: with Present at 2 and
				// Count at 5, the list shows records 2, 3 and 4.
				for (int i= _stack.Present; i>=0 && i<_stack.Count; i++)
				{
					IUndoRecord item = _stack[i];
					m_list.ListBox.Items.Add(item.RedoTip);
				}
			}
			// The first row, meaning the next step, is preselected whenever the list has any rows.
			if (m_list.ListBox.Items.Count > 0)
				m_list.ListBox.SetSelected(0, true);
		}

		/// <summary>
		/// UndoStack Changed Event
		/// </summary>
		/// <param name="sender">Object firing the event</param>
		/// <param name="args">UndoStackChangedEventArgs</param>
		private void UndoStack_UndoStackChanged(object sender, UndoStackChangedEventArgs args)
		{
			if (ShowUndo)
			{
				if (_stack.Present <= 0)
					Tooltip = "Undo";
				else
				{
					IUndoRecord r = _stack[_stack.Present-1];
					Tooltip = r.UndoTip;
				}
			}
			else
			{
				// When Present equals Count there is nothing to redo, so the plain caption is
				// shown instead of a record tip.
				if (_stack.Present == _stack.Count)
					Tooltip = "Redo";
				else
				{
					IUndoRecord r = _stack[_stack.Present];
					Tooltip = r.RedoTip;
				}
			}
		}
		#endregion Private Methods
	}
 }
