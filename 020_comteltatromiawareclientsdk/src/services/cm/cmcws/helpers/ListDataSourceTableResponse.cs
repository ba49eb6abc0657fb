/*
 * Wraps a table-listing reply and exposes its table names.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class ListDataSourceTableResponse : Response
	{
		ListDataSourceTableResponseType m_xlsResponse;

		internal ListDataSourceTableResponse(ListDataSourceTableResponseType datasource)
		{
			m_xlsResponse=datasource;
		}

		internal string[] tableNames
		{
			get
			{
				// Returns null when no reply was wrapped. Otherwise it returns the reply's own
				// array without copying it, and that array may itself be null or empty.
				if (!IsResponseValid)
					return null;

				return m_xlsResponse.tableName;
			}
		}

		bool IsResponseValid
		{
			get
			{
				if (XLSResponse==null)
				{
					return false;
				}
				return true;
			}
		}

		ListDataSourceTableResponseType XLSResponse
		{
			get
			{
				return m_xlsResponse;
			}
		}
	}
}
