/*
 * Turns the stub capabilities reply into GeocodeCapability arrays for geocoding and reverse
 * geocoding, plus the list of supported preferences. The public constructor hands the stub to
 * fromXLS, which fills each property only when the matching stub array is non-empty. Absent or
 * empty lists therefore read back as null.
 */
using System.Xml.Serialization;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.locationutility{
 	public class GetCapabilityResponse:Response{
		
		private GeocodeCapability[] m_GeocodeCapabilityType;

		private GeocodeCapability[] m_rGeocodeCapabilityType;

		private com.teltatro.miaware.clientsdk.stub.GeocodePreferenceType[] m_GeocodePreferenceType;

		public GeocodeCapability[] GeocodeCapability{
			get{
				return this.m_GeocodeCapabilityType;
			}
			set{
				this.m_GeocodeCapabilityType = value;
			}
		}

		public GeocodeCapability[] ReverseGeocodeCapability{
			get{
				return this.m_rGeocodeCapabilityType;
			}
			set{
				this.m_rGeocodeCapabilityType = value;
			}
		}

		public com.teltatro.miaware.clientsdk.stub.GeocodePreferenceType[] GeocodePreferenceType{
			get{
				return this.m_GeocodePreferenceType;
			}
			set{
				this.m_GeocodePreferenceType = value;
			}
		}

		public GetCapabilityResponse(GetLocUtilCapabilitiesResponseType gcrT)
		{
			fromXLS(gcrT);
		}


		private void	fromXLS(GetLocUtilCapabilitiesResponseType gcrT)
		{
			// gcrT must be non-null, because its members are read without a check. Each stub
			// capability is wrapped in order, one GeocodeCapability per entry.
			if(gcrT.Geocode!=null && gcrT.Geocode.Length>0)
			{
				this.GeocodeCapability = new GeocodeCapability[gcrT.Geocode.Length];
				for(int i=0;i<this.GeocodeCapability.Length;i++)
				{
					this.GeocodeCapability[i] =
						new GeocodeCapability(gcrT.Geocode[i]);
				}
			}
			if(gcrT.ReverseGeocode!=null && gcrT.ReverseGeocode.Length>0)
			{
				ReverseGeocodeCapability = new GeocodeCapability[gcrT.ReverseGeocode.Length];
				for(int i=0;i<ReverseGeocodeCapability.Length;i++)
				{
					ReverseGeocodeCapability[i] =
						new GeocodeCapability(gcrT.ReverseGeocode[i]);
				}
			}
			// The preference array is kept as the same stub array reference, not converted into
			// GeocodePreference objects.
			if(gcrT.GeocodePreference!=null && gcrT.GeocodePreference.Length>0)
				GeocodePreferenceType = gcrT.GeocodePreference;
		}
	}
}
