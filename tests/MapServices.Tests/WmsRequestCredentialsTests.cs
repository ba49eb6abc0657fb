using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using TeltaTro.Wms;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// The WMS request (075) takes its credentials from "authentication.*" user parameters.
    /// </summary>
    public class WmsRequestCredentialsTests
    {
        [Fact]
        public void UpperCaseAuthenticationKeysGiveTheCredentialsUnderATurkishCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                var request = new WmsRequest("1.1.1");
                request.UserDefinedParameters = new NameValueCollection { { "AUTHENTICATION.USERNAME", "ayse" }, { "AUTHENTICATION.PASSWORD", "secret" } };

                request.SetNetworkCredentialsFromUserDefinedParameters();

                Assert.Equal("ayse", request.Credentials.UserName);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
