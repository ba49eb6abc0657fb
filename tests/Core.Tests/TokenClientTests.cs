using System;
using System.Net;
using System.Text;
using Microsoft.Win32;
using TeltaTro.JallaVik;
using Xunit;

namespace Core.Tests
{
    public class TokenClientTests
    {
        private const string KeyPath = @"SOFTWARE\TeltaTro\MapXtreme\19.0.27";

        [Fact]
        public void AccessTokenIsFetchedWithTheRegisteredKeyAndSecret()
        {
            using (var server = new TokenServer.TokenServer("http://127.0.0.1:18463/"))
            {
                try
                {
                    using (var key = Registry.LocalMachine.CreateSubKey(KeyPath))
                    {
                        key.SetValue("PBAPI_Key", "client-7");
                        key.SetValue("PBAPI_Secret", "s3cret");
                    }
                    var token = new PBAPI().AccessToken;
                    Assert.StartsWith("client-7:1:", Encoding.UTF8.GetString(Convert.FromBase64String(token)));
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(KeyPath, false);
                }

                // Without credentials the request still goes out and the refusal comes back as PBAPIException.
                var refused = Assert.Throws<PBAPIException>(() => new PBAPI().AccessToken);
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
                Assert.Equal(1, server.Issued);
            }
        }
    }
}
