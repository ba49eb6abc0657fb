using System;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Common route direction generation preferences
	/// </summary>	
	public class RouteDirectionsPreferences
	{
		private Angle m_breakTurnAngle;
		private string m_generatorName;
		private RouteDirectionStyle m_style;
		private RouteDirectionFocus m_focus;
		/// <summary>
		/// These flags record whether the setters were ever used, because the serializer sends
		/// style and focus only when their Specified flag is true.
		/// </summary>
		private bool m_styleSpecified = false;
		private bool m_focusSpecified = false;
		/// <summary>
		/// Distance and time default to shown, and these three flags are always sent, even when
		/// never set.
		/// </summary>
		private bool m_showDistance = true;
		private bool m_showPrimaryNameOnly = false;
		private bool m_showTime = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public RouteDirectionsPreferences()
		{
		}
			
		/// <summary>
		/// the angle which marks the change from turn.
        /// Use this angle to alter how a turn instruction is displayed. If the angle between
		/// two roads is greater than or equal to the angle then a separate route segment will be created for both roads.
		/// If the angle measured between the two roads is greater than 0 but less than this angle then a single segment will be created and no special turn instructions will be returned.
		/// The default value is 85. Values equal to or above 0 (e.g. greater than or equal to 45 degrees) are reported as “turn left/right”, All other values are just reported as simply left or 
		/// right (or "happy trails" if the turn angle is zero). 
		/// <br>The larger the value the more likely all manual generated direction instructions will be simply "turn".</br>
		/// E.g. Angle.ZERO or Angle.QUARTER_RIGHT
		/// </summary>
		public Angle breakTurnAngle
		{
			get { return m_breakTurnAngle; }
			set { m_breakTurnAngle = value; }
		}

		/// <summary>
		/// name of the generator to use.
		/// </summary>
		public string generatorName
		{
			get { return m_generatorName; }
			set { m_generatorName = value; }
		}

		/// <summary>
		/// Specify what to diplay in the Route Directions
		/// </summary>
		/// eg. RouteDirectionStyle.NORMAL or RouteDirectionStyle.TERSE
		public RouteDirectionStyle style
		{
			get { return m_style; }
			set 
			{ 
				m_style = value; 
				m_styleSpecified = true; 
			}
		}

		/// <summary>
		/// specifies whether the directions will be reported from the start or end.
		/// </summary>
		/// <eg. RouteDirectionFocus.NONE, RouteDirectionFocus.START, RouteDirectionFocus.END</eg>
		public RouteDirectionFocus focus
		{
			get { return m_focus; }
			set 
			{ 
				m_focus = value; 
				m_focusSpecified = true; 
			}
		}

		/// <summary>
		/// Boolean flag indicating whether drivetime and distance to reach this direction are to be shown.
		/// </summary>
		public bool showDistance
		{
			get { return m_showDistance; }
			set { m_showDistance = value; }
		}

		/// <summary>
		/// Boolean flag indicating whether road names displayed in the route directions are
        /// restricted to the town or road's primary name
		/// </summary>
		public bool showPrimaryNameOnly
		{
			get { return m_showPrimaryNameOnly; }
			set { m_showPrimaryNameOnly = value; }
		}

		/// <summary>
		/// Boolean flag indicating whether drivetimes are to be shown.
		/// </summary>
		public bool showTime
		{
			get { return m_showTime; }
			set { m_showTime = value; }
		}

		/// <summary>
		/// transformation method
		/// </summary>
		/// <returns></returns>
		internal stub.RouteDirectionsPreferencesType toXLS()
		{
			stub.RouteDirectionsPreferencesType rds = new stub.RouteDirectionsPreferencesType();

			// Null reference values are left out of the request so the server applies its own
			// defaults, such as the breakTurnAngle default of 85.
			if (m_breakTurnAngle != null)
			{
				rds.breakTurnAngle = breakTurnAngle.toXLS();
			}
			if (m_generatorName != null)
			{
				rds.generatorName = m_generatorName;
			}
			if (m_style != null)
			{
				rds.style = m_style.toXLS();
			}

			// Set from the setter, not from the null check: assigning null style marks it
			// specified while no style value is filled in.
			rds.styleSpecified = m_styleSpecified;

			if (m_focus != null)
			{
				rds.focus = m_focus.toXLS();
			}

			rds.focusSpecified = m_focusSpecified;

			rds.showDistance = m_showDistance;
			rds.showPrimaryNameOnly = m_showPrimaryNameOnly;
			rds.showTime = m_showTime;

			return rds;
		}
	}
}
