/*
 * Shows the map position under the mouse as text in a status bar panel. Refresh unhooks the
 * mouse-move handler from the previous map control and hooks it to the control of the active map
 * view, if there is one. Each mouse move converts the cursor pixel to map coordinates, transforms
 * them when needed, and rewrites Text. The unit suffix is cached and rebuilt only when the
 * effective unit changes, and fewer decimals are shown as the map scale grows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Framework;
using Engine = TeltaTro.Engine;

namespace TeltaTro.Windows.Application
{

	/// <summary>
	/// Panel that shows the coordinates of the cursor within the map.
	/// </summary>
	public class MapCoordsPanel : StatusBarDocumentPanel
	{
		/// <summary>
		/// Constructor that initializes the coordinate-related variables.
		/// </summary>
		public MapCoordsPanel() 
		{
			this.Width = 180;
			_distanceUnit = DistanceUnit.Degree;
			// The suffix is built after _distanceUnit is set because GetUnitsSuffix reads that
			// field; here it yields the degree sign.
			_suffix = this.GetUnitsSuffix();
			_csysFactory = new TeltaTro.Geometry.CoordSysFactory();
			// The system built from this fixed descriptor is the first system of the transform in
			// GetTransformer, so converted points come out in it.
			_latLonCoordSys = _csysFactory.CreateCoordSys(@"teltatro:coordsys 1,62");
			_dpt = new TeltaTro.Geometry.DPoint();
		}

		/// <summary>
		/// Called when controller changes.
		/// </summary>
		/// <param name="view">The currently active view (may be null).</param>
		public override void Refresh(IDocumentView view)
		{
			// Unsubscribing first keeps exactly one handler attached even when the same control
			// comes back, and stops old controls from updating this panel.
			if (_mapControl != null)
			{
				_mapControl.MouseMove -= new MouseEventHandler(this.HandleMouseMove);
			}
			MapControl mapControl = null;
			if (view != null)
			{
				IMapDocumentView documentView = view as IMapDocumentView;
				if(documentView != null)
				{
					mapControl = documentView.MapControl;
				}
			}
			// The control stays null when there is no view or the view is not a map view; _map is
			// then cleared too, and UpdateText shows a blank.
			_mapControl = mapControl;
			if (_mapControl != null) 
			{
				_mapControl.MouseMove += new MouseEventHandler(this.HandleMouseMove);
				_map = _mapControl.Map;
			}
			else
			{
				_map = null;
			}
			this.Text = " ";
		}

		private void HandleMouseMove(object sender, MouseEventArgs mea)
		{
			// With no map, _dpt keeps its last value, but UpdateText blanks the text anyway.
			if(_map != null)
				_map.DisplayTransform.FromDisplay(new System.Drawing.Point(mea.X,mea.Y), out _dpt);
			this.UpdateText();
		}

		private void UpdateText()
		{
			if (_map == null) 
			{
				this.Text = " ";
				return;
			}

			DistanceUnit newDistanceUnit = this.GetDistanceUnit();
			if (newDistanceUnit != _distanceUnit) 
			{
				_distanceUnit = newDistanceUnit;
				_suffix = this.GetUnitsSuffix();
			}
			CoordinateTransform transformer = this.GetTransformer();
			if (transformer != null) 
			{
				// _dpt is overwritten in place, which is safe to repeat only because every mouse
				// move refills it from the display point first.
				_dpt = transformer.CoordSys2ToCoordSys1(_dpt);
			}
			this.Text = this.GetFormattedXYString();
		}

		private DistanceUnit GetDistanceUnit()
		{
			DistanceUnit distanceUnit = _map.GetDisplayCoordSys().Units;

			// The custom property can only switch the unit to Degree; any other unit, or a value
			// that fails the cast, leaves the display system's unit in place.
			if (_map.CustomProperties.ContainsKey("TeltaTro.Windows.Controls.CoordUnit")) 
			{
				try 
				{
					DistanceUnit du = (DistanceUnit)_map.CustomProperties["TeltaTro.Windows.Controls.CoordUnit"];
					if (du == DistanceUnit.Degree) 
					{
						distanceUnit = du;
					}
				}
				catch (System.InvalidCastException) {}
			}
			return distanceUnit;
		}

		private CoordinateTransform GetTransformer()
		{
			// No transform is needed when the shown unit equals the display system's unit;
			// otherwise a new transform is built on every mouse move.
			if ((_useMGRS) || (_distanceUnit == _map.GetDisplayCoordSys().Units)) 
			{
				_transformer = null;
			}
			else 
			{
				_transformer = new CoordinateTransform(_latLonCoordSys, _map.GetDisplayCoordSys());
			}
			return _transformer;
		}

		private string GetUnitsSuffix()
		{
			if (_distanceUnit == DistanceUnit.Degree) 
			{
				return this._degrees;
			}
			else
			{
				return " " + TeltaTro.Geometry.CoordSys.DistanceUnitAbbreviation(_distanceUnit);
			}
		}

		private string GetFormattedXYString()
		{
			if (_useMGRS) 
			{
				return TeltaTro.Geometry.CoordSys.PointToMilitaryGrid(_map.GetDisplayCoordSys(), _dpt);
			}

			double longitude = _dpt.x;
			double latitude = _dpt.y;
			// Only degree values are clamped, longitude to ±360 and latitude to ±90; other units
			// are printed unchanged.
			if (_distanceUnit == DistanceUnit.Degree) 
			{
				if (longitude < -360.0) 
				{
					longitude = -360.0;
				}
				else if (longitude > 360.0) 
				{
					longitude = 360.0;
				}
				if (latitude < -90.0) 
				{
					latitude = -90.0;
				}
				else if (latitude > 90.0) 
				{
					latitude = 90.0;
				}
			}
			int decimalPlaces = GetCoordinateDecimalPlaces(_distanceUnit, _map.Scale, true);
			// For example, with 4 places and degrees, a point (12.345678, 45) becomes "12.3457°,
			// 45.0000°", using the current culture's number format.
			return longitude.ToString("N" + decimalPlaces) + _suffix + ", " + latitude.ToString("N" + decimalPlaces) + _suffix;
		}

		/// <summary>
		/// Example: Degree at scale 250000 starts at 8 and drops 4 for the "&gt; 100000" band,
		/// giving 4; Millimeter at scale 500 gives 0 - 1, clamped to 0. Units not listed start at
		/// 0.
		/// </summary>
		private int GetCoordinateDecimalPlaces(DistanceUnit du, double scale, bool applyScale)
		{
			int places=0;
			if (du == DistanceUnit.Degree){
				places=8;
			}
			else if ((du==DistanceUnit.Meter)
				|| (du==DistanceUnit.Yard)
				|| (du==DistanceUnit.SurveyFoot)
				|| (du==DistanceUnit.Foot)
				|| (du==DistanceUnit.Chain)
				|| (du==DistanceUnit.Rod)
				){
				places = 3;
			}
			else if ((du==DistanceUnit.Mile)
				|| (du == DistanceUnit.Kilometer)
				|| (du == DistanceUnit.NauticalMile)){
				places = 5;
			}
			else if (du == DistanceUnit.Inch || du == DistanceUnit.Centimeter){
				places=1;
			}
			else if (du == DistanceUnit.Millimeter){
				places=0;
			}
			if (applyScale)
			{
				// The thresholds are strict, so a scale of exactly 1000 falls into the "> 100"
				// band and loses one place.
				if (scale > 150000000.0)
				{
					places -= 8;
				}
				else if (scale > 50000000.0)
				{
					places -= 7;
				}
				else if (scale > 10000000.0)
				{
					places -= 6;
				}
				else if (scale > 1000000.0)
				{
					places -= 5;
				}
				else if (scale > 100000.0)
				{
					places -= 4;
				}
				else if (scale > 10000.0)
				{
					places -= 3;
				}
				else if (scale > 1000.0)
				{
					places -= 2;
				}
				else if (scale > 100.0)
				{
					places--;
				}
				places = Math.Max(places, 0);
			}
			return places;
		}
		// Data members
		TeltaTro.Geometry.DPoint _dpt;
		/// <summary>
		/// Holds only the result of the latest GetTransformer call.
		/// </summary>
		TeltaTro.Geometry.CoordinateTransform _transformer = null;
		TeltaTro.Geometry.CoordSysFactory _csysFactory = null;
		TeltaTro.Geometry.CoordSys _latLonCoordSys = null;
		string _suffix = null;
		string _degrees = @"°";
		bool _useMGRS = false;
		TeltaTro.Geometry.DistanceUnit _distanceUnit = DistanceUnit.Degree;
		TeltaTro.Windows.Controls.MapControl _mapControl = null;
		TeltaTro.Mapping.Map _map = null;
	}
}
