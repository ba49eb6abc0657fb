using CogoResponseType = com.teltatro.miaware.clientsdk.stub.CogoResponseType;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>The class represents the cogo response</summary>
    public class CogoResponse : Response
    {
        /// <summary>
        /// Stays null when the reply has no calculations.
        /// </summary>
        private ResponseCalculation[] m_ResponseCalculation;

        /// <summary>
        /// Constructors a response from the stub. Used internally by the SDK
        /// to construct a user friendly response.
        /// </summary>
        /// <param name="cr">The stub cogo response</param>
        public CogoResponse(CogoResponseType cr)
        {
            // A null or zero-length stub list leaves ResponseCalculation null rather than empty.
            if (cr.ResCalculation != null && cr.ResCalculation.Length > 0)
            {
                ResponseCalculation = new ResponseCalculation[cr.ResCalculation.Length];

                // Each stub entry gets its own wrapper in the same order as the reply.
                for (int i = 0; i < ResponseCalculation.Length; ++i)
                    ResponseCalculation[i] = new ResponseCalculation(cr.ResCalculation[i]);
            }
        }
        /// <summary>The set of response calculations returned by the Cogo request.</summary>
        /// <see cref="ResponseCalculation"/>
        public virtual ResponseCalculation[] ResponseCalculation
        {
            get
            {
                return m_ResponseCalculation;
            }
            set
            {
                m_ResponseCalculation = value;
            }
        }
    }
}
