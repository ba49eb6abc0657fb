/*
 * Supplies a new HttpWebRequest plus an optional body stream, its encoding and an authentication
 * handler.
 */
using System.IO;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.calvidor
{
	public interface IHttpRequestFactory
	{
		Stream PostStream { get; }
		Encoding StreamEncoding { get; }
		IAuthenticationHandler AuthenticationHandler { get; }
		HttpWebRequest CreateHttpWebRequest();
	}
}
