using System;

namespace TeltaTro.UtilityWrapper
{
    /// <summary>
    /// Thin static facade whose members forward straight to UtilityImpl, so any behavior or failure
    /// on null or unknown input comes from that type.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Concatenates the thread ID to a filename. Before allocating a memory stream the thread ID associated for
        /// that memory site should be concatenated into its name. 
        /// </summary>
        public static String ConcatThreadID(String filename, String fileExt)
        {
            return UtilityImpl.ConcatThreadID(filename, fileExt);
        }

        /// <summary>
        /// Given a TeltaTro character set string returns its matching code page.
        /// </summary>
        /// <param name="charset">One of the TeltaTro character sets</param>
        /// <returns>The code page encoding associated to the TeltaTro character set</returns>
        public static int CodePageFromTeltaTroString(String charset)
        {
            // The mapping from character-set name to code page lives in UtilityImpl; this method
            // adds no checks of its own.
            return UtilityImpl.CodePageFromTeltaTroString(charset);
        }
    }
}
