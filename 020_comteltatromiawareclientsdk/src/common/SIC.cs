/*
 * Holds the four SIC string fields and converts them to and from the SICType stub used for XML
 * serialization. Building from a SICType copies each field through fromXLS. Calling toXLS builds a
 * new SICType for the base class's serialization path.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common {
	/// <summary>
	/// Container class for SIC information.
	/// </summary>
	public class SIC : NamedReferenceSystem {
        private string type = null;
        private string subType = null;
        private string category = null;
        private string code = null;

        public SIC(){
        }

        public virtual string Type {
            get { return type; }
            set { type = value; }
        }

        public virtual string SubType
        {
            get { return subType; }
            set { subType = value; }
        }
        public virtual string Category
        {
            get { return category; }
            set { category = value; }
        }
        public virtual string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// sicType must not be null, because fromXLS reads its fields directly and would throw
        /// NullReferenceException.
        /// </summary>
        public SIC(SICType sicType) {
            fromXLS(sicType);
        }
  
        private void fromXLS(SICType sicType) {
            // Only non-null stub fields are copied, so a missing field leaves the property at its
            // null default.
            if(sicType.category != null)
                Category = sicType.category;
            if(sicType.code != null)
                Code = sicType.code;
            if(sicType.subType != null)
                SubType = sicType.subType;
            if(sicType.type != null)
                Type = sicType.type;
        }
        /// <summary>
        /// Converts SIC to a SIC Type suitable for XML serialization
        /// </summary>
        public override AbstractNamedReferenceSystem toXLS() {
            // A fresh SICType is built on each call, so later changes to the returned object do
            // not alter this SIC's properties.
            SICType sicType = new SICType();
            if (Category != null) {
                sicType.category = Category;
            }
            if (Code != null) {
                sicType.code = Code;
            }
            if (SubType != null) {
                sicType.subType = SubType;
            }
            if (Type != null) {
                sicType.type = Type;
            }  
            return sicType;
        }

    }
}
