namespace com.teltatro.miaware.clientsdk.common
{
    using stub=com.teltatro.miaware.clientsdk.stub;

    /// <summary>
    /// This class holds the name or value of a NamedPlace.  An example is 
    /// "Colorado Springs" where the NamedPlaceClassification is "Municipality".
    /// Used in the flexible address model.
    /// </summary>
    /// <seealso cref="IPlaceNameCode">
    /// </seealso>
    public class NamedPlace
    {
        /// <summary>
        /// Unless set, this holds the enum's zero value, not a null.
        /// </summary>
        private stub.NamedPlaceClassification m_NamedPlaceClassification;
        public virtual stub.NamedPlaceClassification NamedPlaceClassification
        {
            get
            {
                return m_NamedPlaceClassification;
            }

            set
            {
                this.m_NamedPlaceClassification = value;
            }
        }

        private string m_Value;
        public string Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                this.m_Value = value;
            }
        }


        public NamedPlace() { }

        /// <summary>
        /// The argument order is classification first, then value.
        /// </summary>
        public NamedPlace(stub.NamedPlaceClassification type, string val)
        {
            Value = val;
            NamedPlaceClassification = type;
        }

        /// <summary>
        /// npT must be non-null. A null Value is copied as-is.
        /// </summary>
        public NamedPlace(stub.NamedPlaceType npT)
        {
            Value = npT.Value;
            NamedPlaceClassification = npT.type;
        }

        public stub.NamedPlaceType toXLS()
        {
            // Both fields are always written, so a null Value passes through to the XML type
            // unchanged.
            stub.NamedPlaceType xlsNP = new stub.NamedPlaceType();

            xlsNP.type = NamedPlaceClassification;
            xlsNP.Value = Value;

            return xlsNP;
        }
    }
}
