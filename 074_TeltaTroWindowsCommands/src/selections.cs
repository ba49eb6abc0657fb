/*
 * Provides "clear all" and "invert all" selection commands, each with an undo record. Each command
 * is a singleton whose constructor calls Attach, which subscribes to the default selection's
 * change event. From then on the command is enabled only while that selection holds at least one
 * feature. Execute fills a SelectionUndoRecord and passes it to SetUndoRecord, or passes null when
 * nothing is selected. Clear fills the record from change events raised while clearing; invert
 * builds the record first and then applies it with Redo.
 */
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Styles;

namespace TeltaTro.Windows.Commands
{
	#region UndoRecords

	/// <summary>
	/// Adds only fixed undo and redo tips; its features are filled in by ClearSelectionsCommand as
	/// each selection reports its changes.
	/// </summary>
	public class ClearSelectionsUndoRecord:SelectionUndoRecord
	{
		public ClearSelectionsUndoRecord():base(null)
		{
			
		}
		
		override public string UndoTip
		{
			get
			{
				return "Undo clear all selections";
			}
		}

		public override string RedoTip
		{
			get
			{
				return "Redo clear all selections";
			}
		}
	}

	/// <summary>
	/// Adds only fixed tips; InvertSelectionsCommand fills both feature lists before calling Redo
	/// on it.
	/// </summary>
	public class InvertSelectionsUndoRecord:SelectionUndoRecord
	{
		public InvertSelectionsUndoRecord():base(null)
		{
			
		}
		
		override public string UndoTip
		{
			get
			{
				return "Undo invert all selections";
			}
		}

		public override string RedoTip
		{
			get
			{
				return "Redo invert all selections";
			}
		}
	}
	#endregion

	#region Command Implementations
	/// <summary>
	/// Clear selection commandBase object
	/// Implements a singleton pattern
	/// </summary>
	public sealed class ClearSelectionsCommand:CommandBase
	{
		/// <summary>
		/// Built when the type is first used; the constructor's Attach reads
		/// Session.Current.Selections, so a session must already exist by then.
		/// </summary>
		public static readonly ClearSelectionsCommand Instance = new ClearSelectionsCommand();
		/// <summary>
		/// Written by SelectionChangedHandler, so it must be assigned before any selection is
		/// cleared.
		/// </summary>
		SelectionUndoRecord _selectionUndoRecord;

		ClearSelectionsCommand():base(false, UndoStatus.None)
		{
			Attach();
		}

		public override void Execute()
		{
			// Only the default selection is counted, although the loop below clears every
			// selection in the collection.
			if(Session.Current.Selections.DefaultSelection.TotalCount == 0)
			{
				_selectionUndoRecord = null;
			}
			else
			{
				//set cursor to WaitCursor while performing operation
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				_selectionUndoRecord = new ClearSelectionsUndoRecord();
				
				//clear all the selections
				foreach(Selection selection in Session.Current.Selections)
				{
					// The handler is attached just around Clear, so only this clear's events are
					// written into the new record.
					selection.SelectionChangedEvent += new SelectionChangedEventHandler(SelectionChangedHandler);
					selection.Clear();
					selection.SelectionChangedEvent -= new SelectionChangedEventHandler(SelectionChangedHandler);
				}
				
				//reset cursor back to Default cursor
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

			SetUndoRecord(_selectionUndoRecord);
		}

		public void Attach()
		{
			//add handler to SelectionChangedEvent
			Session.Current.Selections.DefaultSelection.SelectionChangedEvent += new SelectionChangedEventHandler(EnabledSelectionChangedHandler);
		}

		public void Detach()
		{
			//remove the handler from SelectionChangedEvent
			Session.Current.Selections.DefaultSelection.SelectionChangedEvent -= new SelectionChangedEventHandler(EnabledSelectionChangedHandler);
		}

		private void EnabledSelectionChangedHandler(object o, SelectionChangedEventArgs e )
		{
			//enable/disable the command based on selection
			SetEnabled(Session.Current.Selections.DefaultSelection.TotalCount > 0);
		}
		/// <summary>
		/// Assumes _selectionUndoRecord is non-null, which holds because Execute subscribes this
		/// handler only after creating the record.
		/// </summary>
		internal void SelectionChangedHandler(object o, SelectionChangedEventArgs e)
		{
			if(e.Selected)
			{
				_selectionUndoRecord.AddToSelectedFeatures(e.Features);
			}
			else
			{
				_selectionUndoRecord.AddToUnselectedFeatures(e.Features);
			}
		}
	}

	/// <summary>
	/// Invert selections commandBase object
	/// Implements a singleton pattern
	/// </summary>
	public sealed class InvertSelectionsCommand:CommandBase
	{
		public static readonly InvertSelectionsCommand Instance = new InvertSelectionsCommand();
		SelectionUndoRecord _selectionUndoRecord;


		InvertSelectionsCommand():base(false, UndoStatus.None)
		{
			Attach();
		}

		public override void Execute()
		{
			if(Session.Current.Selections.DefaultSelection.TotalCount == 0)
			{
				_selectionUndoRecord = null;
			}
			else
			{		
				//invert all selections
				//set cursor to WaitCursor while performing operation
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				_selectionUndoRecord = new InvertSelectionsUndoRecord();

				//iterate through selection and remove features to local array
				SearchInfo si = SearchInfoFactory.SearchAll();
				// Only the key column is fetched; the search returns the keys of every row, and
				// the selected keys are then removed from it.
				QueryDefinition qd = si.QueryDefinition;
				qd.Columns = new string[]{"MI_Key"};
				
				foreach(IResultSetFeatureCollection rsfc in Session.Current.Selections.DefaultSelection)
				{
					_selectionUndoRecord.AddToUnselectedFeatures(rsfc);

					// Example: the base table has keys 1 to 5 and the selection holds {2,4}. The
					// record gets {2,4} as unselected and {1,3,5} as selected.
					IResultSetFeatureCollection inverseFeatures = Session.Current.Catalog.Search(rsfc.BaseTable, si);
					foreach(TeltaTro.Data.Feature f in rsfc)
					{
						inverseFeatures.Remove(f.Key);
					}
					_selectionUndoRecord.AddToSelectedFeatures(inverseFeatures);
				}
				
				// The selection actually changes here, by applying the record; the loop above only
				// collects features into it.
				_selectionUndoRecord.Redo();

				//set cursor to default
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			}

			SetUndoRecord(_selectionUndoRecord);
		}

		public void Attach()
		{
			//add handler to SelectionChangedEvent
			Session.Current.Selections.DefaultSelection.SelectionChangedEvent += new SelectionChangedEventHandler(EnabledSelectionChangedHandler);
		}

		public void Detach()
		{
			//remove the handler from SelectionChangedEvent
			Session.Current.Selections.DefaultSelection.SelectionChangedEvent -= new SelectionChangedEventHandler(EnabledSelectionChangedHandler);
		}

		private void EnabledSelectionChangedHandler(object o, SelectionChangedEventArgs e )
		{
			//enable/disable the command based on selection
			SetEnabled(Session.Current.Selections.DefaultSelection.TotalCount > 0);
		}
	}
	#endregion
}
