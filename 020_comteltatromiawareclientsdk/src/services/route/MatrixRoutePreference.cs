using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for MatrixRoutePrefenrence.
	/// </summary>
	public class MatrixRoutePreference : AbstractRoutePreference
	{
		
		public MatrixRoutePreference()
		{

		}

		/// <summary>
		/// With null input, every setting keeps its default: travel preferences null, both flags
		/// false.
		/// </summary>
		public MatrixRoutePreference(MatrixRoutePreferencesType mrp)
		{
			if (mrp != null)
			{
				this.ReturnActualPreferences = mrp.returnActualPreferences;
				m_travelPreferences = TravelPreference.getTravelPreferences(mrp.TravelPreferences);
				m_usePersistentUpdates = mrp.usePersistentUpdates;
			}

		}

		private bool m_usePersistentUpdates = false;

		/// <summary>
		/// Gets or sets a value indicating whether [use persistent updates].
		/// </summary>
		/// <value><c>true</c> if [use persistent updates]; otherwise, <c>false</c>.</value>
		public bool usePersistentUpdates
		{
			get
			{
				return m_usePersistentUpdates;
			}
			set
			{
				m_usePersistentUpdates = value;
			}
		}

		private TravelPreference[] m_travelPreferences = null;

		/// <summary>
		/// Gets or sets the travel preferences.
		/// </summary>
		/// <value>The travel preferences.</value>
		public TravelPreference[] TravelPreferences
		{
			get
			{
				return m_travelPreferences;
			}
			set
			{
				m_travelPreferences = value;
			}
		}

		public com.teltatro.miaware.clientsdk.stub.MatrixRoutePreferencesType toXLS(com.teltatro.miaware.clientsdk.stub.MatrixRoutePreferencesType mrp)
		{
			// Creates the object when none is given, so the base call always gets a non-null value
			// and the cast back is valid.
			if (mrp == null)
				mrp = new MatrixRoutePreferencesType();
			mrp = (MatrixRoutePreferencesType)base.toXLS(mrp);
			// Overwrites any travel preferences already on the passed object, even with null.
			mrp.TravelPreferences = TravelPreference.getTravelPreferences(this.TravelPreferences);
			mrp.usePersistentUpdates = this.usePersistentUpdates;
			return mrp;
		}
	}
}
