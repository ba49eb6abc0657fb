using System.IO;
using System.Linq;
using TeltaTro.RasterEngine.Models;
using TeltaTro.RasterEngine.UI;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// Rules of the raster tools' helpers (067) that need no WPF: comparing colour stretches,
    /// deep cloning, the suggested output name, and the compression level switch.
    /// </summary>
    public class RasterStretchCloneAndValueTests
    {
        [Fact]
        public void CustomStretchesWithoutSubTypeCompareAndACustomTransformIsNotLinear()
        {
            var custom = new ColorStretchInfo { DataTransformType = DataTransformMethodType.Custom, UserDefinedBreakType = BreakType.Absolute };
            Assert.True(custom.Equals(new ColorStretchInfo { DataTransformType = DataTransformMethodType.Custom, UserDefinedBreakType = BreakType.Absolute }));

            var linear = new ColorStretchInfo { DataTransformType = DataTransformMethodType.Linear };
            Assert.False(linear.Equals(new RasterTransform { DataTransformMethod = DataTransformMethodType.Custom }));
        }

        private class Shape
        {
            private readonly int _id;
            protected Shape(int id) { _id = id; }
            public int Id { get { return _id; } }
        }

        private class Square : Shape
        {
            public Square(int id) : base(id) { }
            public double[] Sides;
        }

        [Fact]
        public void DeepCloneMakesANewObjectWithItsBaseFields()
        {
            var square = new Square(7) { Sides = new double[] { 2, 2 } };
            Square clone = square.DeepClone();

            Assert.NotSame(square, clone);
            Assert.Equal(7, clone.Id);
            Assert.NotSame(square.Sides, clone.Sides);
            Assert.Equal(square.Sides, clone.Sides);
        }

        [Fact]
        public void SuggestedOutputNameKeepsASupportedExtensionInAnyCase()
        {
            var constraints = new OutputSelectorConstraints
            {
                SupportedExts = new[] { FileExtensions.mrr, FileExtensions.tif },
                SuggestedFileName = Path.Combine("data", "dem.TIF")
            };
            Assert.Equal(".TIF", Path.GetExtension(constraints.SuggestedFileName));
        }

        [Fact]
        public void LevelSupportFollowsTheChosenCompressionOption()
        {
            var compression = new CompressionOptionViewModel();
            compression.PopulateCompressionType(".tif");
            Assert.True(compression.IsCompressionLevelSupported);

            var options = compression.CompressionOptions;
            options.SelectedIndex = options.ItemSource.IndexOf(options.ItemSource.First(x => x.Key == "TIFF_PACKBITS"));
            Assert.False(compression.IsCompressionLevelSupported);
        }
    }
}
