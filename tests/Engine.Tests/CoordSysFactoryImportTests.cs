using System.IO;
using System.Xml;
using TeltaTro.Geometry;
using Xunit;

namespace Engine.Tests
{
    public class CoordSysFactoryImportTests
    {
        // The shipped coordinate system set writes no category for its entries. Adding it to a factory that holds the
        // same entries keeps one of each.
        [Fact]
        public void AddingASetWithoutCategoriesSkipsTheEntriesAlreadyHeld()
        {
            string set = Path.Combine(Path.GetDirectoryName(typeof(CoordSysFactoryImportTests).Assembly.Location), "TeltaTroCoordinateSystemSet.xml");
            string saved = Path.GetTempFileName();
            try
            {
                CoordSysFactory factory = new CoordSysFactory(set);
                factory.AddProjectionFile(set);
                factory.SaveProjectionFile(saved);

                XmlDocument doc = new XmlDocument();
                doc.Load(saved);
                Assert.Equal(3, doc.DocumentElement.ChildNodes.Count);
            }
            finally
            {
                File.Delete(saved);
            }
        }
    }
}
