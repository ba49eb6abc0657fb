using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
	/// <summary>
	/// Summary description for Response.
	/// The base class for all XLS responses, response classes used by the client must derive from this class.
	/// </summary>
	public class Response
	{
		private string m_sessionID;
		private string m_reqID;
		private string m_Version;
		private bool m_ResponseHasErrors;
		private ErrorListType m_ErrorListType = null;

		public Response()
		{ }

		/// <summary>
		/// Create a response using the ResponseType XLS class.
		/// </summary>
		/// <param name="response">XLS ResponseType</param>
		public Response(ResponseType response)
		{
			// response must not be null. SessionID is not read from the message and stays null
			// until it is set.
			this.m_reqID = response.requestID;
			this.m_Version = response.version;

			// Any ErrorList present marks the response as having errors, even a list with no
			// entries. When the list is absent, ErrorList stays null.
			if (response.ErrorList != null)
			{
				this.m_ResponseHasErrors = true;
				this.m_ErrorListType = response.ErrorList;
			}
			else
			{
				this.m_ResponseHasErrors = false;
			}
		}

		/// <summary>
		/// Gets or sets the Session ID for the response.
		/// </summary>
		public string SessionID
		{
			get
			{
				return m_sessionID;
			}
			set
			{
				m_sessionID = value;
			}
		}
		/// <summary>
		/// Gets RequestID of the response.
		/// </summary>
		public string RequestID
		{
			get
			{
				return m_reqID;
			}
			set
			{	
				m_reqID = value;
			}
		}
		/// <summary>
		/// Gets Version of the response.
		/// </summary>
		public string Version
		{
			get
			{
				return m_Version;
			}
			set
			{
				m_Version = value;
			}
		}
		/// <summary>
		/// If this value is true, specifies that one or more errors were encountered by the service while processing this response.
		/// If TRUE, Error List contains the errors that were encountered.
		/// If FALSE, Error List will not contain any errors.
		/// </summary>
		public bool ResponseHasErrors
		{
			get
			{
				return m_ResponseHasErrors;
			}
			set 
			{
                m_ResponseHasErrors = value;
			}
        }

        /// <summary>
        /// Gets the Error List
        /// </summary>
        public com.teltatro.miaware.clientsdk.stub.ErrorListType ErrorList
        {
            get { return this.m_ErrorListType; }
            set { this.m_ErrorListType = value; }
        }
    }
}
