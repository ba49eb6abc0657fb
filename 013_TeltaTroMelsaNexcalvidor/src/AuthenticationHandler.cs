/*
 * Declares the result codes and the contract a credential source implements: prompting for,
 * caching and clearing credentials, and applying them to an HttpWebRequest.
 */
using System;
using System.Net;

namespace TeltaTro.MelsaNex.calvidor
{
	public enum AuthenticationReturnCode
	{
		NoError,
		Cancelled,
		OtherError
	}

	public interface IAuthenticationHandler
	{
		AuthenticationReturnCode GetCredentials(IntPtr parentWindow, ref NetworkCredential credentials);

		NetworkCredential GetCachedCredentialsForHandler();

		void SetCachedCredentialsForHandler(NetworkCredential credentials);

		void ClearCachedCredentialsForHandler();

		string AuthType { get; }

		void SetAuthentication(HttpWebRequest request);
	}
}
