/*
 * Builds the stub RequestType for a directory query. The base Request supplies the method name,
 * request ID, version and maximum responses, and the properties here hold the query body. toXLS
 * copies those header values and fills a QueryRequestType from whichever of the direct query,
 * pass-through query and reference point are set. It then copies the category, nearest, sort and
 * distance-unit settings and attaches the result as the request parameters. Callers set the
 * properties first and call toXLS last, and each call builds new stub objects.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.services.directory;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.services.directory
{
    public class QueryRequest : Request {

	    /// <summary>
	    /// The default constructor passes the fixed method name "peform", version "4.0" and request
	    /// ID "R1" to the base. Use the three-argument constructor to supply other values.
	    /// </summary>
	    public QueryRequest() : base("peform", "4.0", "R1") {
	    }
        
        public QueryRequest(System.String methodName, System.String version, System.String requestId) : base(methodName, version, requestId)
	    {
	    }

	    public override RequestType toXLS() {
            RequestType request = new RequestType();

            request.methodName = MethodName;
            request.requestID = RequestID;
            request.version = Version;
            request.maximumResponses = MaximumResponses;
            

            QueryRequestType queryRequest = new QueryRequestType();

            // The optional parts are converted only when they are set. An unset direct query,
            // pass-through query or reference point leaves the matching stub member null.
            if (m_directQuery != null) 
                queryRequest.DirectQuery = m_directQuery.toXLS();

            if (m_passThroughQuery != null) {
                // The pass-through query is a raw string, so it is wrapped in a new
                // PassThroughQueryType rather than converted.
                queryRequest.PassThroughQuery = new PassThroughQueryType();
                queryRequest.PassThroughQuery.query = m_passThroughQuery;
            }

            if (m_userRefPt != null) 
                queryRequest.UserRefPt = m_userRefPt.toXLS();

			queryRequest.categoryName = m_categoryName;
			queryRequest.nearestCriterion = m_nearestCriterion;
			queryRequest.sortCriteria = m_sortCriteria;
			queryRequest.sortDirection = m_sortDirection;
            // The distance unit has no null check here, unlike the parts above. It starts as
            // DistanceUnit.M, and distanceUnit must be non-null when toXLS runs.
            queryRequest.distanceUnit = m_distanceUnit.toXLS();

            request._RequestParameters = queryRequest;

            return request;
        }
		
		public virtual DirectQuery DirectQuery{
			get{
				return m_directQuery;
			}

			set{
				m_directQuery = value;
			}
		}
		
		
		public virtual System.String PassThroughQuery{
			get{
				return m_passThroughQuery;
			}

			set{
				m_passThroughQuery = value;
			}
		}
		
		
		public virtual com.teltatro.miaware.clientsdk.common.geometry.Point UserRefPt{
			get{
				return m_userRefPt;
			}

			set{
				m_userRefPt = value;
			}
		}
		
		
		public virtual System.String categoryName{
			get{
				return m_categoryName;
			}

			set{
				m_categoryName = value;
			}
		}
		
		
		public virtual com.teltatro.miaware.clientsdk.stub.NearestCriterionTypeEx nearestCriterion{
			get{
				return m_nearestCriterion;
			}

			set{
				m_nearestCriterion = value;
			}
		}
		
		
		public virtual System.String sortCriteria{
			get{
				return m_sortCriteria;
			}

			set{
				m_sortCriteria = value;
			}
		}
		
		
		public virtual com.teltatro.miaware.clientsdk.stub.SortDirectionType sortDirection{
			get{
				return m_sortDirection;
			}

			set{
				m_sortDirection = value;
			}
		}
		
		
		public virtual com.teltatro.miaware.clientsdk.uom.DistanceUnit distanceUnit{
			get{
				return m_distanceUnit;
			}

			set{
				m_distanceUnit = value;
			}
		}

		private DirectQuery m_directQuery = null;
		private System.String m_passThroughQuery = null;
		private com.teltatro.miaware.clientsdk.common.geometry.Point m_userRefPt = null;
		private System.String m_categoryName = null;
		/// <summary>
		/// nearestCriterion and sortDirection have no initializer, so toXLS sends their default
		/// value unless they were set.
		/// </summary>
		private com.teltatro.miaware.clientsdk.stub.NearestCriterionTypeEx m_nearestCriterion;
		private System.String m_sortCriteria = null;
		private com.teltatro.miaware.clientsdk.stub.SortDirectionType m_sortDirection;
		private com.teltatro.miaware.clientsdk.uom.DistanceUnit m_distanceUnit = com.teltatro.miaware.clientsdk.uom.DistanceUnit.M;

	}
}
