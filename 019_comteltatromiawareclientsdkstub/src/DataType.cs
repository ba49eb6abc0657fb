using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum DataType {
        
        /// <remarks/>
        BOOLEAN,
        
        /// <remarks/>
        BYTE,
        
        /// <remarks/>
        CHAR,
        
        /// <remarks/>
        DATE,
        
        /// <remarks/>
        DATETIME,
        
        /// <remarks/>
        DECIMAL,
        
        /// <remarks/>
        DOUBLE,
        
        /// <remarks/>
        FLOAT,
        
        /// <remarks/>
        INT,
        
        /// <remarks/>
        NUMBER,
        
        /// <remarks/>
        SHORT,
        
        /// <remarks/>
        STRING,
        
        /// <remarks/>
        GEOMETRY,
        
        /// <remarks/>
        UNKNOWN,
    }
}
