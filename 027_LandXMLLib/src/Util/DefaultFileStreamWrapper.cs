/*
 * Writes lines to a real file through a StreamWriter opened in the constructor.
 */
namespace LandXmlLib.Util
{
    using System.IO;

    /// <summary>
    /// デフォルトStreamWrapper：実ファイル出力
    /// </summary>
    internal class DefaultFileStreamWrapper : IFileStreamWrapper
    {
        private readonly TextWriter _streamWriter;

        public DefaultFileStreamWrapper(string fileName)
        {
            // StreamWriter creates the file or overwrites an existing one. Lines are buffered
            // until Dispose flushes and closes the writer.
            _streamWriter = new StreamWriter(fileName);
        }

        public void WriteLine(string strLine)
        {
            _streamWriter?.WriteLine(strLine);
        }

        public void Dispose()
        {
            _streamWriter?.Dispose();
        }
    }
}
