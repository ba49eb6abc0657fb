/*
 * Builds the stub request for a cogo call by copying the header fields (method name, request ID,
 * version, maximum responses) from the base request. When calculations are present, it converts
 * each one to its stub form and wraps them in a CogoRequestType set as the request parameters.
 */
using CogoRequestType = com.teltatro.miaware.clientsdk.stub.CogoRequestType;
using System;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>The class defines the cogo request.</summary>
    public class CogoRequest : Request
    {
        private RequestCalculation[] m_RequestCalculation;

        /// <summary>
        /// Converts this request to its corresponding type in the stub.
        /// </summary>
        /// <returns>Stub request</returns>
        /// <see cref="RequestCalculation"/>
        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType request = new com.teltatro.miaware.clientsdk.stub.RequestType();

            request.methodName = MethodName;
            request.requestID = RequestID;
            request.version = Version;
            request.maximumResponses = MaximumResponses;

            // With a null or zero-length calculation array no parameters object is attached, and
            // the stub request carries only the header fields.
            if (this.RequestCalculation != null && this.RequestCalculation.Length > 0)
            {
                CogoRequestType req = new CogoRequestType();

                com.teltatro.miaware.clientsdk.stub.ReqCalculationType[] rt = new com.teltatro.miaware.clientsdk.stub.ReqCalculationType[RequestCalculation.Length];

                // Order is kept, so rt[i] is the stub of RequestCalculation[i]; each element is
                // converted without a null check.
                for (int i = 0; i < RequestCalculation.Length; ++i)
                    rt[i] = RequestCalculation[i].toXLS();

                req.Calculation = rt;
                request._RequestParameters = req;
            }

            return request;
        }

        /// <summary>The set of requested animations/calculations.</summary>
        public virtual RequestCalculation[] RequestCalculation
        {
            get
            {
                return m_RequestCalculation;
            }
            set
            {
                m_RequestCalculation = value;
            }
        }

    }
}
