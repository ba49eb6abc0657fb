using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using Xunit;

namespace Script.Tests
{
    /// <summary>
    /// Statements that name something wrong: the parser reports each one in its ParseException and keeps the
    /// statements that are right.
    /// </summary>
    public class ParseErrorReportTests
    {
        static Block Parse(params string[] lines)
        {
            return new MBParser().Parse(string.Join("\r\n", lines) + "\r\n");
        }

        [Fact]
        public void AlterObjectFindsAGlobalObjectAndReportsAnUndeclaredOne()
        {
            AlterObjectInfoCommand alter = (AlterObjectInfoCommand)Parse("Global town As Object", "Alter Object town Info 1, 2").Statements[1];
            Assert.Equal("town", alter.Object.Name);

            ParseException ex = Assert.Throws<ParseException>(() => Parse("Alter Object towm Info 1, 2"));
            Assert.Contains("towm is not a declared variable (or anything else).", ex.Message);
        }

        [Fact]
        public void MalformedStatementsGiveAParseException()
        {
            Assert.Contains("invalid DeclareStatement", Assert.Throws<ParseException>(() => Parse("Declare Sub 5")).Message);
            Assert.Contains("Bogus is not a valid table type.",
                Assert.Throws<ParseException>(() => Parse("Register Table \"towns.txt\" Type \"Bogus\" Into \"towns.tab\"")).Message);
            Assert.Contains("invalid ServerCommand", Assert.Throws<ParseException>(() => Parse("Server 1 Bogus")).Message);
        }
    }
}
