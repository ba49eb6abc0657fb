using System.Xml;

namespace LandXmlLib.Readers.Surfaces
{
    /// <summary>
    /// Reads the element the reader is on with the reader its name calls for, into parentPoco,
    /// and hands the validator on. An element with no reader of its own is passed over up to its
    /// end tag, so the caller's read stays in step.
    /// </summary>
    internal class LandXmlSurfacesReader : IBaseObjectReader
    {
        private readonly XmlReader _reader;
        private readonly string _name;
        private readonly object _parentPoco;
        private readonly IReaderValidator _validator;

        public LandXmlSurfacesReader(XmlReader reader, string name, object parentPoco, IReaderValidator validator)
        {
            _reader = reader;
            _name = name;
            _parentPoco = parentPoco;
            _validator = validator;
        }

        public void Read()
        {
            IValidatableReader objectReader = CreateReader();
            if (objectReader != null)
            {
                objectReader.ValidatedRead(_validator);
            }
            else if (!_reader.IsEmptyElement)
            {
                var depth = _reader.Depth;
                while (_reader.Read() && !(_reader.NodeType == XmlNodeType.EndElement && _reader.Depth == depth))
                {
                }
            }
        }

        private IValidatableReader CreateReader()
        {
            switch (_name)
            {
                case "Surfaces": return new SurfacesReader(_reader, _parentPoco);
                case "Surface": return new SurfaceReader(_reader, _parentPoco);
                case "Definition": return new DefinitionReader(_reader, _parentPoco);
                case "Pnts": return new PntsReader(_reader, _parentPoco);
                case "P": return new PReader(_reader, _parentPoco);
                case "Faces": return new FacesReader(_reader, _parentPoco);
                case "F": return new FReader(_reader, _parentPoco);
                case "SourceData": return new SourceDataReader(_reader, _parentPoco);
                case "Boundaries": return new BoundariesReader(_reader, _parentPoco);
                case "Boundary": return new BoundaryReader(_reader, _parentPoco);
                case "Breaklines": return new BreaklinesReader(_reader, _parentPoco);
                case "Breakline": return new BreaklineReader(_reader, _parentPoco);
                case "Contours": return new ContoursReader(_reader, _parentPoco);
                case "Contour": return new ContourReader(_reader, _parentPoco);
                case "DataPoints": return new DataPointsReader(_reader, _parentPoco);
                default: return null;
            }
        }
    }
}
