/*
 * Holds separate style contexts for lines, regions and points. A null context is left out of the
 * XML.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class ContextualStyleType
    {
        public StyleContextType LineContext;

        public StyleContextType RegionContext;

        public StyleContextType PointContext;
    }
}
