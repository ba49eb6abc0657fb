using System;
using System.Text;
using TeltaTro.Engine;

namespace TeltaTro.MapBasic.MBEncoding
{
	/// <summary>
	/// Utility Class for managing the mapping from the MI Encoding to the Win32 Code Page ID.
    /// Can also determine if the encoding type is a valid one that TeltaTro supports (this is always the case unless you are using older tables)
    /// Note that we may still be using the wrong encoding, but if we don't know the correct .NET mapping, we should use Default instead
	/// </summary>
	public class AppEncoding
	{
		private string _miCharset;
		private int _winCodePage;
        private const int _codePageForDefault = 0; // Win32 DEFAULT code page
        private const int _headerDefaultCodePage = 1252; // using ANSI instead of Default for the Header because it is hard coded as such.
        private const string _lineCharsetIdentifier = "!Charset ";

        /// <summary>
        /// gets back a string representing the TeltaTro Charset that this class is using to represent the encoding (note that it is possible to use the wrong code page even if the charset is correct).
        /// </summary>
        public string MICharset
		{
			get {return _miCharset;}
		}

        /// <summary>
        /// get back the Win32 codepage that are maps back and forth to using both the MICharset, and the .NET representation of the data.
        /// </summary>
		public int WinCodePage
		{
			get {return _winCodePage;}
		}

        /// <summary>
        /// true if the encoding type is a valid one that TeltaTro recognizes (older tables don't store this information).
        /// </summary>
        public bool ValidEncoding
        {
            get { return _validEncoding; }
        }
        private bool _validEncoding = false;

		/// <summary>
		/// converts the given TeltaTro charset to a win codepage
		/// </summary>
		/// <param name="miCharset"></param>
        public AppEncoding(string miCharset)
		{
            // Resolves the charset once at construction; MICharset and ValidEncoding are only set
            // by this lookup, so the parameterless constructor leaves them null and false.
            _winCodePage = GetWinCodePageID(miCharset);
		}

        /// <summary>
        /// Sets the win code page to the default codepage. This is for use the Applicaiton Default encoding.
        /// The Code Page ID 0 indicates DEFAULT_CHARSET and should be retained for the default code page as that is what 
        /// .NET is expecting.
        /// </summary>
        public AppEncoding()
        {
            // Code page 0 is passed straight to Encoding.GetEncoding, which treats it as the
            // system default ANSI code page.
            _winCodePage = _codePageForDefault;
        }

        /// <summary>
        /// returns the encoding map to the specified codepage
        /// Note that this calls through to the following:
        /// http://msdn.microsoft.com/en-us/library/system.text.encoding.getencoding.aspx
        /// </summary>
        /// <returns></returns>
        public Encoding GetEncoding()
        {
            // With the fallback value 0, this returns the system default encoding rather than
            // throwing for an unknown charset.
            return Encoding.GetEncoding(_winCodePage);
        }

        /// <summary>
        /// returns the ANSI Encoding used by the Header.  This is used to decode the Header of the file.
        /// The header for a .TAB file (In W-1252) appears to be fixed for western langauges.
        /// This header is <i>typically</i> in W-1252, but without any sort of report have difficult determining how it is decoded.
        /// http://msdn.microsoft.com/en-us/library/system.text.encoding.getencoding.aspx
        /// http://msdn.microsoft.com/en-us/library/system.text.encoding.ansi.aspx
        /// </summary>
        /// <returns></returns>
        public static Encoding GetHeaderEncoding()
        {
            // The header is always read as 1252, whatever charset the table declares, so header
            // text never depends on the system locale.
            return Encoding.GetEncoding(_headerDefaultCodePage);
        }

        /// <summary>
        /// returns the default encoding for the system sets the win code page to the default codepage. Note that this will return the ANSI Encoding
        /// http://msdn.microsoft.com/en-us/library/system.text.encoding.getencoding.aspx
        /// http://msdn.microsoft.com/en-us/library/system.text.encoding.aspx
        /// http://msdn.microsoft.com/en-us/library/system.text.encoding.default.aspx
        /// </summary>
        /// <returns></returns>
        public static Encoding GetDefaultEncoding()
        {
            // Static, so callers can get the default encoding without building an AppEncoding.
            return Encoding.GetEncoding(_codePageForDefault);
        }

        /// <summary>
        /// For a given MiCharset, returns the Win Code Page ID. 
        /// </summary>
        /// <param name="miCharset"></param>
        /// <returns></returns>
        private int GetWinCodePageID(string miCharset)
		{
            // Stays 0 if the lookup throws, which keeps the fallback the same as for a
            // non-positive result.
            int winCodePageID = 0;

            // trap the case where the Engine charset identifier is present.
            if (miCharset.IndexOf(_lineCharsetIdentifier) >= 0) 
            {
                // The prefix length is used as the start index, so the prefix is assumed to sit at
                // the very start; for "!Charset X" this gives "X".
                int startIndex = _lineCharsetIdentifier.Length;
                // Takes everything after the prefix, including any trailing spaces.
                _miCharset = miCharset.Substring(    startIndex, miCharset.Length - startIndex);
            }
            else // MapBasic Charset
            {
                // A bare charset name is stored as given.
                _miCharset = miCharset;
            }
            
            // make sure we got a valid Code Page back. Otherwise retry with 0, the Win32 Default code page.
            // note that at present, we return the default encoding of 0 for this case (outside of this method).
            try
            {
                // Any exception from the lookup is swallowed, and the caller gets the default code
                // page.
                winCodePageID = Utility.CodePageFromTeltaTroString(_miCharset);

                // something may be wrong
                if (winCodePageID <= 0)
                {
                    winCodePageID = _codePageForDefault;
                }
                else
                {
                    // Only a positive code page marks the encoding valid.
                    _validEncoding = true;
                }
            }
            catch
            {      
                winCodePageID = _codePageForDefault;
            }

			return winCodePageID;
		}

	} // end of class
} // end of namespace
