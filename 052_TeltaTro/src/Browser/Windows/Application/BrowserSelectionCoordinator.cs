/*
 * Keeps a browser's row selection and the session's default selection in step, in both directions.
 * The constructor attaches handlers for the browser's Selection.Changed and the default
 * selection's SelectionChangedEvent, then copies the default selection into the browser. A browser
 * change becomes keys to add and collections to drop, which go to BrowserDocument.Select. A
 * default-selection change for the browser's table clears the browser selection and reselects the
 * matching rows. Each direction detaches both handlers while it works, so its own change does not
 * come back as an event, and reattaches them in a finally block.
 */
using System;
using System.Collections;
using TeltaTro.Browser;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Windows;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;

namespace TeltaTro.Browser.Windows.Application
{
	/// <summary>
	/// Keeps the selection of a BrowserDocument in step with the Session's Default Selection.
	/// </summary>
	public class BrowserSelectionCoordinator : IDisposable
	{
		/// <summary>
		/// True only when the default selection has a collection for this table and that collection
		/// holds the key; the null check keeps Contains from running on a table with nothing
		/// selected.
		/// </summary>
		private static bool FeatureInDefaultSelection(Key key, Table table)
		{
			return (Session.Current.Selections.DefaultSelection[table] != null) &&
				Session.Current.Selections.DefaultSelection[table].Contains(key);
		}

		/// <summary>
		/// Fills featuresSelectedInBrowser with the key of every selected data row, and gathers
		/// into a new collection only the keys not yet in the default selection. Returns null when
		/// every selected row is already selected there.
		/// </summary>
		private IResultSetFeatureCollection GetFeaturesToSelect(ITableBrowserData data, ArrayList featuresSelectedInBrowser)
		{
			IResultSetFeatureCollection newSelection = null;

			try
			{
				foreach (BrowserRange range in _browserDocument.BrowserControl.Selection.SelectedRows)
				{
					for (int rowIndex = range.Top; rowIndex <= range.Bottom; rowIndex ++)
					{
						// the range could contain the header, so we must exclude it
						if (rowIndex == 0)
							continue;

						// Browser row 0 is the header, so browser row n shows data row n - 1; a
						// range of rows 1 to 3 yields the keys of data rows 0, 1 and 2.
						Key key = data.ToKey(rowIndex - 1);

						featuresSelectedInBrowser.Add(key);

						if (!FeatureInDefaultSelection(key, data.Table))
						{
							if (newSelection == null)
								newSelection = FeatureCollectionFactory.CreateResultSetFeatureCollection(data.Table, data.Table.TableInfo.Columns);

							newSelection.Add(key);
						}
					}
				}
			}
			catch
			{
				// The caller never receives a collection from a failed call, so the partly built
				// one is closed here before the exception moves on.
				if (newSelection != null)
					newSelection.Close();
				throw;
			}

			return newSelection;
		}

		//-----------------------------------------------------------------

		private static IResultSetFeatureCollection CloneResultSetFeatureCollection(IResultSetFeatureCollection collection)
		{
			// The copy carries every column of the base table, whatever columns the source had.
			IResultSetFeatureCollection clone = FeatureCollectionFactory.CreateResultSetFeatureCollection(collection.BaseTable, collection.BaseTable.TableInfo.Columns);

			try
			{
				clone.Add(collection);
			}
			catch
			{
				clone.Close();
				throw;
			}

			return clone;
		}

		/// <summary>
		/// Every collection for another table is copied whole, so a selection made in the browser
		/// clears other tables' selections. For the browser's own table, only features whose key is
		/// not among the selected rows are taken. Returns null when nothing has to be unselected.
		/// </summary>
		private static MultiResultSetFeatureCollection GetFeaturesToUnselect(ITableBrowserData data, ArrayList featuresSelectedInBrowser)
		{
			MultiResultSetFeatureCollection featuresToUnselect = null;

			try
			{
				foreach (IResultSetFeatureCollection resultSet in Session.Current.Selections.DefaultSelection)
				{
					if (resultSet.BaseTable != data.Table)
					{
						if (featuresToUnselect == null)
							featuresToUnselect = new MultiResultSetFeatureCollection();

						featuresToUnselect.Add(CloneResultSetFeatureCollection(resultSet));
					}
					else
					{
						IResultSetFeatureCollection unselection = null;

						try
						{
							foreach (Feature feature in resultSet)
							{
								if (!featuresSelectedInBrowser.Contains(feature.Key))
								{
									if (unselection == null)
										unselection = FeatureCollectionFactory.CreateResultSetFeatureCollection(data.Table, data.Table.TableInfo.Columns);

									unselection.Add(feature);
								}
							}

							if (unselection != null)
							{
								if (featuresToUnselect == null)
									featuresToUnselect = new MultiResultSetFeatureCollection();

								featuresToUnselect.Add(unselection);
							}
						}
						catch
						{
							if (unselection != null)
								unselection.Close();
							throw;
						}
					}
				}
			}
			catch
			{
				// A failure at any table closes every collection gathered so far, the copies of
				// other tables included.
				if (featuresToUnselect != null)
				{
					foreach (IResultSetFeatureCollection resultSet in featuresToUnselect)
						resultSet.Close();
				}
				throw;
			}

			return featuresToUnselect;
		}

		private void FromBrowserToDefaultSelection()
		{
			// Detached first, so changes caused through Select are not handled by this coordinator
			// while it is still updating.
			UnsubscribeSelectionEvents();
			try
			{
				ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_browserDocument.BrowserControl.Data);

                if (data != null)
                {
                    IResultSetFeatureCollection featuresToSelect = null;
                    MultiResultSetFeatureCollection featuresToUnselect = null;

                    try
                    {
                        // aggregate all the browser rows selected into a list of Keys
                        // if a feature isn't in default selection, we create the feature, otherwise we reference it to the feature in the default selection
                        ArrayList featuresSelectedInBrowser = new ArrayList();

                        featuresToSelect = GetFeaturesToSelect(data, featuresSelectedInBrowser);

                        // for each default selection, we create the set of features to unselect
                        featuresToUnselect = GetFeaturesToUnselect(data, featuresSelectedInBrowser);
						
                        // Select runs only when one side has work. The finally below closes both
                        // collections as soon as it returns, so they are valid only during that
                        // call.
                        if (featuresToSelect != null || featuresToUnselect != null)
                            _browserDocument.Select(featuresToSelect, featuresToUnselect);
                    }
                    finally
                    {
                        if (featuresToSelect != null)
                            featuresToSelect.Close();

                        if (featuresToUnselect != null)
                        {
                            foreach (IResultSetFeatureCollection resultSet in featuresToUnselect)
                                resultSet.Close();
                        }
                    }
                }
			}
			finally
			{
				SubscribeSelectionEvents();
			}
		}
		
		private void FromDefaultSelectionToBrowser()
		{
			ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_browserDocument.BrowserControl.Data);

			if(data!=null)
			{
				UnsubscribeSelectionEvents();
				try
				{
					// Clearing first drops rows that left the default selection; when the table
					// has no default-selection entry, the browser ends with no rows selected.
					_browserDocument.BrowserControl.Selection.Clear();
					IResultSetFeatureCollection rsfc = Session.Current.Selections.DefaultSelection[data.Table];

					if(rsfc!=null)
					{
						// Create a row sorted list
						SortedList rowSelectionList = new SortedList(rsfc.Count);
						int browserRow;

						foreach (Feature feature in rsfc)
						{
							// The SortedList skips duplicate rows and keeps them in ascending
							// order for the range merge below.
							browserRow = data.ToRow(feature.Key) + 1;
							if( !rowSelectionList.ContainsKey(browserRow))
								rowSelectionList.Add(browserRow, null);
						}

						// Select using sorted row list to speed selection
						int startIndex = -1;
						int endIndex = -1;
						// Consecutive rows are merged, and a range is sent only when a gap
						// appears. Example: rows 3, 4, 5, 9 send 3-5 when 9 arrives, then 9-9
						// after the loop.
						foreach (int index in rowSelectionList.Keys)
						{
							if( startIndex == -1)
							{
								startIndex = endIndex = index;
							}
							else
							{
								if( index == endIndex + 1)
								{
									endIndex = index;
								}
								else if( index == startIndex - 1 )
								{
									startIndex = index;
								}
								else if( index < startIndex || index > endIndex)
								{
									// Select current range
									_browserDocument.BrowserControl.Selection.Select(BrowserRange.Rows(startIndex, endIndex), true);
									startIndex = endIndex = index;
								}
							}
						}
						if( startIndex != -1)
						{
							// Select remaining
							_browserDocument.BrowserControl.Selection.Select(BrowserRange.Rows(startIndex, endIndex), true);
						}
					}
				}
				finally
				{
					SubscribeSelectionEvents();
				}
			}
		}

		#region Event Handlers
		private void Engine_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_browserDocument.BrowserControl.Data);
			if( data!=null)
			{
				// Changes to another table's selection leave the browser untouched.
				if( e.Features.BaseTable == data.Table)
					FromDefaultSelectionToBrowser();
			}
		}
	
		private void BrowserControl_SelectionChanged(object sender, BrowserSelectionChangedEventArgs e)
		{
			FromBrowserToDefaultSelection();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Every Subscribe call follows an Unsubscribe, so handlers are never attached twice.
		/// </summary>
		private void SubscribeSelectionEvents()
		{
			_browserDocument.BrowserControl.Selection.Changed += new BrowserSelectionChangedEventHandler(BrowserControl_SelectionChanged);
			Session.Current.Selections.DefaultSelection.SelectionChangedEvent += new SelectionChangedEventHandler(Engine_SelectionChanged);
		}

		private void UnsubscribeSelectionEvents()
		{
			Session.Current.Selections.DefaultSelection.SelectionChangedEvent -= new SelectionChangedEventHandler(Engine_SelectionChanged);
			_browserDocument.BrowserControl.Selection.Changed -= new BrowserSelectionChangedEventHandler(BrowserControl_SelectionChanged);
		}
		#endregion
	
		#region IDisposable Members

		//-------------------------------------------------------------------------
		public void Dispose()
		{
			// Only detaches the handlers; neither selection is changed.
			UnsubscribeSelectionEvents();
		}
		//-------------------------------------------------------------------------
	
		#endregion
		
		#region Construction
		// No default Constructor
		//-------------------------------------------------------------------------
		public BrowserSelectionCoordinator(BrowserDocument browserDocument)
		{
			_browserDocument = browserDocument;

			// Handlers are attached before the first copy; that copy detaches and reattaches them
			// itself, so they end up attached exactly once.
			SubscribeSelectionEvents();

			// Set teh initial Browser selection from teh defult selection
			FromDefaultSelectionToBrowser();
		}

		//-------------------------------------------------------------------------

        private readonly BrowserDocument _browserDocument;

		#endregion //Construction
	}
}
