/*
 * Extracts the HTTP GET and POST resource URLs from a stub DCPTypeType. Only the first Get and the
 * first Post entries are used. The URLs are exposed read-only, while ResultFormat and XMLSCHEMA
 * are plain settable properties that the constructor does not fill.
 */
namespace com.teltatro.miaware.clientsdk.services.webfeature
{
	/// <summary>
	/// Describes the DCPType of a server
	/// </summary>
	public class DCPType
	{
		/// <summary>
		/// Remains null when dcpType, its HTTP element or the Get array is missing or empty.
		/// </summary>
		private string m_httpGetURL = null;
		private string m_httpPostURL = null;
		private string m_ResultFormat;
		private string m_XMLSCHEMA;

		public virtual string HttpGetResourceURL
		{
			get
			{
				return m_httpGetURL;
			}
		}

		public virtual string HttpPostResourceURL
		{
			get
			{
				return m_httpPostURL;
			}
		}
  
		// This is used internally to construct itself from a stub object
		internal DCPType(com.teltatro.miaware.clientsdk.stub.DCPTypeType dcpType)
		{
			if (dcpType != null && dcpType.HTTP != null)
			{
				com.teltatro.miaware.clientsdk.stub.HTTPType http = dcpType.HTTP;
				if (http != null)
				{
					com.teltatro.miaware.clientsdk.stub.GetType[] httpGet = http.Get;
					// With two Get entries, only the onlineResource at index 0 is kept.
					if (httpGet != null && httpGet.Length > 0)
					{
						// get first element
						m_httpGetURL = httpGet[0].onlineResource;
					}

					com.teltatro.miaware.clientsdk.stub.PostType[] httpPost = http.Post;
					// Handled independently of Get, so a server may expose only one of the two
					// URLs.
					if (httpPost != null && httpPost.Length > 0)
					{
						// get first element
						m_httpPostURL = httpPost[0].onlineResource;
					}
				}
			}
		}

		public string ResultFormat
		{
			set
			{
				this.m_ResultFormat = value;
			}
			get
			{
				return m_ResultFormat;
			}
		}

		public string XMLSCHEMA
		{
			set
			{
				this.m_XMLSCHEMA = value;
			}
			get
			{
				return m_XMLSCHEMA;
			}
		}
	}
}
