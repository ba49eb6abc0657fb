using System.Linq;
using LandXmlLib;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.Enums;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.StructTypes;
using Xunit;

namespace LandXml.Tests
{
    /// <summary>
    /// An element written self-closing, with attributes only or with nothing, is read as the same
    /// element written with an end tag.
    /// </summary>
    public class SelfClosingElementsTests
    {
        [Fact]
        public void StructureKeepsItsSelfClosingShapeAndFlow()
        {
            var structs = new Api(new ReaderContext("structs.xml")).Reader.GetPipeNetworks()[0].PipeNetwork[0].Structs.Struct;

            Assert.Equal(StructItemsType.RectStruct, structs[0].ItemElementName);
            Assert.Equal(1.2, Assert.IsType<RectangularStruct>(structs[0].Item).Width);
            Assert.Equal(8.5, structs[0].StructFlow.HglIn);
            Assert.Equal(StructItemsType.OutletStruct, structs[1].ItemElementName);
            Assert.IsType<OutletStruct>(structs[1].Item);
        }

        [Fact]
        public void DefinitionAfterAnEmptySourceDataExportsAsTin()
        {
            var context = new ReaderContext("structs.xml");
            new Api(context).CreateIcmTinFromDefinition();

            Assert.Equal(new[] { "TRI", "62536", "1", "1", "1 2 3 -1 -1 -1" }, context.OutputLines().Reverse().Take(5).Reverse());
        }
    }
}
