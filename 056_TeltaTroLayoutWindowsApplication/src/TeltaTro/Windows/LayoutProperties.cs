using TeltaTro.Geometry;
namespace TeltaTro.Windows
{
	/// <summary>
	/// Allows user of Layout control to specify red-line display properties
	/// </summary>
	public class LayoutProperties
	{
		/// <summary>
		/// Defaults: meters, no scroll bars, no auto-scroll.
		/// </summary>
		DistanceUnit _distanceUnit = DistanceUnit.Meter;
		bool  _bScrollBars = false;
		bool  _bAutoScroll = false;		

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		public LayoutProperties()
		{
		}
        
		/// <summary>
		/// The drawing units ..used for red-line display
		/// </summary>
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
		/// Are ScrollBars enabled for the layout?
		/// </summary>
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
		/// <summary>
		/// Is Autoscloll enabled for the layout?
		/// </summary>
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
