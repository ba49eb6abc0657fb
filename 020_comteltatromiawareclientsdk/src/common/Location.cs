namespace com.teltatro.miaware.clientsdk.common
{
    /// <summary>
    /// Base of the places a request can name: a position, an address or a point of interest.
    /// </summary>
    public abstract class Location
    {
        public abstract com.teltatro.miaware.clientsdk.stub.AbstractLocationType toXLS();
    }
}
