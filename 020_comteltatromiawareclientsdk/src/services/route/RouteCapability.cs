using System;

namespace com.teltatro.miaware.clientsdk.services.route
{
	/// <summary>
	/// High level service to define the structural limits of the RouteResponse.  This class is used within a RouteRequestSpec object.
	/// 
	/// eg.
	/// <example>
	/// 	RouteCapability routeCapability = new RouteCapability();
	///		//Setting routing preferences
	///		routeCapability.Preferences = preference;
	///		routeCapability.RouteType = RouteType.FASTEST;
	///		routeCapability.CountryISO = new String[] {places[0].m_country, places[1].m_country };
	/// </example>
	/// </summary>	
	public class RouteCapability
	{
		string[] m_CountryISO;
		com.teltatro.miaware.clientsdk.stub.RouteType m_RouteType;
		AbstractRoutePreference m_prefs = null;
		/// <summary>
		/// Tracks whether RouteType was ever given, because the enum field always has a value even
		/// when unset.
		/// </summary>
		private bool _hasRouteType = false;
		/// <summary>
		/// Constructor
		/// </summary>
		public RouteCapability()
		{
		}

		///<summary>
		///Internal Constructor for converting the stub object into the connected client version  
		/// </summary>
		/// <param name="gcT">stub object</param>
		internal RouteCapability(stub.RouteCapabilityType gcT)
		{
			// Only fields present on the stub are copied, so unset ones keep their defaults and
			// are omitted again by toXLS.
			if (gcT.Country != null)
			{
				this.CountryISO = gcT.Country;
			}
			if (gcT.typeSpecified)
			{
				this.hasRouteType = true;
				this.RouteType = gcT.type;
			}
			if (gcT.Preferences != null)
			{
				// The more specific stub preference types are tested before their possible base
				// types; a preference type not listed here is dropped and Preferences stays null.
				if (gcT.Preferences is stub.IsoPreferencesType)
				{
					this.Preferences = new IsoRoutePreference((stub.IsoPreferencesType) gcT.Preferences);
				}
				else if (gcT.Preferences is stub.RoutingDataPreferencesType)
				{
					this.Preferences = new RouteDataPreference((stub.RoutingDataPreferencesType) gcT.Preferences);
				}
				else if (gcT.Preferences is stub.RoutingPreferencesType)
				{
					this.Preferences = new AdvanceRoutePreference((stub.RoutingPreferencesType) gcT.Preferences);
				}
				else if (gcT.Preferences is stub.MatrixRoutePreferencesType)
				{
					this.Preferences = new MatrixRoutePreference((stub.MatrixRoutePreferencesType) gcT.Preferences);
				}
			}
		}

		/// <summary>
		/// ISO code of the countries in which to generate the direction
		/// e.g "USA", "ENG"
		/// ISO-3166 code http://www.unece.org/cefact/locode/service/location.htm#ISO3166
		/// </summary>
		public string[] CountryISO
		{
			get { return m_CountryISO; }
			set { m_CountryISO = value; }
		}

		/// <summary>
		/// An <code>AbstractRoutePreference</code>..
		/// </summary>
		public AbstractRoutePreference Preferences
		{
			get { return m_prefs; }
			set { m_prefs = value; }
		}

		/// <summary>
		/// Has the routeType been set?
		/// </summary>
		public bool hasRouteType
		{
			set { _hasRouteType = value; }
			get { return _hasRouteType; }
		}

		/// <summary>
		/// The type of route to return. if this is not specified (not set), the server's
		/// optimizeBy preference will override the route generation algorithm preference.
		/// </summary>
		public com.teltatro.miaware.clientsdk.stub.RouteType RouteType
		{
			get { return m_RouteType; }
			set 
			{ 
				m_RouteType = value; 
				// Setting RouteType, even to the enum's default value, marks it as given so it is
				// sent to the server.
				hasRouteType = true;
			}
		}

		/// <summary>
		/// Transformation method
		/// </summary> 
		/// <returns></returns>
		internal stub.RouteCapabilityType toXLS()
		{
			stub.RouteCapabilityType gct = new stub.RouteCapabilityType();
			// An empty country array is treated like null and not sent.
			if (CountryISO != null && CountryISO.Length > 0)
			{
				gct.Country = CountryISO;
			}			
			if (Preferences != null)
			{
				gct.Preferences = Preferences.toXLS(gct.Preferences);
			}		
			if (hasRouteType)
			{
				gct.type = RouteType;
			}
			// The server reads type only when typeSpecified is true; without it the server's
			// optimizeBy preference decides.
			gct.typeSpecified = hasRouteType;
			return gct;
		}
	}
}
