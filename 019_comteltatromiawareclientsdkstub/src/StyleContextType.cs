/*
 * Offers four ways to give a style: customized named, named, inline or list. This class does not
 * require that only one of them is set.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/mxp")]
    public class StyleContextType
    {
        public CustomizedNamedStyleType CustomizedNamedStyle;

        public NamedStyleType NamedStyle;

        public StyleType1 Style;

        public StyleListType StyleList;
    }
}
