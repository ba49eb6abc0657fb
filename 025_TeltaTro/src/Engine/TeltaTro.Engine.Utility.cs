using System.Resources;
using System.Web;
using TeltaTro.ApplicationWrapper;
using TeltaTro.Data;
using TeltaTro.DataAccessWrapper;
using TeltaTro.SelectionWrapper;
using TeltaTro.Persistence;
using TeltaTro.UtilityWrapper;
using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Engine
{
    /// <summary>
    /// Summary description for Utility.
    /// </summary>
    public sealed class Utility
	{
        /// <summary>
        /// Gets the code page from the charset string in the TAB file.
        /// </summary>
        /// <param name="charset">charset spring from TAB file header.</param>
        /// <returns>the code page associated with the charset.</returns>
        public static int CodePageFromTeltaTroString(string charset)
        {
            // Charset names are mapped to code pages by the engine wrapper; this class only
            // exposes that mapping publicly.
            return UtilityWrapper.Utility.CodePageFromTeltaTroString(charset);
        }

        /// <summary>
        /// Private constructor: the class only holds static members.
        /// </summary>
        private Utility()
		{
		}
	}
}
