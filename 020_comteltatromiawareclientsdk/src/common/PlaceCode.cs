namespace com.teltatro.miaware.clientsdk.common
{
    using stub=com.teltatro.miaware.clientsdk.stub;

    /// <summary>
    /// This class holds the name or value of a PlaceCode.  An example is 
    /// FCode or GNIS.  Used in the flexible address model.
    /// </summary>
    /// <seealso cref="IPlaceNameCode">
    /// </seealso>
    public class PlaceCode
    {
        private string m_Value;
        public string Value
        {
            get
            {
                return m_Value;
            }

            set
            {
                m_Value = value;
            }

        }

        /// <summary>
        /// Defaults to FCode, so a code built without a type is sent as FCode.
        /// </summary>
        private stub.PlaceCodeTypeName m_PlaceCodeType = stub.PlaceCodeTypeName.FCode;
        public stub.PlaceCodeTypeName PlaceCodeType
        {
            get
            {
                return m_PlaceCodeType;
            }

            set
            {
                m_PlaceCodeType = value;
            }
        }

        public PlaceCode() { }

        /// <summary>
        /// Only the type is set here; Value stays null until assigned.
        /// </summary>
        public PlaceCode(stub.PlaceCodeTypeName type)
        {
            this.m_PlaceCodeType = type;
        }

        /// <summary>
        /// pT must be non-null. Both fields are copied without null checks.
        /// </summary>
        public PlaceCode(stub.PlaceCodeType pT)
        {
            Value = pT.Value;
            this.PlaceCodeType = pT.type;
        }

        public stub.PlaceCodeType toXLS()
        {
            // Type and Value are always written, including a null Value.
            stub.PlaceCodeType xlsPC = new stub.PlaceCodeType();

            xlsPC.type = PlaceCodeType;
            xlsPC.Value = Value;

            return xlsPC;
        }
    }
}
