using Color = System.Drawing.Color;
using TeltaTro.Styles;
using Xunit;

namespace Engine.Tests
{
    public class CompositeStyleGridChangeTests
    {
        [Fact]
        public void ApplyingAGridStyleToACompositeRaisesItsChange()
        {
            CompositeStyle composite = new CompositeStyle();
            int changes = 0;
            composite.Changed += (sender, e) => changes++;
            GridStyle grid = new GridStyle(new[] { new Inflection(0, Color.Red), new Inflection(100, Color.Blue) });
            grid.Attributes = StyleAttributes.ImageAttributes.Grayscale;
            grid.Grayscale = true;

            composite.ApplyStyle(grid);
            Assert.Equal(1, changes);
        }
    }
}
