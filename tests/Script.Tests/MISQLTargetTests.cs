using System.Linq;
using TeltaTro.MapBasic;
using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Targets;
using Xunit;

namespace Script.Tests
{
    public class MISQLTargetTests
    {
        // RunTarget hands each column of a Browse statement to its MISQLTarget; the target here is made
        // without one (RunTarget's constructor needs the engine session, which the licence check refuses).
        static string[] BrowseColumnsAsMiSql(string statement)
        {
            BrowseCommand browse = (BrowseCommand)new MBParser().Parse(statement + "\r\n").Statements[0];
            MISQLTarget misql = new MISQLTarget(null);
            return browse.ColumnExpressions.Cast<ColumnExpression>().Select(c => misql.MiSql(c.Column)).ToArray();
        }

        [Fact]
        public void TurnsParsedExpressionsIntoQueryText()
        {
            Assert.Equal(new[] { "Upper(Name)", "Floor(Pop/1000)", "((Pop >= 1) And (Pop <= 5))",
                "(Name Like 'O''%' Escape '')", "Substring(Name,1,3)", "MI_Geometry" },
                BrowseColumnsAsMiSql("Browse UCase$(Name), Pop \\ 1000, Pop Between 1 And 5, Name Like \"O'%\", Mid$(Name, 1, 3), Object From States"));
        }

        [Fact]
        public void AFunctionWithNoQueryFormIsRefused()
        {
            Assert.Throws<RunTimeException>(() => BrowseColumnsAsMiSql("Browse Str$(Pop) From States"));
        }
    }
}
