using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TeltaTro.Types;
using TeltaTro.Types.ColorPaletteUtilities;
using TeltaTroProHost;
using Xunit;

namespace AddinApi.Tests
{
    public class AddinJobTests
    {
        // 033 + 015: the host's catalog hands out a table proxy for a hidden table; the proxy reads
        // the table through TableInfo/ColumnInfo queries and closes it with a script statement, all
        // of which the host's script engine receives.
        [Fact]
        public void TableProxySendsItsStatementsToTheHost()
        {
            var host = new TeltaTroProHost.TeltaTroProHost(expression =>
                expression == "TableInfo(Query1, 57)" ? "T"
                : expression == "TableInfo(Query1, 4)" ? "1"
                : expression == "ColumnInfo(\"Query1\", \"COL1\", 1)" ? "Name"
                : expression.StartsWith("ColumnInfo(") ? "1" : "");

            var table = host.Catalog.HiddenTable("Query1");
            var columns = table.Columns.Select(c => c.Name).ToList();
            table.Close();

            Assert.Equal(new[] { "Name" }, columns);
            Assert.Contains("TableInfo(Query1, 57)", host.Recorder.Commands);
            Assert.Equal("close table \"Query1\" ", host.Recorder.Commands.Last());
        }

        // 033 + 015: the favourite query definitions are read from a folder of query files; a
        // select query is put together from its parts.
        [Fact]
        public void QueryDefinitionsLoadFromTheirFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "queries-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllLines(Path.Combine(folder, "BigStates.mis"), new[]
                {
                    "Fields {Name, Pop}",
                    "Tables {States}",
                    "Where {Pop > 1000000}",
                    "Order {Pop Desc}",
                    "Into {BigStates}",
                    "Description {States of more than a million}",
                    "Favorite {}"
                });
                var host = new TeltaTroProHost.TeltaTroProHost();

                host.Scripts.Load(folder);
                var query = host.Scripts["BigStates"];

                Assert.Equal(ScriptType.Select, query.ScriptType);
                Assert.Equal("States of more than a million", query.Description);
                Assert.Equal("Select Name, Pop From States Where Pop > 1000000 Order By Pop Desc Into BigStates", query.ScriptTextComplete);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // 015: the colour-scheme pickers offer the palettes of the ColorBrewer file that ships
        // beside the API.
        [Fact]
        public async Task ColourSchemesComeFromThePalettes()
        {
            var schemes = await ColorBrewerXmlDataProvider.Instance.GetColorsAsync();

            var blues = schemes["Sequential"].Single(g => g.Id == "Blues5");
            Assert.Equal(5, blues.NumOfColors);
            Assert.Equal(new[] { "A", "B", "C", "D", "E" }, blues.Colors.Select(c => c.ColorLetter));
            Assert.Equal(new short[] { 8, 81, 156 }, new[] { blues.Colors[4].R, blues.Colors[4].G, blues.Colors[4].B });
            Assert.Contains("Diverging", schemes.Keys);
        }
    }
}
