using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers
{
	internal class CMCWSUtils
	{
		/// <summary>
		/// Every argument is checked before any network work, and an empty user or password is
		/// rejected the same way as a null one.
		/// </summary>
		internal static ServiceMessageEx ProcessRequest(Uri uri, string user, string password, Request request)
		{
			if(uri == null)
				throw new NullReferenceException("uri");
			if(user == null || user.Length == 0)
				throw new NullReferenceException("user");
			if(password == null || password.Length == 0)
				throw new NullReferenceException("password");
			if(request == null)
				throw new NullReferenceException("request");

			ServiceFactory serviceFactory = new ServiceFactory(uri.AbsoluteUri);
			ServiceMessageEx serviceReq = new ServiceMessageEx();
			serviceReq.ClientName = user;
			serviceReq.ClientPassword = password;
			// Exactly one request is sent per message; the private overload relies on this and
			// expects exactly one response back.
			serviceReq.Request = new Request[]{request};
			// now process request
			XLSType serviceResponse = serviceFactory.perform(serviceReq.toXLS());
                    
			return new ServiceMessageEx(serviceResponse);
		}

		/// <summary>
		/// Unwraps the single response and turns a server error list into an exception, so callers
		/// receive either a usable response or an exception.
		/// </summary>
		private static Response ProcessRequest(CMCWSAttributes wsAttributes, Request request)
		{
			Validator.AssertIsNotNull(wsAttributes.uri, "ws uri");
			Validator.AssertIsNotNull(request, "request");

			ServiceMessageEx serviceResponse = ProcessRequest(wsAttributes.uri, wsAttributes.user, wsAttributes.password, request);
			// Anything other than exactly one non-null response, for example none or two, is
			// reported as an invalid response naming the uri.
			if(serviceResponse != null && 
				serviceResponse.Response != null && 
				serviceResponse.Response.Length == 1 && 
				serviceResponse.Response[0] != null)
			{
				Response response = serviceResponse.Response[0];
				// A null error list is the only signal of success; an error list that is present
				// but empty still throws, with an empty message.
				if(response.ErrorList == null)
				{
					// success return the response object
					return response;
				}
				// Failure throw Exception, concatenate all the error messages
				ErrorListType errorList = response.ErrorList;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				for (int i = 0; errorList.Error!=null && i < errorList.Error.Length; i++)
				{
					ErrorType error = errorList.Error[i];
					String errorMsg = error.message;
					// Errors with no message text are skipped entirely, code included.
					if(errorMsg != null && errorMsg.Length > 0)
					{ 
						// The error code is left out for a password failure and kept for every
						// other error, so such a message reads, for example, "SOME_CODE text".
						if (error.errorCode != ErrorCodeType.SecurityFailure) 
						{ 
							sb.Append(error.errorCode).Append(' '); 
						} 
						sb.Append(errorMsg).Append("\n"); 
					}
				}
				throw new miAwareException(sb.ToString());
			}
			throw new miAwareException("cmc.error.invalid.response", (object)wsAttributes.uri);
		}

		#region Common Request Handlers
		/// <summary>
		/// This will process a CategoryWS request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The CategoryWS request</param>
		/// <returns>A CategoryResponse object</returns>
		internal static CategoryResponse processCategoryRequest(CMCWSAttributes wsAttributes, Request request)
		{
			// The cast throws InvalidCastException when the server returns a different response
			// type than the caller expects.
			return (CategoryResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a list users request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The ListUserName request</param>
		/// <returns>A ListUsersResponse object</returns>
		internal static ListUsersResponse processListUserRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (ListUsersResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a list data source table request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The ListDataSourceTable request</param>
		/// <returns>A ListDataSourceTableResponse object</returns>
		internal static ListDataSourceTableResponse processListDataSourceTableRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (ListDataSourceTableResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a domain request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The Domain request</param>
		/// <returns>A DomainResponse object</returns>
		internal static DomainResponse processDomainRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (DomainResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a DataSourceWS request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The DataSourceWS request</param>
		/// <returns>A DataSourceResponse object</returns>
		internal static DataSourceResponse processDataSourceRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (DataSourceResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a TableInfo request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The TableInfo request</param>
		/// <returns>A TableInfoResponse object</returns>
		internal static TableInfoResponse processTableInfoRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (TableInfoResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a ContentWS request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The ContentWS request</param>
		/// <returns>A ContentResponse object</returns>
		internal static ContentResponse processContentRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (ContentResponse)ProcessRequest(wsAttributes, request);
		}

		/// <summary>
		/// This will process a content query request
		/// </summary>
		/// <param name="wsAttributes">The CMCWSAttributes</param>
		/// <param name="request">The ContentQuery request</param>
		/// <returns>A ContentQueryResponse object</returns>
		internal static ContentQueryResponse processContentQueryRequest(CMCWSAttributes wsAttributes, Request request)
		{
			return (ContentQueryResponse)ProcessRequest(wsAttributes, request);
		}
		#endregion Common Request Handlers


		/// <summary>
		/// Converts from an IConnection to a CMCConnectionType.
		/// </summary>
		/// <param name="connection">The IConnection to be converted.</param>
		/// <returns>A CMCConnectionType.</returns>
		internal static CMCConnectionType ConvertToCMCConnection(IConnection connection)
		{
			// Seems to be a code smell to have to do this.
			CMCConnectionType cconType = null;
			// Only FILE connections get the file shape; every other type is cast to
			// IDataBaseConnection and throws if the object does not implement it.
			if (connection.Type == ConnectionType.FILE)
			{
				cconType = new FileConnectionType();
				((FileConnectionType)cconType).fileType =
					(FileTypeEnumType) Enum.ToObject(typeof(FileTypeEnumType), ((IFileConnection)connection).FileType);
				((FileConnectionType)cconType).URL = connection.Url;
				
			}
			else
			{
				cconType = new JDBCConnectionType();
				((JDBCConnectionType)cconType).Password = ((IDataBaseConnection)connection).DataBasePassword;
				((JDBCConnectionType)cconType).Port = ((IDataBaseConnection)connection).Port;
				((JDBCConnectionType)cconType).ServerName = ((IDataBaseConnection)connection).ServerName;
				((JDBCConnectionType)cconType).UserName = ((IDataBaseConnection)connection).DataBaseUser;
				((JDBCConnectionType)cconType).DatabaseName = ((IDataBaseConnection)connection).DatabaseName;
				((JDBCConnectionType)cconType).databaseType =
					(DatabaseEnumType) Enum.ToObject(typeof(DatabaseEnumType), ((IDataBaseConnection)connection).DataBaseType);
				((JDBCConnectionType)cconType).DriverClass = ((IDataBaseConnection)connection).DriverClass;
				((JDBCConnectionType)cconType).URL = connection.Url;
			}
			// Enum.ToObject maps by numeric value, so the client and wire enums must keep matching
			// numbers.
			cconType.connectionType =
				(ConnectionEnumType) Enum.ToObject(typeof(ConnectionEnumType), connection.Type);
			// The Specified flag is needed for the serializer to emit the value-type field at all.
			cconType.connectionTypeSpecified = true;
			cconType.id = connection.Id;
			// Driver properties are sent only when at least one exists; otherwise the set stays
			// null rather than an empty array.
			if (connection.DriverProperties != null && connection.DriverProperties.Count > 0)
			{
				cconType.DriverPropertySet = ConvertToDriverPropertyType(connection.DriverProperties);
			}

			return cconType;
		}

		/// <summary>
		/// Converts from a NameValueCollection to a DriverPropertyType
		/// </summary>
		/// <param name="properties">a Collection of Name/Value pair name values</param>
		/// <returns>an array of DriverPropertyTypes</returns>
		internal static DriverPropertyType[] ConvertToDriverPropertyType(NameValueCollection properties)
		{
			// A key with several values gives a single entry whose value is the comma-joined
			// string from NameValueCollection.Get.
			DriverPropertyType[] dptArray = new DriverPropertyType[properties.Count];
			for (int i=0; i<properties.Count; i++)
			{
				dptArray[i] = new DriverPropertyType();
				dptArray[i].Name = properties.GetKey(i);
				dptArray[i].Value = properties.Get(i);
			}
			return dptArray;
		}

		/// <summary>
		/// Updated the URI to latest protocol standard where file:/// has been replaced with file:
		/// </summary>
		internal static string GetFileUri(string uri)
		{
			return (uri.StartsWith("file:"))? uri: "file:"+uri;
		}
	}
}
