using System.Globalization;
using System.Threading;
using TeltaTro.FeatureProcessing;
using TeltaTro.Geometry;
using Xunit;

namespace Engine.Tests
{
    public class FeatureProcessorTests
    {
        // The buffer width goes into the buffer query as text: a comma for the decimal point would split it.
        [Fact]
        public void BufferWidthIsWrittenWithAPeriodInAnyCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                FeatureProcessor processor = new FeatureProcessor(2.5, 12, DistanceUnit.Kilometer, DistanceType.Spherical);
                Assert.Equal("2.5", processor.BufferDistance);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // A resolution out of range is mended by setting a valid one.
        [Fact]
        public void ValidResolutionIsTakenAfterAnOutOfRangeOne()
        {
            FeatureProcessor processor = new FeatureProcessor("5", 200, DistanceUnit.Meter, DistanceType.Cartesian);
            processor.BufferResolution = 24;
            Assert.Equal(24, processor.BufferResolution);
        }
    }
}
