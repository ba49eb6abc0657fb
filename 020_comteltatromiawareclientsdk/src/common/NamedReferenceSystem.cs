namespace com.teltatro.miaware.clientsdk.common
{
    /// <summary>
    /// Base of the industry classification codes (NACE, NAICS, SIC) a point of interest carries.
    /// </summary>
    public abstract class NamedReferenceSystem
    {
        public abstract com.teltatro.miaware.clientsdk.stub.AbstractNamedReferenceSystem toXLS();
    }
}
