using System;
using System.IO;
using Lanbevel.Oidc.Wpf.Wrapper;
using Xunit;

namespace Oidc.Tests
{
    public class TokenDetailsHelperTests
    {
        // The process that holds the token file reads it, refreshes the token and saves it again.
        [Fact]
        public void TheHolderOfTheTokenFileLoadsItAndSavesOverIt()
        {
            var file = Path.Combine(Path.GetTempPath(), "oidc-held-" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                var details = new AuthTokenDetails { AccessToken = "access-1", RefreshToken = "refresh-1" };
                TokenDetailsHelper.SaveTokenDetails(file, details, "salt");

                Assert.True(TokenDetailsHelper.GetTokenFileAccess(file));
                Assert.Equal("access-1", TokenDetailsHelper.LoadTokenDetails(file, "salt").AccessToken);
                Assert.Equal("access-1", TokenDetailsHelper.LoadTokenDetails(file, "salt").AccessToken);

                details.AccessToken = "access-22";
                TokenDetailsHelper.SaveTokenDetails(file, details, "salt");
                Assert.Equal("access-22", TokenDetailsHelper.LoadTokenDetails(file, "salt").AccessToken);
            }
            finally
            {
                TokenDetailsHelper.ReleaseTokenFileAccess();
                File.Delete(file);
            }
        }
    }
}
