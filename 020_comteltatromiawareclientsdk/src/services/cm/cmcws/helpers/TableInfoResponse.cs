namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;
	/// <summary>
	/// This represents a response to a table info request. This wraps an XLS Response object into
	/// a CM Response object
	/// </summary>
	internal class TableInfoResponse : Response
	{		
		private GetTableInfoResponseType m_xlsResponse;
                
		internal TableInfoResponse(GetTableInfoResponseType trt)
		{
			m_xlsResponse = trt;
		}

		#region HelperProperties
		
		/// <summary>
		/// A null wrapped response makes every getter return null rather than throw.
		/// </summary>
		private bool IsValidResponse
		{
			get
			{
				return (m_xlsResponse != null);
			}
		}

		#endregion			


		#region Response methods
		/// <summary>
		/// This object is used to return the name 
		/// </summary>
		internal string Name
		{
			get
			{
				return IsValidResponse ? m_xlsResponse.tableName : null;
			}
		}

		/// <summary>
		/// This object is used to return the coordsys
		/// </summary>
		internal string CoordSys
		{
			get
			{
				return IsValidResponse ? m_xlsResponse.coordsys : null;
			}
		}
		
		/// <summary>
		/// This object is used to return an array of column definitions
		/// </summary>
		internal CMSAttributeType[] Attributes
		{
			get
			{
				// The column definitions are returned without copying, so changes to the array
				// affect the wrapped response.
				return IsValidResponse ? m_xlsResponse.attributes : null;
			}
		}
		#endregion
	}
}
