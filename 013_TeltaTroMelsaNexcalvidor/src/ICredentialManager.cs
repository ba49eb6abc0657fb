/*
 * Declares the contract for sending HTTP requests with shared credentials, proxy and user agent.
 * It covers an authenticate step and MakeRequest overloads that return the raw response for a URI,
 * a file or byte body, a request factory or a given handler. Get and Post helpers write the
 * response to a file.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace TeltaTro.MelsaNex.calvidor
{
	public interface ICredentialManager
	{
		CredentialCache Credentials { get; }

		IWebProxy Proxy { get; set; }

		string UserAgent { get; }

		/// <summary>
		/// The optional arguments default to true for handleCredentialExceptions and to no handler;
		/// these interface defaults apply only when the call is made through an ICredentialManager
		/// reference.
		/// </summary>
		void Authenticate(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, bool handleCredentialExceptions = true,
		                  IAuthenticationHandler authenticationHandler = null);

		HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, bool handleCredentialExceptions = true);

		HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string postFilename,
		                            string contentType = null, bool handleCredentialExceptions = true);

		HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, byte[] postData,
		                            string contentType = null, bool handleCredentialExceptions = true);

		/// <summary>
		/// The factory supplies the request, the optional body stream and the handler, so this
		/// overload takes no URI or timeouts.
		/// </summary>
		HttpWebResponse MakeRequest(IntPtr parentWindow, IHttpRequestFactory webRequestFactory, bool handleCredentialExceptions = true);

		HttpWebResponse MakeRequest(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout,
		                            IAuthenticationHandler authenticationHandler, bool handleCredentialExceptions = true);

		void Get(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string responseFilename);

		void Get(IntPtr parentWindow, Uri uri, IAuthenticationHandler authenticationHandler, int requestTimeout, int readTimeout, string responseFilename);

		void Post(IntPtr parentWindow, Uri uri, int requestTimeout, int readTimeout, string postFilename, string responseFilename);

		void Post(IntPtr parentWindow, Uri uri, IAuthenticationHandler authenticationHandler, int requestTimeout, int readTimeout, string postFilename, string responseFilename);
	}
}
