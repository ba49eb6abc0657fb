using System;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Preferences Object for RouteDataPreference service
	/// </summary>	
	public class RouteDataPreference : AbstractRoutePreference
	{
		private bool m_returnSegmentData = false;
		private SegmentGeometry m_returnSegmentGeometry = null;
		private SpeedUnit m_speedUnit = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public RouteDataPreference()
		{
		}

		/// <summary>
		/// Transformation constructor
		/// </summary>
		/// <param name="pref"></param>
		public RouteDataPreference(stub.RoutingDataPreferencesType pref) : base(pref) 
		{
			if (pref != null)
			{
				// Geometry and speed unit are only read when their Specified flags are set, so
				// absent values stay null rather than taking the enum default.
				if (pref.returnSegmentGeometrySpecified)
				{
					returnSegmentGeometry = new SegmentGeometry(pref.returnSegmentGeometry);
				}
				if (pref.speedUnitSpecified)
				{
					speedUnit = new SpeedUnit(pref.speedUnit);
				}
				returnSegmentData = pref.returnSegmentData;
			}
		}

		/// <summary>
		/// Transformation method
		/// </summary>
		/// <param name="pref"></param> 
		/// <returns></returns>
        public stub.RoutingDataPreferencesType toXLS(stub.RoutingDataPreferencesType pref)
		{
			if (pref == null)
				pref = new stub.RoutingDataPreferencesType();
			// The base class fills the shared preference fields and returns the same object, so
			// the cast back holds.
			pref = (stub.RoutingDataPreferencesType) base.toXLS(pref);
			pref.returnSegmentData = returnSegmentData;

			if (returnSegmentGeometry != null)
			{
				pref.returnSegmentGeometry = returnSegmentGeometry.toXLS();
				// The Specified flags must follow the null checks, otherwise the serializer either
				// drops a set value or sends the enum default for an unset one.
				pref.returnSegmentGeometrySpecified = true;
			}
			else
			{
				pref.returnSegmentGeometrySpecified = false;
			}

			if (speedUnit != null)
			{
				pref.speedUnit = speedUnit.toXLS();
				pref.speedUnitSpecified = true;
			}
			else
			{
				pref.speedUnitSpecified = false;
			}

			return pref;
		}

		/// <summary>
		/// A Boolean flag indicating whether to return segment level data from the server.
        /// Segment level data includes speed, time, distance and other attributes
        /// (e.g. whether a segment is a tunnel, bridge, etc.). This corresponds to
        /// TeltaTro Routing's GEN_SEGMENT_DATA preference.
		/// </summary>
		public virtual bool returnSegmentData
		{
			get { return m_returnSegmentData; }
			set { m_returnSegmentData = value; }
		}

		/// <summary>
		/// If this option and GEN_SEGMENT_DATA are specified, the system returns segment level 
		/// geometry objects. If GEN_SEGMENT_DATA is FALSE
		/// and this option is specified, this option will be ignored.
		/// e.g SegmentGeometry.BEZIER_APPROXIMATION
		/// eg. SegmentGeometry.LINE_STRING_APPROXIMATION
		/// </summary>
		public virtual SegmentGeometry returnSegmentGeometry
		{
			get { return m_returnSegmentGeometry; }
			set { m_returnSegmentGeometry = value; }
		}

		/// <summary>
		/// The desired speed unit on the route direction instructions.
		/// e.g. SpeedUnit.KILOMETERS_PER_HOUR or SpeedUnit.MILES_PER_HOUR
		/// </summary>
		public virtual SpeedUnit speedUnit
		{
			get { return m_speedUnit; }
			set { m_speedUnit = value; }
		}
	}
}
