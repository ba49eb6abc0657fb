using TeltaTro.RasterEngine.UI.ViewModels;
using Xunit;

namespace Raster.Tests
{
    /// <summary>
    /// Cloning by properties an object graph that refers back to itself.
    /// </summary>
    public class RasterCloneObjectTests
    {
        public class Node
        {
            public string Label { get; set; }
            public Node Parent { get; set; }
            public Node Child { get; set; }
        }

        [Fact]
        public void CloneObjectKeepsAChildPointingAtItsClonedParent()
        {
            var parent = new Node { Label = "p" };
            parent.Child = new Node { Label = "c", Parent = parent };

            var clone = (Node)parent.CloneObject();

            Assert.NotSame(parent, clone);
            Assert.Equal("c", clone.Child.Label);
            Assert.Same(clone, clone.Child.Parent);
        }
    }
}
