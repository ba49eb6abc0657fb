namespace com.teltatro.miaware.clientsdk.services.cogo
{
    /// <summary>
    /// Base of the calculations a cogo request carries; RequestCalculation places each by its
    /// type.
    /// </summary>
    public abstract class CogoCalculation
    {
    }
}
