using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for AdvanceRoutePreference.
	/// </summary>
	public class AdvanceRoutePreference : MatrixRoutePreference
	{

		private com.teltatro.miaware.clientsdk.uom.AngleUnit m_angularUnit = null;
		public AdvanceRoutePreference()
		{

		}

		/// <summary>
		/// The cast passes the same object to the matrix constructor, which fills the travel
		/// preferences and persistent-update flag first.
		/// </summary>
		internal AdvanceRoutePreference(RoutingPreferencesType pref):base((MatrixRoutePreferencesType)pref)
		{
			if (pref != null)
			{
	
				// Incoming preferences always get decimal degrees here, and the angle value on the
				// service type is not read.
				this.angularUnit = AngleUnit.DecimalDegrees;
				this.ReturnActualPreferences = pref.returnActualPreferences;
				// Wraps the service values without a null check, so speed unit and segment
				// geometry are always non-null after this constructor.
				this.speedUnit = new SpeedUnit(pref.speedUnit);
				this.stopThreshold = pref.stopThreshold;
				this.returnSegmentData = pref.returnSegmentData;
				this.returnSegmentGeometry = new SegmentGeometry(pref.returnSegmentGeometry);
			}
		}

		public AngleUnit angularUnit
		{
			get
			{
				return m_angularUnit;
			}
			set
			{
				m_angularUnit = value;
			}
		}

		private bool m_returnSegmentData = false;

		/// <summary>
		/// Gets or sets a value indicating whether [return segment data].
		/// </summary>
		/// <value><c>true</c> if [return segment data]; otherwise, <c>false</c>.</value>
		public bool returnSegmentData
		{
			get
			{
				return m_returnSegmentData;
			}
			set
			{
				m_returnSegmentData = value;
			}
		}

		private SegmentGeometry m_returnSegmentGeometry = null;

		/// <summary>
		/// Gets or sets the return segment geometry.
		/// </summary>
		/// <value>The return segment geometry.</value>
		public SegmentGeometry returnSegmentGeometry
		{
			get
			{
				return m_returnSegmentGeometry;
			}
			set
			{
				m_returnSegmentGeometry = value;
			}
		}

		private SpeedUnit m_speedUnit = null;

		/// <summary>
		/// Gets or sets the speed unit.
		/// </summary>
		/// <value>The speed unit.</value>
		public SpeedUnit speedUnit
		{
			get
			{
				return m_speedUnit;
			}
			set
			{
				m_speedUnit = value;
			}
		}

		/// <summary>
		/// Defaults to 0.01 when no service type supplies a value.
		/// </summary>
		private double m_stopThreshold = 0.01;

		/// <summary>
		/// Gets or sets the stop threshold.
		/// </summary>
		/// <value>The stop threshold.</value>
		public double stopThreshold
		{
			get
			{
				return m_stopThreshold;
			}
			set
			{
				m_stopThreshold = value;
			}
		}

		internal com.teltatro.miaware.clientsdk.stub.RoutingPreferencesType toXLS(com.teltatro.miaware.clientsdk.stub.RoutingPreferencesType pref)
		{
			if (pref == null)
				pref = new RoutingPreferencesType();
			pref = (RoutingPreferencesType)base.toXLS(pref);
			// The Specified flags are set only when a value is present, so a null unit or geometry
			// leaves that element out of the request.
			if (this.angularUnit != null)
				pref.angularUnit = this.angularUnit.Value;
			if (this.m_returnSegmentGeometry != null)
			{
				pref.returnSegmentGeometry = this.m_returnSegmentGeometry.toXLS();
				pref.returnSegmentGeometrySpecified = true;
			}
			if (this.speedUnit != null)
			{
				pref.speedUnit = this.speedUnit.toXLS();
				pref.speedUnitSpecified = true;
			}
			// Stop threshold and segment-data flag are always written, even at their defaults.
			pref.stopThreshold = this.stopThreshold;
			pref.returnSegmentData = this.returnSegmentData;
			return pref;
		}
	}

	

}
