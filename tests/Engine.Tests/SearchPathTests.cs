using TeltaTro.Engine;
using Xunit;

namespace Engine.Tests
{
    public class SearchPathTests
    {
        // A path that ends in a parent-directory step is normalized like one that goes on past it.
        [Fact]
        public void PathEndingInParentStepIsNormalized()
        {
            Assert.Equal(@"C:\Maps\World", SearchPath.NormalizedPath(@"C:\Maps\Europe\..\World"));
            Assert.Equal(@"C:\Maps\", SearchPath.NormalizedPath(@"C:\Maps\Europe\.."));
        }
    }
}
