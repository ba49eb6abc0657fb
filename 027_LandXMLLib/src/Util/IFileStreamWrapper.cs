/*
 * A disposable sink that writes text one line per call; dispose it after writing.
 */
using System;

namespace LandXmlLib.Util
{
    public interface IFileStreamWrapper : IDisposable
    {
        void WriteLine(string strLine);
    }
}
