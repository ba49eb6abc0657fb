using System.ComponentModel;
using System.IO;
using System.Text;
using TeltaTro.Persistence;
using Xunit;

namespace Engine.Tests
{
    public class WorkspaceTests
    {
        const string Workspace =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<WorkSpace xmlns=\"http://www.teltatro.com/mxp\" version=\"2.0\" name=\"demo\" application=\"tests\"" +
            " date=\"2026-12-13T10:00:00\">" +
            "<MapDefinitionSet defaultMapDefinition=\"Map1\"/>" +
            "</WorkSpace>";

        // A workspace with no tables or maps: the header is read, then the loader asks the session whether partial
        // loading is on, and the licence check refuses it.
        [Fact]
        public void LoadingAWorkspaceReadsItsHeaderThenStopsAtTheSession()
        {
            WorkSpaceLoader loader = new WorkSpaceLoader(new MemoryStream(Encoding.UTF8.GetBytes(Workspace)));
            Assert.Throws<LicenseException>(() => loader.Load());
            Assert.Equal("demo", loader.Name);
            Assert.Equal("2.0", loader.WorkSpaceFileVersion);
            Assert.Equal("tests", loader.ApplicationName);
            Assert.Equal("Map1", loader.DefaultMapAlias);

            // Saving starts with the session's tables, so it stops at the licence check before writing anything.
            MemoryStream saved = new MemoryStream();
            Assert.Throws<LicenseException>(() => new WorkSpacePersistence().Save(saved));
            Assert.Equal(0, saved.Length);
        }
    }
}
