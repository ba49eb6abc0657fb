/*
 * Carries an identifier value, its kind and its encoding as XML attributes, shared by the three
 * derived information types named in XmlInclude.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutputMSInformationType))]    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InputMSInformationTypeEx))]    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InputMSInformationType))]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class AbstractMSInformationType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string msIDValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MSInfo;
        
        /// <summary>
        /// Because DefaultValue equals the initializer, MSISDN is left out of the written XML and
        /// assumed when the attribute is missing on input.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(msIDType.MSISDN)]
        public msIDType msIDType = msIDType.MSISDN;
        
        /// <summary>
        /// The attribute name comes from the field, so it is written as encription; as with
        /// msIDType, the ASC default is omitted on output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(encryptionType.ASC)]
        public encryptionType encription = encryptionType.ASC;
    }
}
