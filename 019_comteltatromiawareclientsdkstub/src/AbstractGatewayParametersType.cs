/*
 * Shared attributes for gateway location requests, inherited by the input and output parameter
 * types listed in XmlInclude. The class is abstract, so a member declared with it must hold one of
 * those subtypes, which is written with xsi:type.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InputGatewayParametersType))]    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutputGatewayParametersType))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public abstract class AbstractGatewayParametersType {
        
        public QualityOfPositionType RequestedQoP;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string requestedsrsName;
        
        /// <summary>
        /// There is no DefaultValue here, so locationType and priority are written on every
        /// serialization, even when left at their initial values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public locationType locationType = locationType.CURRENT;
        
        /// <summary>
        /// DefaultValue matches the initializer, so a ver of 1.0 is omitted on output and restored
        /// from the initializer when the attribute is absent on input.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("1.0")]
        public string ver = "1.0";
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public priorityType priority = priorityType.HIGH;
    }
}
