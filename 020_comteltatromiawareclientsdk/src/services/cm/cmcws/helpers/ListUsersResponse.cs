/*
 * Wraps a user-listing reply; Users returns the reply's user array, or null when no reply object
 * was supplied.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class ListUsersResponse : Response
	{
		ListUserResponseType m_xlsResponse;

		internal ListUsersResponse(ListUserResponseType lurt)
		{
			m_xlsResponse=lurt;
		}

		internal UserType[] Users
		{
			get
			{
				if (!IsResponseValid)
					return null;

				// Returns the array held by the reply without copying it, and that array may be
				// null.
				return XLSResponse.User;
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

		ListUserResponseType XLSResponse
		{
			get
			{
				return m_xlsResponse;
			}
		}
	}
}
