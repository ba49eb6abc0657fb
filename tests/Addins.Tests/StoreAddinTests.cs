using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AddinUtilities;
using MarketplaceContentManagement;
using MarketplaceContentManagement.LocalAppInfoStorage;
using MarketplaceContentManagement.RepoImplementations;
using Microsoft.Win32;
using QuickSearchAddin;
using StoreServer;
using Xunit;

namespace Addins.Tests
{
    /// <summary>
    /// The local store (at the address of MarketplaceContentManagement.dll.config), the host's tool
    /// folder and data folder, and the host's list of registered tools for one host version.
    /// </summary>
    public sealed class StoreFixture : IDisposable
    {
        public const string ProVersion = "2100";
        public const string ToolsKey = @"SOFTWARE\TeltaTro\TeltaTro\Professional\" + ProVersion + @"\Tools64";

        public StoreFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "AppData"));
            AppInfoStorageFactory.LocalAppDataFolderMiPro = Path.Combine(Folder, "AppData");
            AppInfoStorageFactory.ToolFolder = Path.Combine(Folder, "Tools");
            // The host has registered one tool of its own.
            using (var tool = Registry.CurrentUser.CreateSubKey(ToolsKey + @"\1"))
                tool.SetValue("Location", Path.Combine(Folder, "Tools", "Own", "Own.mbx"));
            Store = new StoreServer.StoreServer("http://127.0.0.1:18481/", "prod/appstore/v1", new[]
            {
                new StoreProduct { Id = "42", Name = "Grid Maker", Version = "1.1", Publisher = "Mapping Tools", MbxName = "GridMaker.mbx", InstallationFolder = "GridMaker", ShortDescription = "Makes grids", LongDescription = "Makes square or hexagon grids over a layer", Files = { ["GridMaker.mbx"] = "grid maker 1.1" } },
                new StoreProduct { Id = "42", Name = "Grid Maker", Version = "1.2", Publisher = "Mapping Tools", MbxName = "GridMaker.mbx", InstallationFolder = "GridMaker", ShortDescription = "Makes grids", LongDescription = "Makes square or hexagon grids over a layer", Files = { ["GridMaker.mbx"] = "grid maker 1.2", ["images/grid.png"] = "png" } },
                new StoreProduct { Id = "77", Name = "Route Planner", Version = "3.0", Publisher = "Roads Ltd", MbxName = "RoutePlanner.mbx", InstallationFolder = "RoutePlanner", ShortDescription = "Plans routes", Price = 25, Files = { ["RoutePlanner.mbx"] = "route planner" } }
            });
        }

        public string Folder { get; }

        public StoreServer.StoreServer Store { get; }

        public void Dispose()
        {
            Store.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\TeltaTro\TeltaTro\Professional\" + ProVersion, false);
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("Store")]
    public class StoreCollection : ICollectionFixture<StoreFixture>
    {
    }

    [Collection("Store")]
    public class StoreAddinTests
    {
        private readonly StoreFixture _fixture;

        public StoreAddinTests(StoreFixture fixture)
        {
            _fixture = fixture;
        }

        // 039: the store's latest version of a product is downloaded as a package, unzipped into
        // the tool folder, registered among the host's tools and listed as installed.
        [Fact]
        public void InstallsAPackageFromTheStoreAndListsIt()
        {
            var product = RepositoryFactory.Instance.GetAppStoreItemInfoFromRepository("42", "21.0.0", IntPtr.Zero);

            var result = new InstallPackage().InstallWithChecks(product, StoreFixture.ProVersion, null);

            var mbx = Path.Combine(_fixture.Folder, "Tools", "GridMaker", "GridMaker.mbx");
            Assert.True(result.Result == EnumInstallResult.Successful, result.Location);
            Assert.Equal(mbx, result.Location);
            Assert.Equal("grid maker 1.2", File.ReadAllText(mbx));
            Assert.True(File.Exists(Path.Combine(_fixture.Folder, "Tools", "GridMaker", "images", "grid.png")));
            var installed = AppInfoStorageFactory.AppInfoStorageInstance.GetInstalledProducts("subscriber", StoreFixture.ProVersion);
            Assert.Contains(installed.ProductVersionInfo, i => i.ProductId == "42" && i.ProductVersion == "1.2");
            using (var tools = Registry.CurrentUser.OpenSubKey(StoreFixture.ToolsKey))
            {
                var registered = tools.GetSubKeyNames().Select(tools.OpenSubKey).Single(k => (string)k.GetValue("AppStoreId") == "42");
                Assert.Equal("Grid Maker", registered.GetValue("Title"));
                Assert.Equal(mbx, registered.GetValue("Location"));
            }
        }

        // 039: a product that has not been paid for gets no download link; nothing is installed.
        [Fact]
        public void AnUnpaidProductIsNotInstalled()
        {
            var product = RepositoryFactory.Instance.GetAppStoreItemInfoFromRepository("77", "21.0.0", IntPtr.Zero);

            var result = new InstallPackage().InstallWithChecks(product, StoreFixture.ProVersion, null);

            Assert.Equal(EnumInstallResult.Failed, result.Result);
            Assert.False(Directory.Exists(Path.Combine(_fixture.Folder, "Tools", "RoutePlanner")));
            Assert.Null(AppInfoStorageFactory.AppInfoStorageInstance.GetProductInformation("77"));
        }

        // 005 + 039: the install record sent to the store carries this machine's device id, which
        // the utilities keep in the host's registry key.
        [Fact]
        public void TheInstallRecordCarriesTheDeviceId()
        {
            const string root = @"Software\TeltaTro\TeltaTro\Professional";
            var device = Guid.NewGuid();
            string before;
            using (var key = Registry.CurrentUser.CreateSubKey(root))
                before = key.GetValue("DeviceID") as string;
            try
            {
                Common.DeviceId = device;

                RepositoryFactory.Instance.WriteTransactionRecord("42", "subscriber", "1.2", "21.0.0", "en", IntPtr.Zero);

                var record = _fixture.Store.Transactions.Last();
                Assert.Equal("42", (string)record["product_id"]);
                Assert.Equal("subscriber", (string)record["subscriber_id"]);
                Assert.Equal(device.ToString("N"), (string)record["device_id"]);
            }
            finally
            {
                using (var key = Registry.CurrentUser.CreateSubKey(root))
                {
                    if (before == null) key.DeleteValue("DeviceID", false);
                    else key.SetValue("DeviceID", before);
                }
            }
        }

        // 009: the store's products become quick-search entries (one per product, its latest
        // version), found by their name and the text of their description.
        [Fact]
        public void StoreProductsBecomeSearchEntries()
        {
            var entries = MarketplaceSearch.BuildMarketplaceSearchData("21.0.0").Cast<MarketplaceSearchData>().ToList();

            Assert.Equal(new[] { "Grid Maker", "Route Planner" }, entries.Select(e => e.Caption).OrderBy(c => c));
            var grid = entries.Single(e => e.Caption == "Grid Maker");
            Assert.Equal("42", grid.Tag);
            Assert.Equal("Makes grids", grid.Description);
            Assert.Contains("hexagon", grid.AdditionalSearchText);
            Assert.Contains("1.2", grid.AdditionalSearchText);
        }
    }
}
