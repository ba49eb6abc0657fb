namespace com.teltatro.miaware.clientsdk.common {
    using System;
    
    
    /// <summary>
    /// The AttributeDefinition element is an XML representation of the
    /// attributes database metadata. An attribute is comparable to a 
    /// data column.
    /// </summary>
    public class AttributeDefinition {        

        /// <summary>
        /// Sets or gets the id of the current <c>AttributeDefinition</c>.
        /// </summary>
        public virtual string Id {
            get {
                return this.m_id;
            }
            set {
                this.m_id = value;
            }
        }        

        /// <summary>
        /// Sets or gets the default value of the
        /// current <c>AttributeDefinition</c>.
        /// </summary>
        public virtual string DefaultValue {
            get {
                return this.m_defaultValue;
            }
            set {
                this.m_defaultValue = value;
            }
        }

        /// <summary>
        /// Sets or gets the name of the
        /// current <c>AttributeDefinition</c>.
        /// </summary>
        public virtual string Name {
            get {
                return this.m_name;
            }
            set {
                this.m_name = value;
            }
        }

        /// <summary>
        /// Sets or gets the type of the current
        /// <c>AttributeDefinition</c>.
        /// </summary>
        public virtual string Type {
            get {
                return this.m_type;
            }
            set {
                this.m_type = value;
            }
        }

        /// <summary>
        /// Sets or return the unit of measure.
        /// </summary>
        public virtual string Uom {
            get {
                return this.m_uom;
            }
            set {
                this.m_uom = value;
            }
        }

        private string m_id = null;

        private string m_defaultValue = null;

        private string m_name = null;

        private string m_type = null;

        private string m_uom = null;

        /// <summary>
        /// Constructor of <c>AttributeDefinition</c> based on
        /// <c>AttributeDefinitionType</c>.
        /// </summary>
        /// <param name="adt">
        /// an AttributeDefinitionType (Soap-Enc-ish) object
        /// </param>
        internal AttributeDefinition(com.teltatro.miaware.clientsdk.stub.AttributeDefinitionType adt) {
            // A null stub leaves all five values null, with no exception thrown.
            if (adt != null) {
                this.m_defaultValue = adt.defaultValue;
                this.m_id = adt.id;
                this.m_name = adt.name;
                this.m_type = adt.type;
                this.m_uom = adt.uom;
            }
        }

        /// <summary>
        /// Constructor of an <c>AttributeDefinition</c>
        /// based on two strings (the name and type of the new 
        /// <c>AttributeDefinition</c>).
        /// </summary>
        /// <param name="name">
        /// A given string containing the name of the <c>AttributeDefinition</c>.
        /// </param>
        /// <param name="type">
        /// A given string containing the type of the <c>AttributeDefinition</c>.
        /// </param>
        public AttributeDefinition(String name, String type) {
            // Id, default value and unit of measure stay null.
            this.m_name = name;
            this.m_type = type;
        }
    }
}
