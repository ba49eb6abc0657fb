using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.uom;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.positionrefine
{
	/// <summary>
	/// Class that describes a Position Refine Request used to find nearest point of 
	/// interest for a given location
	/// </summary>
	public class PositionRefineRequest : com.teltatro.miaware.clientsdk.common.Request
	{
		private com.teltatro.miaware.clientsdk.common.Position m_Position;
		private string m_Layer;

		/// <summary>
		/// Empty object required for serialization
		/// </summary>
		public PositionRefineRequest()
		{}

		/// <summary>
		/// Converts the PositionRefine Request to XLS
		/// </summary>
		/// <returns>A request in RequestType</returns>
		public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
		{
			// create XLS request type 
			com.teltatro.miaware.clientsdk.stub.RequestType request = new com.teltatro.miaware.clientsdk.stub.RequestType();	
			
			// set the request parameter
			request.methodName = MethodName;
			// The common request fields are copied first so the envelope is complete even when no
			// position or layer is set.
			request.requestID = RequestID;
			request.version = Version;
			request.maximumResponses = MaximumResponses; 
			
			// set the positionrefinerequest parameter
			PositionRefineRequestType refineRequestParam = new PositionRefineRequestType();			

			// A null position or layer is left out of the request parameters entirely, so the
			// server sees the element as absent.
			if (Position != null)
				refineRequestParam._Position = (AbstractPositionType)Position.toXLS();

			if (Layer != null)
				refineRequestParam.layer = Layer;
			
			// The refine parameters are attached last, after every optional field has been filled
			// in.
			request._RequestParameters = refineRequestParam;

			return request;
		
		}

		/// <summary>
		/// The location position the client wants the Server to refine the position, replacing any locataion profiles
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.common.Position Position
		{
			get
			{
				return m_Position;
			}
			set
			{
				m_Position = value;
			}
		}

		/// <summary>
		/// The layer containing the requested point of interest data
		/// </summary>
		public virtual string Layer
		{
			get
			{
				return m_Layer;
			}
			set
			{
				m_Layer = value;
			}
		}

	}
}
