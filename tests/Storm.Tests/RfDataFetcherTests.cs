using System.Globalization;
using System.Threading.Tasks;
using Lanbevel.NOAAStormGenerator.Business;
using Xunit;

namespace Storm.Tests
{
    public class RfDataFetcherTests : IClassFixture<RainfallServerFixture>
    {
        [Fact]
        public async Task CoordinatesAreSentWithAPointUnderACommaCulture()
        {
            var fetcher = new RfDataFetcher();
            CultureInfo culture = CultureInfo.CurrentCulture;
            Task<string> fetch;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                fetch = fetcher.FetchRainfallData(37.9623074, -103.5777452,
                    PrecipType.Precipitation, DataType.EstimateData, TSType.PartialDuration, Unit.English);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var keyValues = new Parser().ParseRainfallKeyValue(await fetch);
            Assert.False(keyValues.ContainsKey("ErrorMsg"));
            Assert.Equal("8", keyValues["volume"].Trim('\''));
        }
    }
}
