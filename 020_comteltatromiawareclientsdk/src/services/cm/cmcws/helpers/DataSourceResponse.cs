namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	using com.teltatro.miaware.clientsdk.common;
	
	/// <summary>
	/// This represents a response to a data source request. This wraps an XLS Response object into
	/// a CM Response object
	/// </summary>
	internal class DataSourceResponse : Response
	{
		private com.teltatro.miaware.clientsdk.stub.DataSourceResponseType m_xlsResponse;

		internal DataSourceResponse(com.teltatro.miaware.clientsdk.stub.DataSourceResponseType dsrt)
		{
			m_xlsResponse = dsrt;
		}

		#region HelperProperties

		private com.teltatro.miaware.clientsdk.stub.DataSourceResponseType XLSResponse
		{
			get
			{
				return m_xlsResponse;
			}
		}

		/// <summary>
		/// Only the wrapper is checked; each getter then returns null when its own part was not
		/// filled in.
		/// </summary>
		private bool IsValidResponse
		{
			get
			{
				return (XLSResponse != null);
			}
		}

		#endregion

		#region Response methods
		/// <summary>
		/// This object is used to return a CMS DataSource
		/// </summary>
		internal com.teltatro.miaware.clientsdk.stub.DataSourceType GetDataSource
		{
			get
			{
				// Exactly one of the three parts is expected to be filled, matching the kind of
				// request that was sent.
				return (IsValidResponse && (XLSResponse.GetDataSourceResponse != null)) ? XLSResponse.GetDataSourceResponse : null;
			}
		}

		/// <summary>
		/// This object is used to return a list of CMS DataSource names.
		/// </summary>
		internal com.teltatro.miaware.clientsdk.stub.NameListType ListDataSource
		{
			get
			{
				return (IsValidResponse && (XLSResponse.ListDataSourceResponse != null)) ? XLSResponse.ListDataSourceResponse : null;
			}
		}

		/// <summary>
		/// This object is used to return an Access status.
		/// </summary>
		internal com.teltatro.miaware.clientsdk.stub.AccessResponseType DataSourceAccess
		{
			get
			{
				return (IsValidResponse && (XLSResponse.DataSourceAccessResponse != null)) ? XLSResponse.DataSourceAccessResponse : null;
			}
		}
		#endregion

	}
}
