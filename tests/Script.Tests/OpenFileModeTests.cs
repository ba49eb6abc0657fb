using System.Linq;
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using Xunit;

namespace Script.Tests
{
    /// <summary>The For clause of Open File, which decides how the run opens the file.</summary>
    public class OpenFileModeTests
    {
        [Fact]
        public void EachForClauseRecordsItsOwnMode()
        {
            string[] modes = { "Input", "Output", "Append", "Random", "Binary" };
            FileOpenFor[] recorded = modes.Select(mode => ((OpenFileCommand)new MBParser()
                .Parse("Open File \"towns.txt\" For " + mode + " As #1\r\n").Statements[0]).OpenFor).ToArray();

            Assert.Equal(new[] { FileOpenFor.Input, FileOpenFor.Output, FileOpenFor.Append, FileOpenFor.Random, FileOpenFor.Binary },
                recorded);
        }
    }
}
