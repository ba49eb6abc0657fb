namespace TeltaTro.Mapping
{
	using System;
	using System.Collections;
	using TeltaTro.Engine;
	using TeltaTro.Geometry;

	/// <summary>
	/// A list of <see cref="FeatureViewerView"/>s that a <see cref="FeatureViewer"/> can go back and forward through to change its view.
	/// </summary>
	/// <remarks>
	/// The view list maintains a collection of <see cref="FeatureViewerView"/>s that records the 
	/// extents of the viewed area.  It also records when the map is resized.  A user can navigate 
	/// to the previous view extents or to the next listed extents in the list.  Each new view is 
	/// appended to the end of the list and becomes the current view.  When the list is full, the 
	/// oldest view is removed.
	/// </remarks>
	public class FeatureViewerViewList
	{
		internal ArrayList _viewList = null;
		internal int _current;
		internal FeatureViewer _featureViewer = null;



		/// <summary>
		/// The <see cref="FeatureViewerViewList"/> constructor.
		/// </summary>
		/// <param name="featureViewer">
		/// The <see cref="FeatureViewer"/> whose view list this is.
		/// </param>
		public FeatureViewerViewList(FeatureViewer featureViewer)
		{
			Init(featureViewer, 10, false);
		}

		/// <summary>
		/// The <see cref="FeatureViewerViewList"/> constructor.
		/// </summary>
		/// <param name="featureViewer">
		/// A <see cref="FeatureViewer"/> whose list this is.
		/// </param>
		/// <param name="capacity">
		/// The capacity of the list of <see cref="FeatureViewerView"/>s.
		/// </param>
		public FeatureViewerViewList(FeatureViewer featureViewer, int capacity)
		{
			Init(featureViewer, capacity, false);
		}

		/// <summary>
		/// The <see cref="FeatureViewerViewList"/> constructor.
		/// </summary>
		/// <param name="featureViewer">
		/// A <see cref="FeatureViewer"/> whose list this is.
		/// </param>
		/// <param name="addFirstView">
		/// Adds the initial view of the Map to the list.
		/// </param>
		public FeatureViewerViewList(FeatureViewer featureViewer, bool addFirstView)
		{
			Init(featureViewer, 10, addFirstView);
		}

		/// <summary>
		/// The <see cref="CurrentIndexChanged"/> event.
		/// </summary>
		/// <remarks>
		/// The <see cref="CurrentIndexChanged"/> event notifies the client 
		/// that the <see cref="FeatureViewerViewList"/> current view has 
		/// change.
		/// </remarks>
		public event EventHandler CurrentIndexChanged;

		/// <summary>
		/// Initializes the view list
		/// </summary>
		private void Init(FeatureViewer featureViewer, int capacity, bool addFirstView)
		{
			// The viewer is required because the list subscribes to its events and replays views
			// onto it.
			if (featureViewer == null)
				throw new ArgumentNullException("featureViewer");
			// A capacity of zero would make Add remove from an empty list, so only positive values
			// are accepted.
			if (capacity <= 0)
				throw new ArgumentOutOfRangeException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapViewList.CapacityError"));

			// Assign member variables
			_featureViewer = featureViewer;
			// The ArrayList capacity doubles as the list's maximum size; Add checks Count against
			// it so the list never grows past it.
			_viewList = new ArrayList(capacity);

			// A view is recorded at once only when asked, or when layers already exist; otherwise
			// the first view comes from the first view change, since an empty viewer's center and
			// zoom mean nothing yet.
			if (addFirstView || (featureViewer.Layers != null && featureViewer.Layers.Count > 0))
				Add(new FeatureViewerView(featureViewer.Center, featureViewer.Zoom));

			// Losing the last layer clears the history (see MapLayers_Removed).
			if (featureViewer.Layers != null)
				featureViewer.Layers.Removed += new CollectionEventHandler(MapLayers_Removed);

			// BackView, NextView and SelectView detach this handler around SetView so that
			// replaying a stored view is not recorded as a new one.
			featureViewer.ViewChangedEvent += new ViewChangedEventHandler(FeatureViewer_ViewChanged);
		}

		/// <summary>
		/// A resize or rotation replaces the current entry instead of adding one, so back/forward
		/// is not cluttered by size-only changes.
		/// </summary>
		private void FeatureViewer_ViewChanged(object sender, ViewChangedEventArgs e)
		{
			FeatureViewer dispFeatureViewer = sender as FeatureViewer;
			if (dispFeatureViewer == null)
				return;

			// If the view change is due to a resize then update the 
			// current view extents
			if (e.SizeChange || e.RotationChange)
			{
				// When first added the viewlist is empty.
				// We should add the first view but only after the map has been
				// set up otherwise we'll add rubbish.
				if (Count > 0)
					_viewList[_current] = new FeatureViewerView(dispFeatureViewer.Center, dispFeatureViewer.Zoom);
				else
					Add(new FeatureViewerView(dispFeatureViewer.Center, dispFeatureViewer.Zoom));
			}

			// otherwise add a new view
			else
			{
				// The new view is appended after the last entry, not after the current one, so
				// views ahead of the current position are kept and the new view becomes the last.
				Add(new FeatureViewerView(dispFeatureViewer.Center, dispFeatureViewer.Zoom));
			}

		}

		/// <summary>
		/// Only a Layers sender with no layers left triggers a reset; removing one of several
		/// layers keeps the history.
		/// </summary>
		private void MapLayers_Removed(object sender, CollectionEventArgs e)
		{
			// if no layers, there is no point having a view list - reset
			if (sender is Layers layers && layers.Count <= 0)
				Clear();
		}

		/// <summary>
		/// Removes all the <see cref="FeatureViewerView"/>s from the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		public void Clear()
		{
			_viewList.Clear();
			// With an empty list, _current is 0 while Count is 0, so HasBackView and HasNextView
			// are both false.
			_current = 0;
			// Clients are notified even when the list was already empty.
			OnCurrentIndexChanged(EventArgs.Empty);
		}



		/// <summary>
		/// Add the current view into the collection.
		/// </summary>
		/// <param name="view">
		/// The <see cref="FeatureViewerView"/> to add.
		/// </param>
		/// <returns>
		/// The index that the <see cref="FeatureViewerView"/> was added at.
		/// </returns>
		private int Add(FeatureViewerView view)
		{
			// remove the first item if the list is at capacity
			if (_viewList.Count == _viewList.Capacity)
				_viewList.RemoveAt(0);

			// add the current view extent
			if (_viewList.Count < _viewList.Capacity)
				_current = _viewList.Add(view);

			// Raised on every Add, including a replacement at capacity where the index stays at
			// Capacity - 1.
			OnCurrentIndexChanged(EventArgs.Empty);

			// At capacity this is always Capacity - 1: with capacity 10, the eleventh view drops
			// index 0 and lands at index 9.
			return _current;
		}

		/// <summary>
		/// Get or set the maximum list capacity.
		/// </summary>
		/// <value>
		/// The maximum number of <see cref="FeatureViewerView"/>s that can be held in the list
		/// </value>
		/// <remarks>
		/// When setting, the value must be greater than zero.
		/// </remarks>
		public int Capacity
		{
			// This is the ArrayList's allocated size, which Add treats as the limit.
			get { return _viewList.Capacity; }
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException("Capacity");
				// ArrayList throws ArgumentOutOfRangeException if the new capacity is below the
				// current Count, so shrinking needs a Clear first.
				_viewList.Capacity = value;
			}
		}

		/// <summary>
		/// Get the number of <see cref="FeatureViewerView"/>s in the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		public int Count
		{
			get { return _viewList.Count; }
		}

		/// <summary>
		/// Gets the index of current <see cref="FeatureViewerView"/> in the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		/// <value>
		/// The index of current <see cref="FeatureViewerView"/> in the <see cref="FeatureViewerViewList"/>.
		/// </value>
		public int Current
		{
			get { return _current; }
		}

		/// <summary>
		/// Gets the view at the specified index in the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		/// <value>
		/// The view at the specified index.
		/// </value>
		public virtual FeatureViewerView this[int index]
		{
			get { return (FeatureViewerView)_viewList[index]; }
		}

		/// <summary>
		/// Test if there are views behind the one currently in use. 
		/// </summary>
		/// <value>
		/// <b>True</b> if the current view is not the first view in the views list. 
		/// Otherwise <b>false</b>.
		/// </value>
		/// <seealso cref="BackView"/>
		/// <seealso cref="HasNextView"/>
		public bool HasBackView
		{
			get { return _current > 0; }
		}

		/// <summary>
		/// Test if there are views ahead of the one currently in use.
		/// </summary>
		/// <value>
		/// <b>True</b> if the current view is not the last view in the views list. 
		/// Otherwise <b>false</b>.
		/// </value>
		/// <seealso cref="NextView"/>
		/// <seealso cref="HasBackView"/>
		public bool HasNextView
		{
			// On an empty list this is 0 < -1, which is false.
			get { return _current < _viewList.Count - 1; }
		}

		/// <summary>
		/// Go to the preceding <see cref="FeatureViewerView"/> in the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		/// <remarks>
		/// The <see cref="FeatureViewerView.Zoom"/> and <see cref="FeatureViewerView.Center"/> of the 
		/// the Map is set to the values of the preceding <see cref="FeatureViewerView"/> in the list.
		/// </remarks>
		/// <seealso cref="NextView"/>
		public void BackView()
		{
			if (HasBackView)
			{
				// The index moves before SetView so that handlers of CurrentIndexChanged see the
				// new position.
				FeatureViewerView view = (FeatureViewerView)_viewList[--_current];
				// Detach, set and reattach must stay in this order; otherwise SetView raises a
				// view change that appends the restored view as a new entry.
				_featureViewer.ViewChangedEvent -= new ViewChangedEventHandler(FeatureViewer_ViewChanged);
				_featureViewer.SetView(view.Center, _featureViewer.GetDisplayCoordSys(), view.Zoom);
				_featureViewer.ViewChangedEvent += new ViewChangedEventHandler(FeatureViewer_ViewChanged);
				OnCurrentIndexChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Go to the subsequent <see cref="FeatureViewerView"/> in the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		/// <remarks>
		/// The <see cref="FeatureViewerView.Zoom"/> and <see cref="FeatureViewerView.Center"/> of the 
		/// the Map is set to the values of the subsequent <see cref="FeatureViewerView"/> in the list.
		/// </remarks>
		/// <seealso cref="BackView"/>
		public void NextView()
		{
			if (HasNextView)
			{
				FeatureViewerView view = (FeatureViewerView)_viewList[++_current];
				_featureViewer.ViewChangedEvent -= new ViewChangedEventHandler(FeatureViewer_ViewChanged);
				_featureViewer.SetView(view.Center, _featureViewer.GetDisplayCoordSys(), view.Zoom);
				_featureViewer.ViewChangedEvent += new ViewChangedEventHandler(FeatureViewer_ViewChanged);
				OnCurrentIndexChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Go to a specified view in the <see cref="FeatureViewerViewList"/>.
		/// </summary>
		/// <param name="index">
		/// The index of the <see cref="FeatureViewerViewList"/> going to be shown.
		/// </param>
		/// <returns>
		/// <b>True</b> if the selected valid the zoom/center values are applied to the map. 
		/// Otherwise, <b>false</b>.
		/// </returns>
		/// <remarks>
		/// The <see cref="FeatureViewerView.Zoom"/> and <see cref="FeatureViewerView.Center"/> of the 
		/// the Map is set to the values of the <see cref="FeatureViewerView"/> in the list.
		/// </remarks>
		/// <seealso cref="NextView"/>
		/// <seealso cref="BackView"/>
		public bool SelectView(int index)
		{
			// An out-of-range index leaves the viewer and the current index unchanged.
			if (index < 0 || index >= Count)
				return false;

			FeatureViewerView view = (FeatureViewerView)_viewList[index];
			// The index is set before the view is applied, in the same order as BackView and
			// NextView.
			_current = index;
			_featureViewer.ViewChangedEvent -= new ViewChangedEventHandler(FeatureViewer_ViewChanged);
			_featureViewer.SetView(view.Center, _featureViewer.GetDisplayCoordSys(), view.Zoom);
			_featureViewer.ViewChangedEvent += new ViewChangedEventHandler(FeatureViewer_ViewChanged);
			OnCurrentIndexChanged(EventArgs.Empty);

			return true;
		}

		/// <summary>
		/// The <see cref="OnCurrentIndexChanged"/> event-invoking method.
		/// </summary>
		/// <param name="e">
		/// The argument holding event information
		/// </param>
		/// <remarks>
		/// The <see cref="OnCurrentIndexChanged"/> method invokes the 
		/// <see cref="CurrentIndexChanged"/> event to notify the client 
		/// that the list has changed to a new current view.
		/// </remarks>
		protected virtual void OnCurrentIndexChanged(EventArgs e)
		{
			// The delegate is read twice, so a handler removed on another thread between the check
			// and the call could leave it null.
			if (CurrentIndexChanged != null)
				CurrentIndexChanged(this, e);
		}
	}
}
