/*
 * Builds a capabilities request that asks the server to list both the available coordinate systems
 * and the available enterprises.
 */
namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.stub;


	/// <summary>
	/// A CMC WS GetCapabilitiesRequest 
	/// </summary>
	internal class CMCWSGetCapabilitiesRequest : CMCWSREquest
	{
		#region Request Overrides

		/// <summary>
		/// Gets the AbstractRequestParametersType
		/// </summary>
		internal override AbstractRequestParametersType RequestParameters
		{
			get
			{
				CMSGetCapabilitiesRequestType cmsReq = new CMSGetCapabilitiesRequestType();
				cmsReq.listAvailableCoordSys = true;
				// Each value is paired with its Specified flag, because the XML serializer writes
				// the value only when that flag is true.
				cmsReq.listAvailableCoordSysSpecified = true;
				cmsReq.listAvailableEnterprise = true;
				cmsReq.listAvailableEnterpriseSpecified = true;

				return cmsReq;
			}
		}
		#endregion	
		
	}
}
