using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using Xunit;

namespace Script.Tests
{
    /// <summary>The column list of a Browse statement, where each column may carry its own heading.</summary>
    public class BrowseColumnAliasTests
    {
        [Fact]
        public void AColumnWithoutAHeadingGetsNoneAfterOneWithAHeading()
        {
            BrowseCommand browse = (BrowseCommand)new MBParser().Parse("Browse Town_Name \"Town\", Pop From States\r\n").Statements[0];

            Assert.Equal("\"Town\"", ((ColumnExpression)browse.ColumnExpressions[0]).Alias.ToString());
            Assert.Null(((ColumnExpression)browse.ColumnExpressions[1]).Alias);
        }
    }
}
