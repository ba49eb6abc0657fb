using System.IO;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;
using Xunit;

namespace LocationServices.Tests
{
    public class CmcDataAdapterTests
    {
        // 019: a content's data adapter holds its definition (content name and adapter choice) and
        // is written and read back by the XML serializer.
        [Fact]
        public void ADataAdapterWithItsDefinitionSerialisesAndReadsBack()
        {
            var serializer = new XmlSerializer(typeof(CMCDataAdapterType));
            var adapter = new CMCDataAdapterType { id = "a1", DataAdapterDefinitionType = new DataAdapterDefinitionType { ContentName = "Roads" } };

            var text = new StringWriter();
            serializer.Serialize(text, adapter);
            var read = (CMCDataAdapterType)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal("a1", read.id);
            Assert.Equal("Roads", Assert.IsType<DataAdapterDefinitionType>(read.DataAdapterDefinitionType).ContentName);
        }
    }
}
