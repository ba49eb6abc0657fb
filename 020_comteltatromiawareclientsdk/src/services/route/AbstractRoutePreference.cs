using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// Summary description for AbstractRoutePreference.
	/// </summary>
	public abstract class AbstractRoutePreference
	{
		protected AbstractRoutePreference()
		{
		}

		/// <summary>
		/// A null preferences type leaves ReturnActualPreferences false.
		/// </summary>
		protected AbstractRoutePreference(AbstractRoutingPreferencesType arp)
		{
			if (arp != null)
				m_returnActualPreferences = arp.returnActualPreferences;
		}

		private bool m_returnActualPreferences = false;

		/// <summary>
		/// Gets or sets a value indicating whether [return actual preferences].
		/// </summary>
		/// <value>
		/// <c>true</c> if [return actual preferences]; otherwise, <c>false</c>.
		/// </value>
		public virtual bool ReturnActualPreferences
		{
			get
			{
				return m_returnActualPreferences;
			}
			set
			{
				m_returnActualPreferences = value;
			}
		}

		/// <summary>
		/// Converts the pref to XLS representation of the object
		/// </summary>
		/// <param name="pref">The pref.</param>
		/// <returns>AbstractRoutingPreferencesType.</returns>
		public AbstractRoutingPreferencesType toXLS(AbstractRoutingPreferencesType pref)
		{
			if (pref != null)
				pref.returnActualPreferences = ReturnActualPreferences;
			return pref;
		}

	}
}
