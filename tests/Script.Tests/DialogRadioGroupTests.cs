using System.Linq;
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using Xunit;

namespace Script.Tests
{
    /// <summary>A dialog's radio group, whose choices may come from a string array as a list box's do.</summary>
    public class DialogRadioGroupTests
    {
        [Fact]
        public void ARadioGroupTakesItsTitleFromAnArrayVariable()
        {
            Block block = new MBParser().Parse(string.Join("\r\n",
                "Dim kinds(3) As String",
                "Dim choice As Integer",
                "Dialog Title \"Kind\" Control RadioGroup Title From Variable kinds Into choice") + "\r\n");

            RadioGroup group = ((DialogCommand)block.Statements.Last()).Controls.OfType<RadioGroup>().Single();
            Assert.Equal("kinds", group.From.Name);
            Assert.Null(group.Title);
        }
    }
}
