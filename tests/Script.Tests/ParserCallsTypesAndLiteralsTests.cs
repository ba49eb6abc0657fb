using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using Xunit;

namespace Script.Tests
{
    public class ParserCallsTypesAndLiteralsTests
    {
        static Block Parse(params string[] lines)
        {
            return new MBParser().Parse(string.Join("\r\n", lines) + "\r\n");
        }

        [Fact]
        public void UndeclaredCallsAndReturnTypesAreReportedAsParseErrors()
        {
            ParseException ex = Assert.Throws<ParseException>(() => Parse(
                "Call Nowhere(1, 2)",
                "Declare Function F() As Integer",
                "Function F() As Nothing",
                "End Function",
                "Declare Function G() As Missing",
                "Function G() As Integer",
                "End Function"));

            Assert.Contains("Nowhere is not a declared subroutine (or anything else)", ex.Message);
            Assert.Contains("Nothing has not been declared as a User Defined Type", ex.Message);
            Assert.Contains("Missing has not been declared as a User Defined Type", ex.Message);
        }

        [Fact]
        public void DecimalLiteralsReadTheSameInAnyCulture()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Block block = Parse("Dim x As Float", "x = 1.5", "x = 2.5e3");
                double[] values = block.Statements.OfType<Assignment>()
                    .Select(a => ((FloatConst)a.RHS).Value).ToArray();
                Assert.Equal(new[] { 1.5, 2500.0 }, values);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}
