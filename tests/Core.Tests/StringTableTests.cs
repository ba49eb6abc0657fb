using TeltaTro.StringResources;
using Xunit;

namespace Core.Tests
{
    public class StringTableTests
    {
        [Fact]
        public void DesktopIdsReadTheDesktopTable()
        {
            Assert.Equal("Negative value.", StringURL.GetString(3772));
            Assert.Equal(StringURL.GetString(3772, 0), StringURL.GetString(3772));
            Assert.Equal("Extent of the whole world in geographic coordinates.", StringURL.GetDialogString(30524));
            Assert.Equal("Failed to remove Database Connection - Cannot find the connection string:\n\n{0}", StringURL.GetString(8260));
        }

        [Fact]
        public void MobileLookupPrefersItsOwnTableAndFallsBackToTheDesktopOne()
        {
            Assert.Equal("Failed to update the code for the current business rule.", StringURL.GetString(3772, 1));
            Assert.Equal(StringURL.GetString(1520, 0), StringURL.GetString(1520, 1));
            Assert.Null(StringURL.GetString(-5, 1));
        }

        [Fact]
        public void CommandEditorStringsComeFromItsResources()
        {
            Assert.Equal("Add New...", TeltaTro.MelsaNex.Samples.CommandEditor.Properties.Resources.AddShortcutButton_Label);
        }
    }
}
