using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum DatabaseEnumType {
        
        /// <remarks/>
        Oracle,
        
        /// <remarks/>
        Informix,
        
        /// <remarks/>
        DB2,
        
        /// <remarks/>
        SQLServer,
        
        /// <remarks/>
        Access,
        
        /// <remarks/>
        MySQL,
        
        /// <remarks/>
        GenericJDBCXY,
        
        /// <remarks/>
        Other,
    }
}
