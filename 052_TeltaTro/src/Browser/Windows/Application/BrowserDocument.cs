using System;
using TeltaTro.Browser;
using TeltaTro.Windows.Controls;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Windows;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Commands;
using TeltaTro.Browser.Windows.Application;

namespace TeltaTro.Browser.Windows.Application
{	//-----------------------------------------------------------------
	/// <summary>
	/// The BrowserDocument class represents a view of a Browser document.
	/// The browser document synchronizes the selection of the BrowserControl 
	/// with the Session's Default Selection.
	/// It uses a BrowserDragDropController to enable drag and drop capabilities.
	/// </summary>
	/// <include file='..\..\Doc\DotNetExamples.xml' path='Class/Class[@name="BrowserDocument"]/Examples/Overview/*'/>
	/// <example><include file='..\..\..\VS2003\Desktop.Examples\Examples\Browsers\Classes\BrowserDocument.cs' path='ExampleBlock/Example[@name="BrowserDocument"]/*'/></example>
	/// <include file='..\..\Doc\DotNetExamples.xml' path='Class/Class[@name="BrowserDocument"]/Examples/Overview/*'/>
	/// <example><include file='..\..\..\VS2005\Desktop.Examples\Examples\Browsers\Classes\BrowserDocument.cs' path='ExampleBlock/Example[@name="BrowserDocument"]/*'/></example>
	//-----------------------------------------------------------------
	public class BrowserDocument : IDisposable
	{
		#region Public Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="view">The document view</param>
		/// <param name="synchronizeSelection">True indicates if the selection is synchronize with the default selection.</param>
		//-----------------------------------------------------------------
		public BrowserDocument(IBrowserDocumentView view, bool synchronizeSelection)
		{
			_view = view;
			// The document's own filter starts as whatever the grid data already shows; ShowFilter
			// later restores this value.
			_filter = _view.BrowserControl.Data.Filter;

			// Row hide/show events keep the cached CurrentView in step without rebuilding it.
			_view.BrowserControl.Rows.HiddenChanged += new TeltaTro.Windows.Controls.BrowserHiddenChangedEventHandler(BrowserControl_Rows_HiddenChanged);

			// Data that is not table data yields null here, so filter tracking is only wired for
			// table browsers.
			ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

			if (data != null)
				data.FilterChanged += new EventHandler(BrowserControl_TableData_FilterChanged);

			// The controller is registered with the application here and unregistered in Dispose;
			// the two calls must stay paired.
			_browserEventsController = new BrowserEventsController(_view);
			TeltaTro.Windows.Framework.Application.GetApplication().Register(_browserEventsController);

			if (synchronizeSelection)
				_selectionCoordinator = new BrowserSelectionCoordinator(this);

			_ddController = new BrowserDragDropController(view);
		}
		#endregion
		//-----------------------------------------------------------------
		/// <summary>
		/// The wrapped BrowserControl.
		/// </summary>
		/// <seealso cref="TeltaTro.Windows.Controls.BrowserControl"/>
		//-----------------------------------------------------------------
		public BrowserControl BrowserControl
		{
			get
			{
				return _view.BrowserControl;
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// The BrowserEventsController which belongs to the document.
		/// </summary>
		/// <seealso cref="TeltaTro.Windows.Commands.BrowserEventsController"/>
		//-----------------------------------------------------------------
		public BrowserEventsController BrowserController
		{
			get
			{
				return _browserEventsController;
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Select the features in the Default Selection.
		/// </summary>
		/// <param name="selectedFeatures">The features to select.</param>
		/// <param name="unselectedFeatures">The features to unselect.</param>
		/// <seealso cref="TeltaTro.Data.IResultSetFeatureCollection"/>
		/// <seealso cref="TeltaTro.Windows.Controls.BrowserSelectionChangedEventArgs"/>
		//-----------------------------------------------------------------
		public void Select(IResultSetFeatureCollection selectedFeatures, MultiResultSetFeatureCollection unselectedFeatures)
		{
			_browserEventsController.Select(selectedFeatures, unselectedFeatures);
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Determines whether the BrowserControl is synchronized with the Session's Default Selection.
		/// </summary>
		/// <seealso cref="TeltaTro.Engine.Session"/>
		/// <seealso cref="TeltaTro.Data.MultiResultSetFeatureCollection"/>
		//-----------------------------------------------------------------
		public bool SynchronizeSelection
		{
			get
			{
				return (_selectionCoordinator != null);
			}
			set
			{
				// Setting the same value twice does nothing and raises no event; only a real
				// change creates or disposes the coordinator.
				if (SynchronizeSelection != value)
				{
					if (value)
						_selectionCoordinator = new BrowserSelectionCoordinator(this);
					else
					{
						// Disposing unsubscribes the coordinator from both selection events before
						// the reference is dropped.
						_selectionCoordinator.Dispose();
						_selectionCoordinator = null;
					}

					OnSynchronizeSelectionChanged();
				}
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// The visible content of the browser.
		/// </summary>
		//-----------------------------------------------------------------
		public Table CurrentView
		{
			get
			{
				// CurrentView is built on first read after each filter change and then kept current by
				// BrowserControl_Rows_HiddenChanged; it is not rebuilt otherwise.
				ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

				if (data != null)
				{
					if (_currentView == null)
					{
						// Geometry, style and key columns are always carried, even though the grid
						// never shows them as data columns.
						Columns columns = new Columns();
						foreach (Column column in data.Table.TableInfo.Columns)
							if (column.DataType == MIDbType.FeatureGeometry || column.DataType == MIDbType.Style || column.DataType == MIDbType.Key)
								columns.Add(column.Clone());

						// Grid column 0 is the row header, so grid column n maps to data column n
						// - 1.
						for (int col = 1; col < _view.BrowserControl.Columns.Count; col++)
						{
							if (!_view.BrowserControl.Columns[col].Hidden)
								columns.Add(BrowserDataColumnsFactory.Create(data.Table, _view.BrowserControl.Data.Columns[col - 1]));
						}

						_currentView = FeatureCollectionFactory.CreateResultSetFeatureCollection(data.Table, columns);

						// Grid row 0 is the column header, so grid row n maps to data row n - 1;
						// for example grid row 5 is key ToKey(4).
						for (int rowIndex = 1; rowIndex < _view.BrowserControl.Rows.Count; rowIndex++)
						{
							if (!_view.BrowserControl.Rows[rowIndex].Hidden)
								_currentView.Add(data.ToKey(rowIndex - 1));
						}
					}

					return _currentView.Table;
				}

				// Null when the grid is not showing table data.
				return null;
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Raised when the SynchronizeSelection property has changed.
		/// </summary>
		//-----------------------------------------------------------------
		public event EventHandler SynchronizeSelectionChanged;
		//-----------------------------------------------------------------
		#region Public Methods

		/// <summary>
		/// Dispose the object.
		/// </summary>
		//-----------------------------------------------------------------
		public void Dispose()
		{
			// Unsubscribing uses a fresh delegate; removal matches on target and method, so it
			// detaches the handler added in the constructor.
			_view.BrowserControl.Rows.HiddenChanged -= new TeltaTro.Windows.Controls.BrowserHiddenChangedEventHandler(BrowserControl_Rows_HiddenChanged);

			ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

			if (data != null)
				data.FilterChanged -= new EventHandler(BrowserControl_TableData_FilterChanged);

			// Unregister before Close so the application no longer routes commands to a closed
			// controller.
			TeltaTro.Windows.Framework.Application.GetApplication().Unregister(_browserEventsController);
			_browserEventsController.Close();

			if (_selectionCoordinator != null)
				_selectionCoordinator.Dispose();
		}

		#endregion
		//-----------------------------------------------------------------
		private void OnSynchronizeSelectionChanged()
		{
			if (SynchronizeSelectionChanged != null)
				SynchronizeSelectionChanged(this, EventArgs.Empty);
		}
		//-----------------------------------------------------------------
		private void BrowserControl_Rows_HiddenChanged(object sender, TeltaTro.Windows.Controls.BrowserHiddenChangedEventArgs e)
		{
			ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

			if (data != null)
			{
				if (_currentView != null)
				{
					// PreviousValues is indexed from the top of the range, so row Top is entry 0.
					for (int rowIndex = e.Range.Top; rowIndex <= e.Range.Bottom; rowIndex++)
					{
						// Row 0 is the header and has no key.
						if (rowIndex != 0)
						{
							// Only rows whose hidden state actually flipped change the cached
							// view; rows that stay hidden or visible are skipped.
							if (!e.PreviousValues[rowIndex - e.Range.Top] && _view.BrowserControl.Rows[rowIndex].Hidden)
								_currentView.Remove(data.ToKey(rowIndex - 1));
							else if (e.PreviousValues[rowIndex - e.Range.Top] && !_view.BrowserControl.Rows[rowIndex].Hidden)
								_currentView.Add(data.ToKey(rowIndex - 1));
						}
					}
				}
			}
		}
		//-----------------------------------------------------------------
		/// <summary>
		/// Filter associated to the document.
		/// </summary>
		//-----------------------------------------------------------------
		public IBrowserDataFilter Filter
		{
			get
			{
				return _filter;
			}

			set
			{
				// Assigning the same filter raises no event. This only changes the stored filter,
				// not what the grid shows; ShowFilter applies it.
				if (_filter != value)
				{
					_filter = value;

					if (FilterChanged != null)
						FilterChanged(this, EventArgs.Empty);
				}
			}
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Raised when the Filter property has changed.
		/// </summary>
		//-----------------------------------------------------------------
		public event EventHandler FilterChanged;

		//-----------------------------------------------------------------
		/// <summary>
		/// Returns True if the document is showing the full Table, showing neither the Filter nor the Condition Filters.
		/// </summary>
		//-----------------------------------------------------------------
		public bool IsShowingAll
		{
			get
			{
				ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

				// Shows all only when a table is displayed with no filter; non-table data is never
				// treated as showing all.
				return (data != null) && (data.Filter == null);
			}
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Returns True if the document is showing the data corresponding to the filter.
		/// </summary>
		//-----------------------------------------------------------------
		public bool IsShowingFilter
		{
			get
			{
				ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

				// Reference comparison: a different filter object with the same conditions does
				// not count as showing the filter.
				if (data != null)
					return data.Filter == _filter;

				return false;
			}
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Shows the data corresponding to the filter.
		/// </summary>
		//-----------------------------------------------------------------
		public void ShowFilter()
		{
			if (!IsShowingFilter)
			{
				ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

				if (data != null)
				{
					// The data handler is detached so setting the filter does not copy it back
					// into _filter; FilterChanged is raised once here instead.
					data.FilterChanged -= new EventHandler(BrowserControl_TableData_FilterChanged);
					try
					{
						data.Filter = _filter;
						_currentView = null;

						if (FilterChanged != null)
							FilterChanged(this, EventArgs.Empty);
					}
					finally
					{
						// Reattached in finally so a failing filter assignment does not leave the
						// document deaf to later filter changes.
						data.FilterChanged += new EventHandler(BrowserControl_TableData_FilterChanged);
					}
				}
			}
		}

		//-----------------------------------------------------------------
		/// <summary>
		/// Shows the whole Table by applying no filter.
		/// </summary>
		//-----------------------------------------------------------------
		public void ShowAll()
		{
			if (!IsShowingAll)
			{
				ITableBrowserData data = BrowserDataFactory.GetTableBrowserData(_view.BrowserControl.Data);

				if (data != null)
				{
					// Detached so clearing the grid filter keeps _filter intact, letting
					// ShowFilter bring it back afterwards.
					data.FilterChanged -= new EventHandler(BrowserControl_TableData_FilterChanged);
					try
					{
						data.Filter = null;
						_currentView = null;

						if (FilterChanged != null)
							FilterChanged(this, EventArgs.Empty);
					}
					finally
					{
						data.FilterChanged += new EventHandler(BrowserControl_TableData_FilterChanged);
					}
				}
			}
		}

		//-----------------------------------------------------------------

		private void BrowserControl_TableData_FilterChanged(object sender, EventArgs e)
		{
			// A filter change made on the data directly, such as by a condition filter, becomes
			// the document's filter.
			_filter = _view.BrowserControl.Data.Filter;
			_currentView = null;

			if (FilterChanged != null)
				FilterChanged(this, EventArgs.Empty);
		}

		//-----------------------------------------------------------------

		private IBrowserDocumentView _view;
		private BrowserSelectionCoordinator _selectionCoordinator = null;
		private BrowserEventsController _browserEventsController;
		private BrowserDragDropController _ddController;
		private IBrowserDataFilter _filter = null;
		private IResultSetFeatureCollection _currentView;
	}
}
