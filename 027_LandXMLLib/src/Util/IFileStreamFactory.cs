/*
 * Creates a disposable, line-writing stream wrapper for a given file name.
 */
namespace LandXmlLib.Util
{
    public interface IFileStreamFactory
    {
        IFileStreamWrapper CreateStream(string strFileName);
    }
}
