/*
 * Describes runtime parameters. Each has a name, description, default value, type name and
 * mandatory flag, all as attributes. The list type holds them as repeated RuntimeParameter
 * elements.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class RuntimeParameterType
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string defaultValue;

        /// <summary>
        /// type starts as string and is always written, even when never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type = "string";

        /// <summary>
        /// With no Specified flag, isMandatory is written even when false, and a missing attribute
        /// reads back as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isMandatory = false;
    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class RuntimeParameterListType
    {
        [System.Xml.Serialization.XmlElementAttribute("RuntimeParameter")]
        public RuntimeParameterType[] RuntimeParameter;
    }
}

#pragma warning restore 1591
