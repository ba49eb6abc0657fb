/*
 * Returns a new wrapper that writes to a real file on each call.
 */
namespace LandXmlLib.Util
{
    /// <summary>
    /// Steramを作る（デフォルト）
    /// </summary>
    internal class DefaultFileStreamFactory : IFileStreamFactory
    {
        public IFileStreamWrapper CreateStream(string strFileName)
        {
            return new DefaultFileStreamWrapper(strFileName);
        }
    }
}
