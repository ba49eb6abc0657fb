/*
 * A reader whose read step reports to the validator it is given.
 */
namespace LandXmlLib.Readers
{
    public interface IValidatableReader
    {
        void ValidatedRead(IReaderValidator validator);
    }
}
