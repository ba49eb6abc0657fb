using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Lanbevel.NOAAStormGenerator.Business;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RainfallDataServer;
using Xunit;

namespace Storm.Tests
{
    public sealed class RainfallServerFixture : IDisposable
    {
        // The same address as the appSetting NOAA.Host in App.config.
        private readonly RainfallServer _server = new RainfallServer("http://127.0.0.1:18313/");

        public RainfallServerFixture() { _server.Start(); }

        public void Dispose() { _server.Dispose(); }
    }

    public class StormTests : IClassFixture<RainfallServerFixture>
    {
        [Fact]
        public async Task FetchesRainfallDepthsAndTemporalDistribution()
        {
            var fetcher = new RfDataFetcher();
            var parser = new Parser();

            var keyValues = parser.ParseRainfallKeyValue(await fetcher.FetchRainfallData(37.9623074, -103.5777452,
                PrecipType.Precipitation, DataType.EstimateData, TSType.PartialDuration, Unit.English));
            Assert.Equal("8", keyValues["volume"].Trim('\''));
            List<List<double>> depths = parser.ParseRainfallData(keyValues);
            Assert.Equal(LookupData._dStandardDurations.Length, depths.Count);
            Assert.All(depths, row => Assert.Equal(LookupData._ARI.Count, row.Count));
            Assert.True(depths[9][6] > depths[4][6] && depths[9][6] > depths[9][1]);

            var tables = parser.ParseTemporalDistribution(await fetcher.FetchTemporalDistribution("mw", 8, 2, 24));
            Assert.Equal(4, tables.Count);
            Assert.All(tables, quartile =>
            {
                Assert.Equal(LookupData._percentOfOccurrence.Count, quartile.Count);
                Assert.All(quartile, curve => { Assert.Equal(49, curve.Count); Assert.Equal(0, curve[0]); Assert.Equal(100, curve[48]); });
            });
        }

        [Fact]
        public async Task TemporalFileNamesFollowVolumeAndSemiAridFilesFallBack()
        {
            var fetcher = new RfDataFetcher();
            var parser = new Parser();

            // Volume 1: area 2 is the right-hand file of the semi-arid folder.
            string semiArid = await fetcher.FetchTemporalDistribution("sw", 1, 2, 6);
            Assert.Empty(parser.ParseTemporalDistribution(semiArid));
            Assert.Equal(4, parser.ParseSemiAridTemporalDistribution(semiArid).Count);

            // Volume 6 reads from the semi-arid folder with a numbered area; volume 2 uses "general".
            Assert.Equal(4, parser.ParseSemiAridTemporalDistribution(await fetcher.FetchTemporalDistribution("ca", 6, 14, 96)).Count);
            Assert.Equal(4, parser.ParseTemporalDistribution(await fetcher.FetchTemporalDistribution("orb", 2, 1, 12)).Count);
        }

        [Fact]
        public async Task UnknownLocationOrRegionGivesTheCodesError()
        {
            var fetcher = new RfDataFetcher();

            var keyValues = new Parser().ParseRainfallKeyValue(await fetcher.FetchRainfallData(0, 0,
                PrecipType.Precipitation, DataType.EstimateData, TSType.PartialDuration, Unit.English));
            Assert.True(keyValues.ContainsKey("ErrorMsg"));
            Assert.False(keyValues.ContainsKey("quantiles"));

            var e = await Assert.ThrowsAsync<Exception>(() => fetcher.FetchTemporalDistribution("xx", 8, 1, 24));
            Assert.Equal("The NOAA website is reporting an error.  Please try again later", e.Message);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void BuildsStormProfileByEachMethod(int method)
        {
            NOAAData data = MadeUpProject(LookupData._method[method]);
            data.ARI.Add("100");
            data.Duration.Add("6-hr");
            switch (method)
            {
                case 0:
                    data.TemporalDistribution = MadeUpAtlas14();
                    data.Quartiles.Add("Second");
                    data.PercentOfOccurrence.Add("30%");
                    break;
                case 1:
                    string tbl = Path.Combine(Path.GetTempPath(), "storm-tests-MSE1.tbl");
                    File.WriteAllText(tbl, "MSE1 made-up distribution\n0 0.05 0.2 0.6\n0.85, 0.95, 1.0\n");
                    data.TemporalDistribution = new NRCSTemporalDistribution { _region = "Midwest - Southeast", _distribution = "MSE1", _data = new Parser().ParseTbl(tbl).ToArray() };
                    break;
                case 2:
                    data.TemporalDistribution = new HuffTemporalDistribution { _catchmentArea = LookupData._CatchmentAreas[1], _data = HuffTemporalDistributionTable._data[1] };
                    break;
                case 3:
                    data.TemporalDistribution = new Bulletin75TemporalDistribution { _catchmentArea = LookupData._CatchmentAreas[2], _data = Bulletin75TemporalDistributionTable._data[2] };
                    break;
                case 4:
                    data.TemporalDistribution = new AlternatingBlockTemporalDistribution();
                    break;
            }
            if (method != 0)
            {
                // What the summary view adds for the methods without quartiles.
                data.Quartiles.Add("First");
                data.PercentOfOccurrence.Add("10%");
            }

            new XpxExporter().Export(data);

            List<double[]> profiles = Profiles(data.XpxOutput);
            Assert.Single(profiles);
            int[] steps = { 12, 6, 20, 24, 72 };
            Assert.Equal(steps[method], profiles[0].Length);
            // 6-hr row, 100-year column, times the multiplying factor.
            Assert.Equal(8 * 7 * 0.1 * 1.5, profiles[0].Sum(), 4);
        }

        [Fact]
        public void ExportsProfileSummaryToXpx()
        {
            NOAAData data = MadeUpProject(LookupData._method[0]);
            data.RainfallData._timeSeriesType = TSType.AnnualMaximum;
            data.TemporalDistribution = MadeUpAtlas14();
            data.ARI.AddRange(new[] { "2", "100" });
            data.Duration.AddRange(new[] { "60-min", "24-hr" });
            data.Quartiles.AddRange(new[] { "First", "Fourth" });
            data.PercentOfOccurrence.AddRange(new[] { "10%", "90%" });

            new XpxExporter().Export(data);

            string[] lines = data.XpxOutput.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(16, lines.Count(l => l.StartsWith("GLDBITEM \"Rainfall\" ")));
            Assert.Contains("GLDBITEM \"Rainfall\" \"AEP 2 60-min First 10%\"", lines);
            Assert.Contains("GLDBDATA RAIN_DT \"Rainfall\" \"AEP 100 24-hr Fourth 90%\" 1 120", lines);
            // Annual maximum columns start at AEP 1/2: column 0 of the 60-min row, column 5 of 24-hr.
            List<double[]> profiles = Profiles(data.XpxOutput);
            Assert.Equal(5 * 1 * 0.1 * 1.5, profiles[0].Sum(), 4);
            Assert.Equal(10 * 6 * 0.1 * 1.5, profiles[15].Sum(), 4);
        }

        [Fact]
        public void SavesAndReopensProject()
        {
            NOAAData data = MadeUpProject(LookupData._method[0]);
            data.TemporalDistribution = MadeUpAtlas14();
            data.ARI.Add("10");
            data.Duration.Add("2-hr");
            data.Quartiles.Add("Third");
            data.PercentOfOccurrence.Add("50%");
            new XpxExporter().Export(data);

            // Written as the summary view saves a project ...
            string path = Path.Combine(Path.GetTempPath(), "Storm #000 - tests.noaa.zip");
            File.Delete(path);
            using (ZipArchive archive = ZipFile.Open(path, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("Project.json").Open()))
            {
                writer.Write(JsonConvert.SerializeObject(data));
            }

            // ... and read back as the main view opens one.
            JObject project;
            using (ZipArchive archive = ZipFile.OpenRead(path))
            using (var reader = new StreamReader(archive.GetEntry("Project.json").Open()))
            {
                project = JObject.Parse(reader.ReadToEnd());
            }
            Assert.False(string.IsNullOrEmpty(project["Version"]?.ToString()));
            Assert.Equal(data.Method, project["Method"].ToString());
            Assert.Equal(1.5, double.Parse(project["MFactor"].ToString()));
            Assert.Equal(data.XpxOutput, project["XpxOutput"].ToString());
            Assert.Equal(new[] { "Third" }, project["Quartiles"].ToObject<List<string>>());
            Assert.Equal(new[] { "2-hr" }, project["Duration"].ToObject<List<string>>());
            var rainfall = project["RainfallData"].ToObject<RainfallData>();
            Assert.Equal(data.RainfallData._data, rainfall._data);
            Assert.Equal(data.RainfallData._latitude, rainfall._latitude);
            var atlas14 = project["TemporalDistribution"].ToObject<ATLAS14TemporalDistribution>();
            Assert.Equal(((ATLAS14TemporalDistribution)data.TemporalDistribution)._data, atlas14._data);
            Assert.Equal("24-hours", atlas14._patternDuration);
        }

        /// <summary>
        /// A project with made-up depths: duration row r, frequency column c holds 0.1 (r+1)(c+1).
        /// </summary>
        private static NOAAData MadeUpProject(string method)
        {
            var data = new NOAAData();
            data.Init();
            data.Method = method;
            data.MFactor = 1.5;
            data.RainfallData._timeSeriesType = TSType.PartialDuration;
            data.RainfallData._data = Enumerable.Range(1, LookupData._dStandardDurations.Length)
                .Select(r => Enumerable.Range(1, LookupData._ARI.Count).Select(c => 0.1 * r * c).ToArray()).ToArray();
            return data;
        }

        /// <summary>
        /// Made-up ATLAS 14 patterns: quartile q, percent row p rises as a power of time over 12 steps.
        /// </summary>
        private static ATLAS14TemporalDistribution MadeUpAtlas14()
        {
            return new ATLAS14TemporalDistribution
            {
                _region = LookupData._regions[7], _reg = "mw", _volume = 8, _patternDuration = "24-hours",
                _data = Enumerable.Range(0, 4).Select(q => Enumerable.Range(0, 9).Select(p =>
                    Enumerable.Range(0, 13).Select(i => 100 * Math.Pow(i / 12.0, 0.5 + q + p / 4.0)).ToArray()).ToArray()).ToArray()
            };
        }

        /// <summary>
        /// The rain depths of each profile in an XPX text, in order.
        /// </summary>
        private static List<double[]> Profiles(string xpx)
        {
            return xpx.Split('\n').Where(l => l.StartsWith("GLDBDATA RAIN \""))
                .Select(l => l.Trim().Split(' ').Reverse().TakeWhile(x => !x.EndsWith("\"")).Reverse().Skip(1)
                    .Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray())
                .ToList();
        }
    }
}
