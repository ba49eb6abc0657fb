using System;
using System.IO;
using TeltaTro.TileServer;
using Xunit;

namespace MapServices.Tests
{
    /// <summary>
    /// Tile server definitions (069): setting a value back to its default drops it from the XML.
    /// </summary>
    public class TileServerDefaultValueTests
    {
        public TileServerDefaultValueTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        [Fact]
        public void MinLevelCanBeSetBackToItsDefault()
        {
            var info = (TileServerInfo)TileServerInfo.TileServerInfoFactoryByType("levelrowcolumn", null);
            info.MinLevel = 3;

            info.MinLevel = info.DefaultMinLevel;

            Assert.Equal(info.DefaultMinLevel, info.MinLevel);
        }

        [Fact]
        public void RequestTimeoutCanBeSetBackToItsDefault()
        {
            var info = (TileServerInfo)TileServerInfo.TileServerInfoFactoryByType("levelrowcolumn", null);
            info.RequestTimeout = info.DefaultRequestTimeout + 5;

            info.RequestTimeout = info.DefaultRequestTimeout;

            Assert.Equal(info.DefaultRequestTimeout, info.RequestTimeout);
        }
    }
}
