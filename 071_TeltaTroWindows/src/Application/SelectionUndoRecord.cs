using System;
using System.Collections;
using System.Collections.Specialized;
using TeltaTro.Windows.Framework;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Utilities;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Abstract base class for an undo record which will perform (and undo) selection 
	/// when the document window is inactive.
	/// </summary>
	public abstract class SelectionUndoRecord : IClosableUndoRecord
	{
		/// <summary>
		/// Appended to the tooltip when more than one key is recorded for the first table.
		/// </summary>
		const string _etAlii = " et al.";
		private IDocumentView _view;
		/// <summary>
		/// Keyed by Table, each value a Key[]; only the first collection added per table is kept.
		/// </summary>
		private HybridDictionary _selectedFeatures = new HybridDictionary();
		private HybridDictionary _unselectedFeatures = new HybridDictionary();

		/// <summary>
		/// Constructor.
		/// </summary>
		public SelectionUndoRecord(IDocumentView view) 
		{
			_view = view;
			if (_view != null)
			{
				// Once the view closes, the reference is dropped, so Undo and Redo still work but
				// skip activation.
				_view.Closed += new EventHandler(HandleViewClosedEvent);
			}
		}

		/// <summary>
		/// Handles the closing of the associated view.
		/// </summary>
		protected virtual void HandleViewClosedEvent(object sender, EventArgs e)
		{
			_view.Closed -= new EventHandler(HandleViewClosedEvent);
			_view = null;
		}

		/// <summary>
		/// Event fired when all tables of the record have been closed.
		/// </summary>
		public event EventHandler Closing;

		/// <summary>
		/// Gets the associated document view; always null for a selection record.
		/// </summary>
		public IDocumentView View
		{
			// Always null, unlike DocumentViewUndoRecord, even though a view is held privately.
			get
			{
				return null;
			}
		}

		/// <summary>
		/// True if there are selected features.
		/// </summary>
		public bool HasSelectedFeatures
		{
			get
			{
				return _selectedFeatures.Count > 0;
			}
		}

		/// <summary>
		/// True if there are unselected features.
		/// </summary>
		public bool HasUnselectedFeatures
		{
			get
			{
				return _unselectedFeatures.Count > 0;
			}
		}

		/// <summary>
		/// Add features to be selected after a successful command.
		/// </summary>
		public void AddToSelectedFeatures(IResultSetFeatureCollection features)
		{
			// Keys are copied now so the record outlives the feature collection it came from.
			Key[] keyArray = new Key[features.Count];
			int index = 0;
			foreach (Feature f in features)
			{
				keyArray[index++] = f.Key;
			}
			// A second call for the same table is ignored entirely, keys included, so the closing
			// handler is never subscribed twice.
			if (_selectedFeatures[features.BaseTable] == null) 
			{
				_selectedFeatures.Add(features.BaseTable, keyArray);
				features.BaseTable.TableIsClosingEvent +=new TableIsClosingEventHandler(TableClosed);
			}
		}

		/// <summary>
		/// Add features to be deslected after a successful command.
		/// </summary>
		public void AddToUnselectedFeatures(IResultSetFeatureCollection features)
		{
			Key[] keyArray = new Key[features.Count];
			int index = 0;
			foreach (Feature f in features)
			{
				keyArray[index++] = f.Key;
			}
			if (_unselectedFeatures[features.BaseTable] == null) 
			{
				_unselectedFeatures.Add(features.BaseTable, keyArray);
				features.BaseTable.TableIsClosingEvent +=new TableIsClosingEventHandler(TableClosed);
			}
		}

		
		/// <summary>
		/// When a table closes, its keys become meaningless; once no table remains, the record
		/// disposes itself and raises Closing so its owner can drop it.
		/// </summary>
		void TableClosed(object sender, TableIsClosingEventArgs e) 
		{
			Table table = e.Table;
			table.TableIsClosingEvent -=new TableIsClosingEventHandler(TableClosed);
			_selectedFeatures.Remove(table);
			_unselectedFeatures.Remove(table);

			if ( _selectedFeatures.Count == 0 && _unselectedFeatures.Count == 0 ) 
			{
				Dispose();
				if (Closing != null) 
				{
					Closing(this,EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Undo the operation.
		/// </summary>
		public virtual void Undo()
		{
			if (_view != null) 
			{
				_view.Activate();
			}
			// Undo reverses the command: previously selected features are removed, then deselected
			// ones are restored.
			foreach (DictionaryEntry de in _selectedFeatures) 
			{
				Select(de.Key as Table,(Key[])de.Value,false);
			}
			foreach (DictionaryEntry de in _unselectedFeatures) 
			{
				Select(de.Key as Table,(Key[])de.Value,true);
			}
		}

		/// <summary>
		/// Redo the operation.
		/// </summary>
		public virtual void Redo()
		{
			if (_view != null) 
			{
				_view.Activate();
			}
			// Redo replays in the opposite order to Undo: deselect first, then select.
			foreach (DictionaryEntry de in _unselectedFeatures) 
			{
				Select(de.Key as Table,(Key[])de.Value,false);
			}
			foreach (DictionaryEntry de in _selectedFeatures) 
			{
				Select(de.Key as Table,(Key[])de.Value,true);
			}
		}

		/// <summary>
		/// Empty key lists are skipped; DefaultSelection must be a MultiResultSetFeatureCollection
		/// or the cast throws.
		/// </summary>
		private void Select(Table table,Key[] keylist, bool select) 
		{
			if (keylist.Length > 0) 
			{
				IResultSetFeatureCollection fc = FeatureCollectionFactory.CreateResultSetFeatureCollection(
					table,table.TableInfo.Columns);
				try
				{
					foreach (Key key in keylist) 
					{
						fc.Add(key);
					}
					if (select) 
					{
						Session.Current.Selections.DefaultSelection.Add(fc);
					} 
					else 
					{
						Session.Current.Selections.DefaultSelection.Remove(fc);
					}
				}
				finally
				{
					// The temporary collection is closed even when Add or the selection update
					// throws.
					fc.Close();
				}
			}
		}

		/// <summary>
		/// Uses only the first table's entry, as "table.key" plus " et al." when there are more
		/// keys; "???" is returned if the list is empty.
		/// </summary>
		private string SelectedFeatureID(HybridDictionary selectionList) 
		{
			string selectedFeatureString = "???";
			foreach (DictionaryEntry de in selectionList) 
			{
				Key[] keyList = (Key[])de.Value;
				if (keyList.Length > 0)
				{
					selectedFeatureString = de.Key + "." + keyList[0];
				}
				if (keyList.Length > 1) 
				{
					selectedFeatureString = selectedFeatureString + _etAlii;
				}
				break;
			}
			return selectedFeatureString;
		}

		/// <summary>
		/// Tooltip text for undo menu item.
		/// </summary>
		public virtual string UndoTip
		{
			get 
			{
				// No recorded features at all is read as a deselect-all command.
				if (!HasSelectedFeatures && !HasUnselectedFeatures) 
				{
					return "Undo deselect all";
				} 
				else if (HasSelectedFeatures)
				{
					return "Undo selection of " + SelectedFeatureID(_selectedFeatures);
				} 
				else 
				{
					return "Undo deselection of " + SelectedFeatureID(_unselectedFeatures);
				}
			}
		}

		/// <summary>
		/// Redo Menu Tooltip text
		/// </summary>
		public virtual string RedoTip
		{
			get 
			{
				if (!HasSelectedFeatures && !HasUnselectedFeatures) 
				{
					return "Redo deselect all";
				} 
				else if (HasSelectedFeatures)
				{
					return "Redo selection of " + SelectedFeatureID(_selectedFeatures);
				} 
				else 
				{
					return "Redo deselection of " + SelectedFeatureID(_unselectedFeatures);
				}
			}
		}

		/// <summary>
		/// Revert all modifications completed.
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
