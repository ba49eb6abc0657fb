using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using TeltaTro.AppFramework;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.Geometry;
using TeltaTro.Data;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Printing;

namespace TeltaTro.Windows.Application
{
	#region Undo

	public class MapViewChangeInfo
	{
		TeltaTro.Geometry.DPoint _beforeCenter;
		TeltaTro.Geometry.DPoint _afterCenter;
		TeltaTro.Geometry.Distance _beforeZoom;
		TeltaTro.Geometry.Distance _afterZoom;
		IMapDocumentView _mapView;

		public IMapDocumentView MapView
		{
			get { return _mapView; }
			set { _mapView = value; }
		}

		public MapViewChangeInfo(IMapDocumentView mapView)
		{
			_mapView = mapView;
            // Before and after both start at the current view, so undo or redo before AfterView is
            // called leaves the view unchanged.
            _afterCenter = (_beforeCenter = MapView.MapControl.Map.Center);
			_afterZoom = (_beforeZoom = MapView.MapControl.Map.Zoom);
		}

		public void AfterView(TeltaTro.Geometry.DPoint center, TeltaTro.Geometry.Distance zoom)
		{
			_afterCenter = center;
			_afterZoom = zoom;
		}

		public void SetBeforeView()
		{
			// After the view closes, MapView is null and undo or redo of the view becomes a no-op.
			if (MapView != null && MapView.MapControl != null && MapView.MapControl.Map != null)
			{
                TeltaTro.Mapping.Map map = MapView.MapControl.Map;
                // The view is set and refreshed only when it differs, which avoids a needless
                // redraw.
                if (!map.Center.Equals(_beforeCenter) || !map.Zoom.Equals(_beforeZoom))
				{
                    map.SetView(_beforeCenter, map.GetDisplayCoordSys(), _beforeZoom);
					MapView.MapControl.Refresh();
				}
			}
		}

		public void SetAfterView()
		{
			if (MapView != null && MapView.MapControl != null && MapView.MapControl.Map != null)
			{
                TeltaTro.Mapping.Map map = MapView.MapControl.Map;
                if (!map.Center.Equals(_afterCenter) || !map.Zoom.Equals(_afterZoom))
				{
                    map.SetView(_afterCenter, map.GetDisplayCoordSys(), _afterZoom);
					MapView.MapControl.Refresh();
				}
			}
		}
	}

	public abstract class MapViewUndoRecord : DocumentViewUndoRecord
	{
		MapViewChangeInfo _mapViewChangeInfo;
		public MapViewUndoRecord(IMapDocumentView mapView) : base(mapView)
		{
			_mapViewChangeInfo = new MapViewChangeInfo(mapView);
			mapView.Closed += new EventHandler(HandleViewClosedEvent);
		}

		/// <summary>
		/// Specifies the view (an alternative would be to passing it to the UndoManager as part of the OnBegin event)
		/// </summary>
		public void AfterView(TeltaTro.Geometry.DPoint center, TeltaTro.Geometry.Distance zoom)
		{
			_mapViewChangeInfo.AfterView(center, zoom);
		}

		public override void Undo()
		{
			// The view is restored before the base work, which is usually slower.
			_mapViewChangeInfo.SetBeforeView();

			// Do base class. (Generally slower that above methods if done first.)
			base.Undo();
		}

		public override void Redo()
		{
			_mapViewChangeInfo.SetAfterView();

			// Do base class. (Generally slower that above methods if done first.)
			base.Redo();
		}

		public IMapDocumentView MapView
		{
			get	{ return View as IMapDocumentView;}
		}

		/// <summary>
		/// Handles the closing of the associated view so that _mapView is set to null.
		/// </summary>
		protected virtual void HandleViewClosedEvent(object sender, System.EventArgs e)
		{
			// The closed view is dropped so undo does not touch a disposed map.
			View.Closed -= new EventHandler(HandleViewClosedEvent);
			_mapViewChangeInfo.MapView = null;
		}
	}

#endregion Undo
}


namespace TeltaTro.Windows.Application
{
	#region Undo

	public class MapViewSelectionUndoRecord : SelectionUndoRecord
	{
		MapViewChangeInfo _mapViewChangeInfo;

		public IMapDocumentView MapView
		{
			get	{ return View as IMapDocumentView;}
		}

		public MapViewSelectionUndoRecord(IMapDocumentView mapView) : base(mapView)
		{
			_mapViewChangeInfo = new MapViewChangeInfo(mapView);
		}

		/// <summary>
		/// Specifies the view (an alternative would be to passing it to the UndoManager as part of the OnBegin event)
		/// </summary>
		public void AfterView(TeltaTro.Geometry.DPoint center, TeltaTro.Geometry.Distance zoom)
		{
			_mapViewChangeInfo.AfterView(center, zoom);
		}

		public override void Undo()
		{
			_mapViewChangeInfo.SetBeforeView();

			// Do base class. (Generally slower that above methods if done first.)
			base.Undo();
		}

		public override void Redo()
		{
			_mapViewChangeInfo.SetAfterView();

			// Do base class. (Generally slower that above methods if done first.)
			base.Redo();
		}

		/// <summary>
		/// Overrides the base class so that _mapView is set to null.
		/// </summary>
		protected override void HandleViewClosedEvent(object sender, System.EventArgs e)
		{
			// The closed view is dropped so undo does not touch a disposed map.
			_mapViewChangeInfo.MapView = null;
			base.HandleViewClosedEvent (sender,e);
		}
	}
	#endregion
}

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// A MapViewBenignToolController initiates a transaction when a 
	/// tool is used and enables or disables the other controllers appropriately.
	/// </summary>
	public class MapViewBenignToolController : Controller
	{
		private IMapDocumentView _mapView;

		private IMapDocumentView MapView
		{
			get { return _mapView; }
		}

		public override UndoStatus UndoStatus
		{
			get {return UndoStatus.Benign;}
		}

		public MapViewBenignToolController(IMapDocumentView mapView)
		{
			_mapView = mapView;
		}

		public override void Start()
		{
			// Stop must detach the same handler. An unbalanced Start leaves extra subscriptions
			// that fire OnInitiate more than once.
			MapView.MapControl.Tools.Used += new TeltaTro.Tools.ToolUsedEventHandler(ToolUsedEventHandler);
			base.Start();
		}

		public override void Stop()
		{
			MapView.MapControl.Tools.Used -= new TeltaTro.Tools.ToolUsedEventHandler(ToolUsedEventHandler);
			base.Stop();
		}

		public void ToolUsedEventHandler(object o, TeltaTro.Tools.ToolUsedEventArgs e)
		{
			switch (e.ToolStatus) 
			{
				case ToolStatus.End:
					// Only a completed tool use starts a transaction. Cancelled and intermediate
					// states are ignored.
					OnInitiate();
					break;
				case ToolStatus.Cancel:
				case ToolStatus.InProgress:
				case ToolStatus.Start:
				default:
					break;
			}
		}

	}
}
