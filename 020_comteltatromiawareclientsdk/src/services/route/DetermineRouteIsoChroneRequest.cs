using System;

using com.teltatro.miaware.clientsdk.common;
using System.Collections;

namespace com.teltatro.miaware.clientsdk.services.route
{

    /// Service that determines the areas reachable from a start point within given travel times.
    public class DetermineRouteIsoChroneRequest : DetermineRouteIsoRequest
    {

        /// Empty DetermineRouteIsoChroneRequest constructor.
        public DetermineRouteIsoChroneRequest()
        {
        }

        /// Constructor for a route request not using the connectors.
        /// <example>
        /// DetermineRouteIsoChroneRequest drReq = new DetermineRouteIsoChroneRequest(<c>String</c> methodName, <c>String</c> version, <c>String</c> requestId);
        /// </example>
        /// <param name="methodName">Name of the request.</param>
        /// <param name="version">Version of the request.</param>
        /// <param name="requestId">Request number.</param>
        public DetermineRouteIsoChroneRequest(String methodName, String version, String requestId) : base(methodName, version, requestId)
        {
        }

        /// Add a set of iso definitions for one start point. A TimeUnit will be applied to the whole Iso Definitions. 
        /// Only one of StartPoint and ParentIsoID can be specified.
        /// Costs included within the same groups defines different Iso definitions.

        /// <param name="startPoint">The point :(x coordinates, y coordinates) from 
        /// which the routing start.</param>
        /// <param name="cost">The cost needs to be analyzed.</param>
        /// <param name="du">The travel time unit.</param>
        public void addIsoDefinition(com.teltatro.miaware.clientsdk.common.WayPoint startPoint, IsoCost cost, com.teltatro.miaware.clientsdk.uom.TimeUnit du)
        {
            // A single cost is wrapped in a one-element array. A null cost is rejected here,
            // before the array overload can see it.
            if (cost != null)
            {
                this.addIsoDefinition(startPoint, new IsoCost[] { cost }, du);
            }
            else
            {
                throw new Exception("Invalid IsoCost!");
            }
        }


        /// Add a set of iso definitions for one start point, a TimeUnit will be applied to the whole Iso Definitions. Only one
        /// of StartPoint and ParentIsoID can be specified.
        /// <param name="startPoint">The point :(x coordinates, y coordinates) from 
        /// which the routing start.</param>
        /// <param name="costs">A list costs needs to be analyzed.</param>
        /// <param name="tu">The travel time unit.</param>
        public void addIsoDefinition(com.teltatro.miaware.clientsdk.common.WayPoint startPoint, IsoCost[] costs, com.teltatro.miaware.clientsdk.uom.TimeUnit tu)
        {
            // Validates in order: start point, time unit, then a non-empty cost array. The first
            // failure throws, and nothing is added to the definitions.
            if (startPoint != null)
            {
                if (tu != null)
                {
                    if (costs != null && costs.Length > 0)
                    {
                        // One CostType per IsoCost, in the same order. For example, costs of 10
                        // and 20 with tags A and B give two CostTypes with those values and tags.
                        com.teltatro.miaware.clientsdk.stub.CostType[] xlsCostType = new com.teltatro.miaware.clientsdk.stub.CostType[costs.Length];
                        for(int i=0; i<costs.Length; i++)
                        {
                            xlsCostType[i] = new com.teltatro.miaware.clientsdk.stub.CostType();
                            xlsCostType[i].Value = costs[i].Cost;
                            xlsCostType[i].tag = costs[i].Tag;
                        }
                        com.teltatro.miaware.clientsdk.stub.IsoChronesDefinitionType request = new com.teltatro.miaware.clientsdk.stub.IsoChronesDefinitionType();
                        request.StartPoint = startPoint.toXLS();
                        request.unit = tu.toXLS();
                        request.Cost = xlsCostType;
                        // Each call appends a separate definition, so start points may repeat and
                        // costs are never merged. The definition is converted when it is added, so
                        // later changes to the WayPoint or costs are not seen.
                        m_isoDefs.Add(request);
                    }
                    else
                    {
                        throw new Exception("Invalid IsoCost!");
                    }
                }
                else
                {
                    throw new Exception("Invalid TimeUnit!");
                }
            }
            else
            {
                throw new Exception("Invalid WayPoint!");
            }
        }

        /// Converts the DetermineRouteIsoChroneRequest object to its XLS request type.
        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType req = new com.teltatro.miaware.clientsdk.stub.RequestType();
            req.methodName = this.MethodName;
            req.requestID = this.RequestID;
            req.version = this.Version;
            req.maximumResponses = this.MaximumResponses;

            // The cast is safe because toXLSRequest returns the same object it was given.
            com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoChronesRequestType drIso = (com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoChronesRequestType)this.toXLSRequest(new com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoChronesRequestType());

            this.initXLSRequest(drIso);

            req._RequestParameters = drIso;

            return req;
        }


        private void initXLSRequest(com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoChronesRequestType request)
        {
            // With no definitions, IsoDefinition stays null and the request is still sent.
            if (m_isoDefs.Count > 0)
            {
                request.IsoDefinition = new com.teltatro.miaware.clientsdk.stub.IsoChronesDefinitionType[m_isoDefs.Count];
                for (int i = 0; i < m_isoDefs.Count; i++)
                {
                    request.IsoDefinition[i] = (com.teltatro.miaware.clientsdk.stub.IsoChronesDefinitionType)m_isoDefs[i];
                }
            }
        }


        /// <summary>
        /// Holds only IsoChronesDefinitionType items, which is what the cast in initXLSRequest
        /// relies on.
        /// </summary>
        private System.Collections.ArrayList m_isoDefs = new System.Collections.ArrayList();


    }
}
