/*
 * Represents a NAICS classification, made of category, type and sub-type strings, as a
 * NamedReferenceSystem. It converts from and to the stub NAICSType, and both directions copy only
 * non-null values.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using System;
    using stub=com.teltatro.miaware.clientsdk.stub;

    /// <summary>
    /// Container for NAICS reference codes by ref codes available in XLS 
    /// message.
    /// </summary>
    public class NAICS : NamedReferenceSystem
    {
        public NAICS() { }

        /// <summary>
        /// Requires a non-null n_type, because it is dereferenced without a check.
        /// </summary>
        public NAICS(stub.NAICSType n_type)
        {
            if (n_type.category != null)
                this.Category = n_type.category;
            if (n_type.type != null)
                this.Type = n_type.type;
            if (n_type.subType != null)
                this.SubType = n_type.subType;
        }

        private string type = null;
		
        virtual public string Type
        {
            get
            {
                return type;
            }

            set
            {
                this.type = value;
            }
        }

        private string subType = null;
		
        virtual public string SubType
        {
            get
            {
                return subType;
            }

            set
            {
                this.subType = value;
            }
        }

        private string category = null;
		
        virtual public string Category
        {
            get
            {
                return category;
            }

            set
            {
                this.category = value;
            }
        }
		
		/// <summary>	
		/// Method for transforming this object to an XML representation defined by
		/// XLS paradigms.
		/// </summary>	
		/// <returns> The XLS element.
		/// </returns>
		public override stub.AbstractNamedReferenceSystem toXLS()
		{
			stub.NAICSType data = new stub.NAICSType();
			// The null checks read the fields, but the values are copied through the virtual
			// properties. Both give the same values unless a subclass overrides the getters.
			if (category != null)
			{
				data.category = Category;
			}
			if (type != null)
			{
				data.type = Type;
			}
			if (subType != null)
			{
				data.subType = SubType;
			}
			return data;
		}
    }
}
