/*
 * Holds map display and measurement settings as plain get/set properties, with no validation or
 * change notification.
 */
using TeltaTro.Geometry;

namespace TeltaTro.Windows
{
    public class MapProperties
    {
        public MapProperties()
		{
		}

		/// <summary>
		/// Defaults are spherical distance calculation, hectares for area, meters for distance and
		/// degrees for coordinates, with coordinates shown as decimal degrees.
		/// </summary>
		DistanceType _calcMethod = DistanceType.Spherical;
		AreaUnit _areaUnit = AreaUnit.Hectare;
		DistanceUnit _distanceUnit = DistanceUnit.Meter;
		DistanceUnit _coordinateUnit = DistanceUnit.Degree;

		CoordinateDisplay _coordDisplay = CoordinateDisplay.DegreesDecimal;

		/// <summary>
		/// By default the status bar shows zoom, and region clipping erases outside the region.
		/// </summary>
		StatusBarDisplay _statusBarDisplay = StatusBarDisplay.Zoom;

		RegionClippingMethod _regionClippingMethod = RegionClippingMethod.EraseOutside;

		/// <summary>
		/// Scroll bars and auto-scroll both start off.
		/// </summary>
		bool _bScrollBars = false;
		bool _bAutoScroll = false;

		public CoordinateDisplay CoordinateDisplay
		{
			get
			{
				return _coordDisplay;
			}
			set
			{
				_coordDisplay = value;
			}
		}

		public StatusBarDisplay StatusBarDisplay
		{
			get
			{
				return _statusBarDisplay;
			}
			set
			{
				_statusBarDisplay = value;
			}
		}

		public RegionClippingMethod RegionClippingMethod
		{
			get
			{	
				return _regionClippingMethod;
			}
			set
			{
				_regionClippingMethod = value;
			}
		}

		public AreaUnit AreaUnit
		{
			get
			{	
				return _areaUnit;
			}
			set
			{
				_areaUnit = value;
			}
		}

		public DistanceUnit DistanceUnit
		{
			get
			{	
				return _distanceUnit;
			}
			set
			{
				_distanceUnit = value;
			}
		}

		/// <summary>
		/// CoordinateUnit also uses the DistanceUnit type, but it defaults to Degree rather than
		/// Meter.
		/// </summary>
		public DistanceUnit CoordinateUnit
		{
			get
			{	
				return _coordinateUnit;
			}
			set
			{
				_coordinateUnit = value;
			}
		}

		/// <summary>
		/// DistanceType reads and writes the _calcMethod field.
		/// </summary>
		public DistanceType DistanceType
		{
			get
			{	
				return _calcMethod;
			}
			set
			{
				_calcMethod = value;
			}
		}

		public bool ScrollBars
		{
			get
			{	
				return _bScrollBars;
			}
			set 
			{	
				_bScrollBars = value;						
			}
		}

		public bool AutoScroll
		{
			get
			{	
				return _bAutoScroll;
			}
			set 
			{	
				_bAutoScroll = value;						
			}
		}

    }

}
