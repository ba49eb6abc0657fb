/*
 * Represents a NACE classification code, made of class, description, division and group strings,
 * as one kind of NamedReferenceSystem carried in POI attribute lists. The stub constructor copies
 * non-null fields through fromXLS. toXLS builds a new NACEType from whichever fields are non-null,
 * so fields that are null stay unset after a round trip.
 */
namespace com.teltatro.miaware.clientsdk.common
{
    using stub=com.teltatro.miaware.clientsdk.stub;
 
    /// <summary>
    /// Container for NACE reference codes by ref codes available in XLS 
    /// message
    /// </summary>
    public class NACE : NamedReferenceSystem
    {
        public NACE() { }

        public NACE(stub.NACEType naceType)
        {
            // fromXLS accepts a null naceType and then leaves every field null.
            fromXLS(naceType);
        }

        private string division = null;
		
        virtual public string Division
        {
            get
            {
                return division;
            }

            set
            {
                this.division = value;
            }
        }

        private string group = null;
		
        virtual public string Group
        {
            get
            {
                return group;
            }

            set
            {
                this.group = value;
            }
        }

        private string description = null;
		
        virtual public string Description
        {
            get
            {
                return description;
            }

            set
            {
                this.description = value;
            }
        }

        private string cls = null;
		
        virtual public string Class
        {
            get
            {
                return cls;
            }

            set
            {
                this.cls = value;
            }
        }
		
		/// <summary>	
		///  Method for transforming this object to a XML representation defined by
		/// XLS paradigms.
		/// </summary>	
		/// <returns> The XLS element.
		/// </returns>
		public override stub.AbstractNamedReferenceSystem toXLS()
		{
			// A new stub is built on each call. Only non-null values are copied, and the stub's
			// other fields are left untouched.
			stub.NACEType nace = new stub.NACEType();
			if (Class != null)
			{
                nace.@class = Class;
			}
			if (Description != null)
			{
				nace.description = Description;
			}
			if (Division != null)
			{
				nace.division = Division;
			}
			if (Group != null)
			{
				nace.group = Group;
			}
			return nace;
		}
		
        /// <summary>	
        /// Method for setting XLS paradigm element values in this object.
        /// </summary>	
        /// <param name="naceType">The XLS element.
        /// </param>
        private void fromXLS(stub.NACEType naceType)
        {
            if (naceType != null)
            {
                if (naceType.@class != null)
                {
                    Class = naceType.@class;
                }
                if (naceType.description != null)
                {
                    Description = naceType.description;
                }
                if (naceType.division != null)
                {
                    Division = naceType.division;
                }
                if (naceType.group != null)
                {
                    Group = naceType.group;
                }
            }
        }
    }
}
