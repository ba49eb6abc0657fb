using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	/// <summary>
	/// Summary description for Request.
	/// The base class for all XLS requests, request classes used by the client must derive from this class.
	/// </summary>
	public abstract class Request
	{
		private RequestHeaderTypeEx rhT;

		private string m_maximumResponses;
		private string m_sessionID;
		private string m_reqID;
		private string m_Version;
		private string m_MethodName;
		/// <summary>
		/// Every constructor creates a fresh header, so RequestHeader is non-null until a derived
		/// class replaces it.
		/// </summary>
		public Request()
		{
			this.initHeader();
		}

		/// <summary>
		/// The name, version and ID are stored as given, and null is accepted for any of them.
		/// </summary>
		public Request(String methodName, String version, String requestId)
		{
			this.initHeader();
			this.m_MethodName =  methodName;
			this.m_Version = version;
			this.m_reqID = requestId;

		}

		private void initHeader()
		{
			this.RequestHeader = new RequestHeaderTypeEx();
		}

		/// <summary>
		/// Gets or sets the Request Header for the request.
		/// </summary>
		protected RequestHeaderTypeEx RequestHeader
		{
			get 
			{
				return this.rhT;
			}
			set
			{
				this.rhT = value;
			}
		}
		/// <summary>
		/// Gets or sets the maximum number of responses to be returned by the service.
		/// This number includes number of records to be returned for all the requests of a single POST.
		/// </summary>
		public string MaximumResponses
		{
			get 
			{
				return this.m_maximumResponses;
			}
			set
			{
				this.m_maximumResponses = value;
			}
		}
		/// <summary>
		/// Gets or sets the session ID under which the server processes all the requests contained in this message.
		/// </summary>
		public string SessionID
		{
			get 
			{
				return this.m_sessionID;
			}
			set
			{
				this.m_sessionID = value;
			}
		}
		/// <summary>
		/// Gets or sets the Request Identifier.
		/// A unique identifier for a given request. 
		/// The server must return the requestID in the response.
		/// </summary>
		public string RequestID
		{
			get
			{
				return this.m_reqID;
			}
			set
			{
				this.m_reqID = value;
			}
	  	}
		/// <summary>
		/// Gets or sets Version of the Request.
		/// </summary>
		public string Version
		{
			get 
			{
				return this.m_Version;
			}
			set
			{
				this.m_Version = value;
			}
		}
		/// <summary>
		/// Gets or sets MethodName of the Request.
		/// </summary>
		public string MethodName
		{
			get 
			{
				return this.m_MethodName;
			}
			set
			{
				this.m_MethodName = value;
			}
		}
		/// <summary>
		/// Abstract method.
		/// XLS classes of all derived request classes will implement this method and call the WebService method internally.
		/// </summary>
		public abstract RequestType toXLS();


	}
}
