/*
 * Builds a location utility capabilities request and converts it into the stub RequestType. The
 * request carries optional lists of geocode and reverse geocode capabilities inside a
 * GetLocUtilCapabilitiesRequestType.
 */
using System;
using System.Xml.Serialization;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.locationutility{

	public class GetCapabilityRequest: Request{

		private GeocodeCapability[] m_GeocodeCapabilityType;
		private GeocodeCapability[] m_ReverseGeocodeCapabilityType;

		
		/// <summary>
		/// Sets the header to method "perform", version "4.0" and request ID "Request1".
		/// </summary>
		public GetCapabilityRequest() : base("perform","4.0","Request1")
		{
		}

		public GeocodeCapability[] GeocodeCapability
		{
			get
			{
				return m_GeocodeCapabilityType;
			}
			set
			{
				m_GeocodeCapabilityType = value;
			}
		}

		public GeocodeCapability[] ReverseGeocodeCapability
		{
			get
			{
				return m_ReverseGeocodeCapabilityType;
			}
			set
			{
				m_ReverseGeocodeCapabilityType = value;
			}
		}


		public override RequestType toXLS()
		{

			RequestType reqRT = new RequestType();
			// Header fields are copied only when non-null. MaximumResponses is not set on this
			// request type, unlike in GeocodeRequest.
			if(MethodName!=null)
				reqRT.methodName=MethodName;
			if(RequestID!=null)
				reqRT.requestID=RequestID;
			if(Version!=null)
				reqRT.version=Version;

			com.teltatro.miaware.clientsdk.stub.GetLocUtilCapabilitiesRequestType flcat =
				new GetLocUtilCapabilitiesRequestType();

			// A null or empty capability list leaves the matching stub member unset. Within the
			// geocode list, a null entry leaves its stub slot null.
			if(this.GeocodeCapability!=null && this.GeocodeCapability.Length>0)
			{
				com.teltatro.miaware.clientsdk.stub.GeocodeCapabilityType[] gcgt =
					new com.teltatro.miaware.clientsdk.stub.GeocodeCapabilityType[this.GeocodeCapability.Length];
				if(gcgt != null && gcgt.Length>0)
				{
					for(int i=0;i<this.GeocodeCapability.Length;i++)
					{
						if(this.GeocodeCapability[i] != null)
							gcgt[i] = this.GeocodeCapability[i].toXLS();
					}
				}
				flcat.Geocode = gcgt;
			}

			if(ReverseGeocodeCapability!=null && ReverseGeocodeCapability.Length>0)
			{
				com.teltatro.miaware.clientsdk.stub.GeocodeCapabilityType[] gcgt =
					new com.teltatro.miaware.clientsdk.stub.GeocodeCapabilityType[ReverseGeocodeCapability.Length];
				for(int i=0;i<ReverseGeocodeCapability.Length;i++)
				{
					gcgt[i] = ReverseGeocodeCapability[i].toXLS();
				}
				flcat.ReverseGeocode = gcgt;
			}
            reqRT._RequestParameters = flcat;

			return reqRT;
		}
	}
}
