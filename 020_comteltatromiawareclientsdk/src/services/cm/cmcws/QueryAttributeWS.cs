using System;

using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
 /**
 * This is a concrete class implementing the IQueryAttribute interface.
 * It is simply extend from AttributeWS and have additional properties like val.
 * @see IQueryAttribute
 */
	public class QueryAttributeWS:AttributeWS, IQueryAttribute{
		/// <summary>
		/// Value is kept as a string whatever the attribute's data type.
		/// </summary>
		private string m_value;
		private bool m_isPrimaryKey;
		
		/**
		* Constructor
		* @param name attribute name
		* @parma type attribute data type
		* @param val attribute value
		* @param isPrimaryKey boolean value indicating whether the attribute is a primary key
		*/
		public QueryAttributeWS( string name, AttributeDataType type, string val, bool isPrimaryKey ) : base( name, type ) {
			Value = val;
			IsPrimaryKey = isPrimaryKey;
		}

		public string Value {
		    get {
		        return m_value;
		    }
		    
		    set {
		        m_value = value;
		    }
		}

		public bool IsPrimaryKey {
		    get  {
		        return m_isPrimaryKey;
		    }
		    
		    set {
		        m_isPrimaryKey = value;
		    }
		}
		
		/**
		 * Creates a XLS stub class representation of this object.
		 * @return a ValuedAttributeType instance.
		 * @see com.teltatro.miaware.clientsdk.stub.ValuedAttributeType
		 */
		public ValuedAttributeType ToValuedAttributeType()  {
			ValuedAttributeType XLSAttribute = new ValuedAttributeType();
			// Converted by numeric value, so the Type and DataType enums must keep matching
			// underlying values.
			XLSAttribute.dataType = ( DataType )Enum.ToObject(typeof(DataType), Type);
			XLSAttribute.name = Name;
			XLSAttribute.primaryKey = IsPrimaryKey;
			XLSAttribute.Value = Value;
			return XLSAttribute;
		}
	}
}
