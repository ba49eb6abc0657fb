using System;

using com.teltatro.miaware.clientsdk.common;
using System.Collections;

namespace com.teltatro.miaware.clientsdk.services.route
{
    /// The service returns ISO distance as circles or polygon around a start point according to define criterias, for example:
    /// the service determines the circles around a reference point which have a distance of 1, 2, 5 and 10 Mile.
    public class DetermineRouteIsoDistancesRequest : DetermineRouteIsoRequest
    {

        /// Empty DetermineRouteIsoDistancesRequest constructor.
        public DetermineRouteIsoDistancesRequest()
        {
        }

        /// Constructor for a Iso Distances request.
        /// <example>
        /// DetermineRouteIsoDistancesRequest drReq = new DetermineRouteIsoDistancesRequest(<c>String</c> methodName, <c>String</c> version, <c>String</c> requestId);
        /// </example>
        /// <param name="methodName">Name of the request.</param>
        /// <param name="version">Version of the request.</param>
        /// <param name="requestId">Request number.</param>
        public DetermineRouteIsoDistancesRequest(String methodName, String version, String requestId)
            : base(methodName, version, requestId)
        {
        }

        /// Add a set of iso definitions for one start point. A DistanceUnit will be applied to the whole Iso Definitions. 
        /// Only one of StartPoint and ParentIsoID can be specified.
        /// Costs included within the same groups defines different Iso definitions.

        /// <param name="startPoint">The point :(x coordinates, y coordinates) from 
        /// which the routing start.</param>
        /// <param name="cost">The cost needs to be analyzed.</param>
        /// <param name="du">The travel cost unit, can be either kilometers or miles. 
        /// <code>DistanceUnit.KM</code> or <code>DistanceUnit.MI</code></param>
        public void addIsoDefinition(com.teltatro.miaware.clientsdk.common.WayPoint startPoint, IsoCost cost, com.teltatro.miaware.clientsdk.uom.DistanceUnit du)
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


        /// Add a set of iso definitions for one start point, a DistanceUnit will be applied to the whole Iso Definitions. Only one
        /// of StartPoint and ParentIsoID can be specified.
        /// <param name="startPoint">The point :(x coordinates, y coordinates) from 
        /// which the routing start.</param>
        /// <param name="costs">A list costs needs to be analyzed.</param>
        /// <param name="du">The travel cost unit, can be either kilometers or miles. 
        /// <code>DistanceUnit.KM</code> or <code>DistanceUnit.MI</code></param>
        public void addIsoDefinition(com.teltatro.miaware.clientsdk.common.WayPoint startPoint, IsoCost[] costs, com.teltatro.miaware.clientsdk.uom.DistanceUnit du)
        {
            // Validates in order: start point, distance unit, then a non-empty cost array. The
            // first failure throws, and nothing is added. The unit itself is not checked to be KM
            // or MI here.
            if (startPoint != null)
            {
                if (du != null)
                {
                    if (costs != null && costs.Length > 0)
                    {
                        // One CostType per IsoCost, in the same order. For example, costs 1, 2, 5
                        // and 10 give four rings around the same start point, all in the same
                        // unit.
                        com.teltatro.miaware.clientsdk.stub.CostType[] xlsCostType = new com.teltatro.miaware.clientsdk.stub.CostType[costs.Length];
                        for (int i = 0; i < costs.Length; i++)
                        {
                            xlsCostType[i] = new com.teltatro.miaware.clientsdk.stub.CostType();
                            xlsCostType[i].Value = costs[i].Cost;
                            xlsCostType[i].tag = costs[i].Tag;
                        }
                        com.teltatro.miaware.clientsdk.stub.IsoDistancesDefinitionType request = new com.teltatro.miaware.clientsdk.stub.IsoDistancesDefinitionType();
                        request.StartPoint = startPoint.toXLS();
                        request.unit = du.toXLS();
                        request.Cost = xlsCostType;
                        // Each call appends its own definition, already converted, so later
                        // changes to the inputs are not seen.
                        m_isoDefs.Add(request);
                    }
                    else
                    {
                        throw new Exception("Invalid IsoCost!");
                    }
                }
                else
                {
                    throw new Exception("Invalid DistanceUnit!");
                }
            }
            else
            {
                throw new Exception("Invalid WayPoint!");
            }
        }

        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType req = new com.teltatro.miaware.clientsdk.stub.RequestType();
            req.methodName = this.MethodName;
            req.requestID = this.RequestID;
            req.version = this.Version;
            req.maximumResponses = this.MaximumResponses;

            // The cast is safe because toXLSRequest returns the same object it was given.
            com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoDistancesRequestType drIso = (com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoDistancesRequestType)this.toXLSRequest(new com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoDistancesRequestType());

            this.initXLSRequest(drIso);

            req._RequestParameters = drIso;

            return req;
        }


        private void initXLSRequest(com.teltatro.miaware.clientsdk.stub.DetermineRouteIsoDistancesRequestType request)
        {
            // With no definitions, IsoDefinition stays null.
            if (m_isoDefs.Count > 0)
            {
                request.IsoDefinition = new com.teltatro.miaware.clientsdk.stub.IsoDistancesDefinitionType[m_isoDefs.Count];
                for (int i = 0; i < m_isoDefs.Count; i++)
                {
                    request.IsoDefinition[i] = (com.teltatro.miaware.clientsdk.stub.IsoDistancesDefinitionType)m_isoDefs[i];
                }
            }
        }


        /// <summary>
        /// Holds only IsoDistancesDefinitionType items, which is what the cast in initXLSRequest
        /// relies on.
        /// </summary>
        private System.Collections.ArrayList m_isoDefs = new System.Collections.ArrayList();
    }
}
