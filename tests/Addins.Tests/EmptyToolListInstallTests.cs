using System;
using System.IO;
using MarketplaceContentManagement;
using MarketplaceContentManagement.RepoImplementations;
using Microsoft.Win32;
using Xunit;

namespace Addins.Tests
{
    [Collection("Store")]
    public class EmptyToolListInstallTests
    {
        private readonly StoreFixture _fixture;

        public EmptyToolListInstallTests(StoreFixture fixture)
        {
            _fixture = fixture;
        }

        // 039: a host version whose list of registered tools is empty gets the installed add-in
        // as its first tool.
        [Fact]
        public void AnAddinIsRegisteredAsTheFirstToolOfAnEmptyList()
        {
            const string version = "2200";
            const string toolsKey = @"SOFTWARE\TeltaTro\TeltaTro\Professional\" + version + @"\Tools64";
            Registry.CurrentUser.CreateSubKey(toolsKey).Dispose();
            try
            {
                var product = RepositoryFactory.Instance.GetAppStoreItemInfoFromRepository("42", "21.0.0", IntPtr.Zero);

                var result = new InstallPackage().InstallWithChecks(product, version, null);

                Assert.True(result.Result == EnumInstallResult.Successful, result.Location);
                using (var tool = Registry.CurrentUser.OpenSubKey(toolsKey + @"\1"))
                {
                    Assert.Equal("42", tool.GetValue("AppStoreId"));
                    Assert.Equal(Path.Combine(_fixture.Folder, "Tools", "GridMaker", "GridMaker.mbx"), tool.GetValue("Location"));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\TeltaTro\TeltaTro\Professional\" + version, false);
            }
        }
    }
}
