using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using Xunit;

namespace Script.Tests
{
    public class ParserTests
    {
        static Block Parse(params string[] lines)
        {
            return new MBParser().Parse(string.Join("\r\n", lines) + "\r\n");
        }

        /// <summary>An expression as a prefix tree: (op lhs rhs), (op operand) or the leaf's name.</summary>
        static string Tree(Expression e)
        {
            BinaryOp b = e as BinaryOp;
            if (b != null) return "(" + b.Name + " " + Tree(b.LHS) + " " + Tree(b.RHS) + ")";
            UnaryOp u = e as UnaryOp;
            if (u != null) return "(" + u.GetType().Name + " " + Tree(u.Operand) + ")";
            return e.Name;
        }

        [Fact]
        public void ParsesAScriptIntoABlock()
        {
            Block block = Parse(
                "Dim n As Integer",
                "Dim msg As String",
                "n = 1",
                "If n > 5 Then",
                "  msg = \"big\"",
                "Else",
                "  msg = \"small\"",
                "End If",
                "Do While n < 10",
                "  n = n + 1",
                "Loop",
                "Open Table \"C:\\data\\states.tab\" As States",
                "Select State_Name From States Where Pop_1990 > 1000000 Into Big",
                "Print msg");

            Assert.Equal(new[] { "DimCommand", "DimCommand", "Assignment", "IfStatement", "DoLoop",
                "OpenTableCommand", "SelectCommand", "PrintCommand" },
                block.Statements.Select(s => s.GetType().Name).ToArray());
            IfStatement ifStat = (IfStatement)block.Statements[3];
            Assert.Equal("(> n 5)", Tree(ifStat.ThenBlock.Condition));
            Assert.Equal(1, ifStat.ThenBlock.StatementCount);
            Assert.Equal(1, ifStat.ElseBlock.StatementCount);
            DoLoop loop = (DoLoop)block.Statements[4];
            Assert.True(loop.While && loop.ConditionFirst);
            Assert.Equal("(< n 10)", Tree(loop.Condition));
            Assert.Equal(1, loop.StatementCount);
            SelectClause select = ((SelectCommand)block.Statements[6]).Select;
            Assert.Equal("States", ((Expression)select.FromList[0]).Name);
            Assert.Equal("(> Pop_1990 1000000)", Tree(select.Where));
            Assert.Equal("Big", select.Into.Name);
        }

        [Fact]
        public void ExpressionsFollowOperatorPrecedence()
        {
            Block block = Parse(
                "Dim n As Integer",
                "Dim f As Float",
                "Dim ok As Logical",
                "f = 1 + 2 * 3 ^ 2 - -4 Mod 3 \\ 2",
                "ok = n > 1 And n < 5 Or Not n = 3",
                "ok = n + 1 Between 0 And 9 And \"a\" & \"b\" Like \"a%\"");

            Assert.Equal("(- (+ 1 (* 2 (^ 3 2))) (\\ (MOD (NegOp 4) 3) 2))", Tree(((Assignment)block.Statements[3]).RHS));
            Assert.Equal("(OR (AND (> n 1) (< n 5)) (NotOp (= n 3)))", Tree(((Assignment)block.Statements[4]).RHS));
            Expression and = ((Assignment)block.Statements[5]).RHS;
            Assert.IsType<AndOp>(and);
            Assert.IsType<BetweenOp>(((AndOp)and).LHS);
            Assert.IsType<LikeOp>(((AndOp)and).RHS);
        }

        [Fact]
        public void ReadsLiteralsCommentsAndKeywordsInAnyCase()
        {
            Block block = Parse(
                "dim S as string, K as INTEGER ' a comment: Print",
                "DIM width, f As Float",
                "s = \"say \"\"hi\"\"\"",
                "k = &H1F",
                "F = WIDTH * 1.5e3 + .5");

            Assert.Equal("say \"hi\"", ((StringConst)((Assignment)block.Statements[2]).RHS).Value);
            Assert.Equal("31", ((Assignment)block.Statements[3]).RHS.Name);
            Assert.Equal("(+ (* width 1500) 0.5)", Tree(((Assignment)block.Statements[4]).RHS));
        }

        [Fact]
        public void AssignsToANameThatIsAKeywordInAnyBlock()
        {
            Block block = Parse(
                "Dim width As Integer",
                "width = 2",
                "If width > 1 Then",
                "  width = 2",
                "End If",
                "Do Case width",
                "  Case 2",
                "    width = 2",
                "End Case");

            Assert.Equal(new[] { "DimCommand", "Assignment", "IfStatement", "DoCase" },
                block.Statements.Select(s => s.GetType().Name).ToArray());
            Assert.IsType<Assignment>(((IfStatement)block.Statements[2]).ThenBlock.Statements[0]);
            Assert.IsType<Assignment>(((DoCase)block.Statements[3]).CaseBlocks[0].Statements[0]);
        }

        [Fact]
        public void ASyntaxErrorGivesAParseExceptionWithItsLine()
        {
            ParseException ex = Assert.Throws<ParseException>(() => Parse(
                "Dim x As Integer",
                "x = 1",
                "x = = 5",
                "Dim Print As Integer"));

            Assert.Contains("-- line 3 col 5: invalid Factor", ex.Message);
            Assert.Contains("-- line 4 col 5: Print is a reserved word", ex.Message);
        }

        [Fact]
        public void AnExitDoAfterAnInnerConditionFirstLoopLeavesTheOuterLoop()
        {
            Block block = Parse(
                "Dim n As Integer",
                "Do",
                "  Do While n < 10",
                "    n = n + 1",
                "  Loop",
                "  Exit Do",
                "Loop Until n > 5");

            DoLoop outer = (DoLoop)block.Statements[1];
            Assert.Equal(1, outer.ExitCount);
            Assert.Equal(0, ((DoLoop)outer.Statements[0]).ExitCount);
        }

        [Fact]
        public void TooManyArgumentsAreReportedAsAParseError()
        {
            ParseException ex = Assert.Throws<ParseException>(() => Parse(
                "Dim s As String",
                "s = Chr$(65, 66)"));

            Assert.Contains("-- line 2 col 14: Actual parameter does not match", ex.Message);
        }

        static MemoryStream Workspace(params string[] body)
        {
            string text = "!Workspace\r\n!Version 650\r\n!Charset WindowsLatin1\r\n" + string.Join("\r\n", body) + "\r\n";
            return new MemoryStream(Encoding.ASCII.GetBytes(text));
        }

        [Fact]
        public void ReadsAWorkspacePreambleThenItsCommands()
        {
            MBParser parser = new MBParser();
            using (StreamReader reader = new StreamReader(Workspace(
                "Open Table \"States.TAB\" As States Interactive",
                "Map From States",
                "Set Map Zoom 3000 Units \"mi\"")))
            {
                parser.ParseWorPreamble(reader.BaseStream, "test.wor");
                Block block = parser.Parse(reader.ReadToEnd());

                Assert.Equal("!Workspace", parser.ParseTree.FileKind);
                Assert.Equal(650, parser.ParseTree.Version);
                Assert.Equal("WindowsLatin1", parser.ParseTree.AppEncoding.MICharset);
                Assert.Equal(new[] { "OpenTableCommand", "MapCommand", "SetMapCommand" },
                    block.Statements.Select(s => s.GetType().Name).ToArray());
            }
        }

        [Fact]
        public void WorkspaceErrorsNameTheFileLineAndOtherFilesAreRefused()
        {
            MBParser parser = new MBParser();
            using (StreamReader reader = new StreamReader(Workspace("Open Table \"States.TAB\" As States", "Map From")))
            {
                parser.ParseWorPreamble(reader.BaseStream, "test.wor");
                ParseException ex = Assert.Throws<ParseException>(() => parser.Parse(reader.ReadToEnd()));
                Assert.StartsWith("-- line 6 col 1:", ex.Message);
            }

            MemoryStream notWorkspace = new MemoryStream(Encoding.ASCII.GetBytes("Open Table \"x\"\r\n"));
            ApplicationException refused = Assert.Throws<ApplicationException>(() => new MBParser().ParseWorPreamble(notWorkspace, "x.mb"));
            Assert.Contains("not a valid WOR workspace", refused.Message);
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
