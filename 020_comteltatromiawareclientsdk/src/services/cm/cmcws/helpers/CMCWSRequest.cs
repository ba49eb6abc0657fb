/*
 * Base for catalog web-service requests: toXLS copies the inherited header fields into a new
 * RequestType and takes the body from RequestParameters, which each subclass supplies, so the body
 * is built anew whenever toXLS runs.
 */
using System;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;


namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	
	internal abstract class CMCWSREquest:Request
	{
		internal abstract AbstractRequestParametersType RequestParameters { get; }
		

		public override RequestType toXLS()
		{
			RequestType requestType = new RequestType();
			
			requestType.methodName=MethodName;
			requestType.requestID=RequestID;
			requestType.version=Version;
			requestType.maximumResponses=MaximumResponses;
			requestType._RequestParameters = RequestParameters;
			return requestType;
		}
	}
}
