using System.Linq;
using LandXmlLib;
using Xunit;

namespace LandXml.Tests
{
    /// <summary>
    /// Each DATA record of a node holds as many values as its count says.
    /// </summary>
    public class XpxNodeRecordsTests
    {
        [Fact]
        public void PowerFunctionStorageAndSixCatchmentsGiveWholeRecords()
        {
            var context = new ReaderContext("storage.xml", "storm.xpx");
            new Api(context).CreateXpx();

            var xpx = context.OutputLines();
            Assert.Contains("DATA CONST \"S1\" 0 1 2.5", xpx);
            Assert.Contains("DATA EXPO \"S1\" 0 1 1.5", xpx);
            // A node has five runoff slots: the sixth catchment has none.
            Assert.Contains("DATA R_WAREA \"S1\" 0 5 1 2 3 4 5 ", xpx);
            Assert.Equal(5, xpx.Count(l => l.StartsWith("DATA R_FSCS \"S1\"")));
        }
    }
}
