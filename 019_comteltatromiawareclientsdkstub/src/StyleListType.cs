/*
 * List of styles with a drawMode attribute that starts as feature and is always written.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/mxp")]
    public class StyleListType
    {
        /// <summary>
        /// Items are typed as object, so each is written as a _Style element with xsi:type. An item
        /// whose type the serializer does not know makes serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("_Style")]
        public object[] _Style;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DrawModeType drawMode = DrawModeType.feature;
    }
}

#pragma warning restore 1591
