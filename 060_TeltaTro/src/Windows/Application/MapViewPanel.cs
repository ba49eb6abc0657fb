/*
 * Shows the current map's zoom or scale as status bar text, and keeps it current by listening to
 * that map's view-changed event. Refresh drops the old subscription, takes the map from a map
 * document view (or none), subscribes again and redraws the text. With no map the text is cleared.
 * A click switches between zoom and scale when toggling is allowed.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using TeltaTro.Mapping;
using TeltaTro.Windows.Framework;
using TeltaTro.Geometry;


#endregion

namespace TeltaTro.Windows.Application
{
	public class MapViewPanel: StatusBarDocumentPanel
	{
		/// <summary>
		/// By default the panel shows zoom and ignores clicks for toggling.
		/// </summary>
		public MapViewPanel()
			: this(true, false)
		{
		}

		TeltaTro.Mapping.Map _map = null;
		bool _bShowZoom = true;
		bool _allowToggle = false;

		public MapViewPanel(bool showZoom, bool allowToggle)
		{
			ShowZoom = showZoom;
			AllowToggle = allowToggle;
			// ensure it is big enough (not ideal)
			this.Width = 160;
		}

		public bool AllowToggle
		{
			get
			{
				return _allowToggle;
			}
			set
			{
				_allowToggle = value;
			}
		}

		public bool ShowZoom
		{
			get
			{
				return _bShowZoom;
			}
			set
			{
				_bShowZoom = value;
				UpdateText();
			}
		}

		public override void Refresh(IDocumentView view)
		{
			// Unsubscribe before replacing the map so that a map no longer shown stops updating
			// this panel.
			if (null != (_map))
			{
				_map.ViewChangedEvent -= new TeltaTro.Mapping.ViewChangedEventHandler(HandleMapViewChangedEvent);
			}
			
			TeltaTro.Mapping.Map newMap = null;

			if (null != view)
			{
				IMapDocumentView mapView = view as IMapDocumentView;
				if (null != mapView)
				{
					newMap = mapView.MapControl.Map;
				}
			}

			_map = newMap;

			if (null != _map)
			{
				_map.ViewChangedEvent += new TeltaTro.Mapping.ViewChangedEventHandler(HandleMapViewChangedEvent);
			}
			UpdateText();
		}

		public override void OnClick(EventArgs e)
		{
			if (AllowToggle)
			{
				// The ShowZoom setter calls UpdateText, so the new mode appears at once.
				ShowZoom = !ShowZoom;
			}
			base.OnClick (e);
		}


		private void HandleMapViewChangedEvent(object sender, TeltaTro.Mapping.ViewChangedEventArgs e)
		{
			UpdateText();
		}

		void UpdateText()
		{
			if (null != _map)
			{
				double val = 0.0;
				if (!ShowZoom)
				{
					val = _map.Scale;
					Text = string.Format(resources.GetString("statusbar.scale"), val.ToString("N" + GetDecimalPlaces(val, 3)));
				}
				else
				{
					val = _map.Zoom.Value;

					DistanceUnit unit = _map.Zoom.Unit;
					// A unit stored under this key converts the zoom and labels it. A stored value
					// of another type leaves the map's own unit and value.
					if (_map.CustomProperties.ContainsKey("TeltaTro.Windows.Controls.ZoomUnit"))
					{
						// a tool may have stored a preferred zoom unit on the map
						try
						{
							unit = (DistanceUnit)_map.CustomProperties["TeltaTro.Windows.Controls.ZoomUnit"];
							val = CoordSys.ConvertDistanceUnits(unit, val, _map.Zoom.Unit);
						}
						catch (InvalidCastException)
						{
							// just ignore weird gunk put into the properties
						}
					}
					Text = string.Format(resources.GetString("statusbar.mapzoom"), val.ToString("N" + GetDecimalPlaces(val, 4)), CoordSys.DistanceUnitAbbreviation(unit));
				}
			}
			else
			{
				Text = null;
			}
		}

		/// <summary>
		/// Picks decimals so that roughly `digits` significant digits show, never fewer than zero.
		/// With 4 digits, 0.5 gives 4, 250 gives 1 and 2,000,000 gives -3, which is clamped to 0.
		/// </summary>
		private int GetDecimalPlaces(double val, int digits)
		{
			int ret = 0;
			double aval = System.Math.Abs(val);
			// this is heuristic at best
			if (aval < .01)
				ret = digits + 2;
			else if (aval < .1)
				ret = digits + 1;
			else if (aval < 1)
				ret = digits;
			else if (aval < 10)
				ret = digits -1;
			else if (aval < 100)
				ret = digits -2;
			else if (aval < 1000)
				ret = digits -3;
			else if (aval < 10000)
				ret = digits -4;
			else if (aval < 100000)
				ret = digits -5;
			else if (aval < 1000000)
				ret = digits -6;
			else
				ret = digits -7;
			ret = System.Math.Max(ret, 0);
			return ret;
		}

	}

}
