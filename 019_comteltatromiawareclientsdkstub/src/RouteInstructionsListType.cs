/*
 * Route instructions in the opengis namespace, plus an extension that adds teltatro
 * RouteInstructionExtra elements. Every list is written as repeated sibling elements with no
 * wrapper.
 */
#pragma warning disable 1591

namespace com.teltatro.miaware.clientsdk.stub {
    
    [System.Xml.Serialization.XmlType(Namespace="http://www.opengis.net/xls")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteInstructionsListTypeEx))]
    public class RouteInstructionsListType : AbstractDataType {
        
        [System.Xml.Serialization.XmlElementAttribute("RouteInstruction")]
        public RouteInstructionType[] RouteInstruction;
        
        [System.Xml.Serialization.XmlElementAttribute("RouteInstructionAdvance")]
        public RouteInstructionAdvanceType[] RouteInstructionAdvance;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang;
        
        /// <summary>
        /// format starts as text/plain and has no Specified flag, so it is always written. A
        /// document that leaves it out reads back as text/plain.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string format = "text/plain";
    }

    /// <summary>
    /// Adds RouteInstructionExtra elements in the teltatro namespace next to the base instructions.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace="http://www.teltatro.com/xls")]
    public class RouteInstructionsListTypeEx : RouteInstructionsListType {
        
        /// <summary>
        /// In the output these come after the inherited RouteInstruction and
        /// RouteInstructionAdvance elements, and no code here links an extra to an instruction by
        /// position.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RouteInstructionExtra")]
        public RouteInstructionExtraType[] RouteInstructionExtra;
    }
}

#pragma warning restore 1591
