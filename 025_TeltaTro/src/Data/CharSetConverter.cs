/*
 * Converts between CharSet enumeration values and text encoding names, in both directions and with
 * no shared state. ToString picks one fixed name for each listed value with a switch. ToCharSet
 * lowercases its input and tests it against the same names in turn. Every name that ToString
 * returns is matched again by ToCharSet, so a value written out as a name reads back as the same
 * value. Both methods throw NotSupportedException when there is no match, with a message taken
 * from the current session's resources.
 */
using System;

namespace TeltaTro.Data
{
	/// <summary>
	/// Used to convert character encoding names to/from TeltaTro.Data.CharSets.  Used to support the charset_os_name
	/// and charset_sys_name table properties.
	/// </summary>
	internal class CharSetConverter
	{
        #region CharSet Enumeration Accessors

        /// <summary>
        /// Returns the single name listed for the value. Because ToCharSet matches these same
        /// strings, any name added or changed here must be changed there too, or the value will no
        /// longer read back.
        /// </summary>
        internal static string ToString( CharSet c )
        {
            // Values with no case here, such as an integer cast to CharSet outside the listed
            // members, fall through to the default branch and throw rather than return a name.
            switch( c )
            {
                case CharSet.Neutral:
                    return "ascii-7";
                case CharSet.ISO88591:
                    return "iso-8859-1";
                case CharSet.ISO88592:
                    return "iso-8859-2";
                case CharSet.ISO88593:
                    return "iso-8859-3";
                case CharSet.ISO88594:
                    return "iso-8859-4";
                case CharSet.ISO88595:
                    return "iso-8859-5";
                case CharSet.ISO88596:
                    return "iso-8859-6";
                case CharSet.ISO88597:
                    return "iso-8859-7";
                case CharSet.ISO88598:
                    return "iso-8859-8";
                case CharSet.ISO88599:
                    return "iso-8859-9";
                // The Windows code page numbers do not follow the order of the enum members:
                // WLatin1 is 1252 while WLatin2 is 1250, and WArabic (1256) comes before WCyrillic
                // (1251). Check each number against its member rather than against its neighbours.
                case CharSet.WLatin1:
                    return "windows-1252";
                case CharSet.WLatin2:
                    return "windows-1250";
                case CharSet.WArabic:
                    return "windows-1256";
                case CharSet.WCyrillic:
                    return "windows-1251";
                case CharSet.WGreek:
                    return "windows-1253";
                case CharSet.WHebrew:
                    return "windows-1255";
                case CharSet.WTurkish:
                    return "windows-1254";
                case CharSet.WTChinese:
                    return "windows-950";
                case CharSet.WSChinese:
                    return "windows-936";
                case CharSet.WJapanese:
                    return "windows-932";
                case CharSet.WKorean:
                    return "windows-949";
                case CharSet.MRoman:
                    return "mac-roman";
                case CharSet.MArabic:
                    return "mac-arabic";
                case CharSet.MGreek:
                    return "mac-greek";
                case CharSet.MHebrew:
                    return "mac-hebrew";
                case CharSet.MCentEuro:
                    // ToCharSet tests this exact spelling, so it must stay the same in both
                    // methods.
                    return "mac-centraleurroman";
                case CharSet.MCroatian:
                    return "mac-croatian";
                case CharSet.MCyrillic:
                    return "mac-cyrillic";
                case CharSet.MIcelandic:
                    return "mac-icelandic";
                case CharSet.MThai:
                    return "mac-thai";
                case CharSet.MTurkish:
                    return "mac-turkish";
                case CharSet.MTChinese:
                    return "mac-chinesetrad";
                case CharSet.MJapanese:
                    return "mac-japanese";
                case CharSet.MKorean:
                    return "mac-korean";
                // The CP members are written out with an "ibm" prefix followed by the same code
                // page number, for example CP437 becomes "ibm437".
                case CharSet.CP437:
                    return "ibm437";
                case CharSet.CP850:
                    return "ibm850";
                case CharSet.CP852:
                    return "ibm852";
                case CharSet.CP857:
                    return "ibm857";
                case CharSet.CP860:
                    return "ibm860";
                case CharSet.CP861:
                    return "ibm861";
                case CharSet.CP863:
                    return "ibm863";
                case CharSet.CP865:
                    return "ibm865";
                case CharSet.CP855:
                    return "ibm855";
                case CharSet.CP864:
                    return "ibm864";
                case CharSet.CP869:
                    return "ibm869";
                // Lics and the three Lmbcs members map to their lowercase member names; "lmbcs",
                // "lmbcs1" and "lmbcs2" are distinct strings, so each one reads back to its own
                // member.
                case CharSet.Lics:
                    return "lics";
                case CharSet.Lmbcs:
                    return "lmbcs";
                case CharSet.Lmbcs1:
                    return "lmbcs1";
                case CharSet.Lmbcs2:
                    return "lmbcs2";
                // The simplified Chinese Mac name is listed here, apart from the other mac names;
                // the position has no effect on the result.
                case CharSet.MSChinese:
                    return "mac-chinesesimp";
                case CharSet.UTChinese:
                    return "big5";
                case CharSet.USChinese:
                    return "gb2312";
                case CharSet.UJapanese:
                    return "iso-2022-jp";
                case CharSet.UKorean:
                    return "iso-2022-kr";
                case CharSet.WThai:
                    return "windows-874";
                case CharSet.WBalticRim:
                    return "windows-1257";
                case CharSet.WVietnamese:
                    return "windows-1258";
                // These two are the only names returned in uppercase. ToCharSet still recognises
                // them because it lowercases its input first: "UTF-8" becomes "utf-8".
                case CharSet.UTF8:
                    return "UTF-8";
                case CharSet.UTF16:
                    return "UTF-16";
                default:
                    // The message key is passed the enum's own text form of the value, so the
                    // message shows the unmatched member or number.
                    throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.UnknownCharset", c.ToString()));			
            }
        }

        /// <summary>
        /// Maps a name back to its CharSet value. The input must not be null, because ToLower is
        /// called on it directly. Apart from case, the match is exact: no whitespace is trimmed, so
        /// " utf-8" does not match.
        /// </summary>
        internal static CharSet ToCharSet(string charsetString )
        {
            // Lowercasing makes the tests below case-insensitive. For example, "Windows-1252"
            // becomes "windows-1252" and returns WLatin1.
            string lowCaseCharsetStr = charsetString.ToLower();

            // Compare.
            //
            if (lowCaseCharsetStr.Equals("ascii-7"))
                return CharSet.Neutral;
            // The tests run in order and the first match returns. Each string appears only once,
            // so the order never changes which value is returned.
            if (lowCaseCharsetStr.Equals("iso-8859-1"))
                return CharSet.ISO88591;
            if (lowCaseCharsetStr.Equals("iso-8859-2"))
                return CharSet.ISO88592;
            if (lowCaseCharsetStr.Equals("iso-8859-3"))
                return CharSet.ISO88593;
            if (lowCaseCharsetStr.Equals("iso-8859-4"))
                return CharSet.ISO88594;
            if (lowCaseCharsetStr.Equals("iso-8859-5"))
                return CharSet.ISO88595;
            if (lowCaseCharsetStr.Equals("iso-8859-6"))
                return CharSet.ISO88596;
            if (lowCaseCharsetStr.Equals("iso-8859-7"))
                return CharSet.ISO88597;
            if (lowCaseCharsetStr.Equals("iso-8859-8"))
                return CharSet.ISO88598;
            if (lowCaseCharsetStr.Equals("iso-8859-9"))
                return CharSet.ISO88599;
            if (lowCaseCharsetStr.Equals("windows-1252"))
                return CharSet.WLatin1;
            if (lowCaseCharsetStr.Equals("windows-1250"))
                return CharSet.WLatin2;
            if (lowCaseCharsetStr.Equals("windows-1256"))
                return CharSet.WArabic;
            if (lowCaseCharsetStr.Equals("windows-1251"))
                return CharSet.WCyrillic;
            if (lowCaseCharsetStr.Equals("windows-1253"))
                return CharSet.WGreek;
            if (lowCaseCharsetStr.Equals("windows-1255"))
                return CharSet.WHebrew;
            if (lowCaseCharsetStr.Equals("windows-1254"))
                return CharSet.WTurkish;
            if (lowCaseCharsetStr.Equals("windows-950"))
                return CharSet.WTChinese;
            if (lowCaseCharsetStr.Equals("windows-936"))
                return CharSet.WSChinese;
            if (lowCaseCharsetStr.Equals("windows-932"))
                return CharSet.WJapanese;
            if (lowCaseCharsetStr.Equals("windows-949"))
                return CharSet.WKorean;
            if (lowCaseCharsetStr.Equals("mac-roman"))
                return CharSet.MRoman;
            if (lowCaseCharsetStr.Equals("mac-arabic"))
                return CharSet.MArabic;
            if (lowCaseCharsetStr.Equals("mac-greek"))
                return CharSet.MGreek;
            if (lowCaseCharsetStr.Equals("mac-hebrew"))
                return CharSet.MHebrew;
            // This must match the string that ToString returns for MCentEuro character for
            // character.
            if (lowCaseCharsetStr.Equals("mac-centraleurroman"))
                return CharSet.MCentEuro;
            if (lowCaseCharsetStr.Equals("mac-croatian"))
                return CharSet.MCroatian;
            if (lowCaseCharsetStr.Equals("mac-cyrillic"))
                return CharSet.MCyrillic;
            if (lowCaseCharsetStr.Equals("mac-icelandic"))
                return CharSet.MIcelandic;
            if (lowCaseCharsetStr.Equals("mac-thai"))
                return CharSet.MThai;
            if (lowCaseCharsetStr.Equals("mac-turkish"))
                return CharSet.MTurkish;
            if (lowCaseCharsetStr.Equals("mac-chinesetrad"))
                return CharSet.MTChinese;
            if (lowCaseCharsetStr.Equals("mac-japanese"))
                return CharSet.MJapanese;
            if (lowCaseCharsetStr.Equals("mac-korean"))
                return CharSet.MKorean;
            if (lowCaseCharsetStr.Equals("ibm437"))
                return CharSet.CP437;
            if (lowCaseCharsetStr.Equals("ibm850"))
                return CharSet.CP850;
            if (lowCaseCharsetStr.Equals("ibm852"))
                return CharSet.CP852;
            if (lowCaseCharsetStr.Equals("ibm857"))
                return CharSet.CP857;
            if (lowCaseCharsetStr.Equals("ibm860"))
                return CharSet.CP860;
            if (lowCaseCharsetStr.Equals("ibm861"))
                return CharSet.CP861;
            if (lowCaseCharsetStr.Equals("ibm863"))
                return CharSet.CP863;
            if (lowCaseCharsetStr.Equals("ibm865"))
                return CharSet.CP865;
            if (lowCaseCharsetStr.Equals("ibm855"))
                return CharSet.CP855;
            if (lowCaseCharsetStr.Equals("ibm864"))
                return CharSet.CP864;
            if (lowCaseCharsetStr.Equals("ibm869"))
                return CharSet.CP869;
            if (lowCaseCharsetStr.Equals("lics"))
                return CharSet.Lics;
            if (lowCaseCharsetStr.Equals("lmbcs"))
                return CharSet.Lmbcs;
            if (lowCaseCharsetStr.Equals("lmbcs1"))
                return CharSet.Lmbcs1;
            if (lowCaseCharsetStr.Equals("lmbcs2"))
                return CharSet.Lmbcs2;
            // Listed out of family order to match its place in ToString; the position does not
            // change the result.
            if (lowCaseCharsetStr.Equals("mac-chinesesimp"))
                return CharSet.MSChinese;
            // The unprefixed Chinese names map to the U members: "big5" gives UTChinese and
            // "gb2312" gives USChinese.
            if (lowCaseCharsetStr.Equals("big5"))
                return CharSet.UTChinese;
            if (lowCaseCharsetStr.Equals("gb2312"))
                return CharSet.USChinese;
            // The two iso-2022 names give UJapanese and UKorean; they are separate from the
            // iso-8859 series above.
            if (lowCaseCharsetStr.Equals("iso-2022-jp"))
                return CharSet.UJapanese;
            if (lowCaseCharsetStr.Equals("iso-2022-kr"))
                return CharSet.UKorean;
            if (lowCaseCharsetStr.Equals("windows-874"))
                return CharSet.WThai;
            if (lowCaseCharsetStr.Equals("windows-1257"))
                return CharSet.WBalticRim;
            if (lowCaseCharsetStr.Equals("windows-1258"))
                return CharSet.WVietnamese;
            // Both UTF-8 and UTF-16 accept a hyphenated and an unhyphenated spelling. ToString
            // only ever produces the hyphenated uppercase form, so "utf8" and "utf16" are accepted
            // on input but never written back out.
            if (lowCaseCharsetStr.Equals("utf-8"))
                return CharSet.UTF8;
            if (lowCaseCharsetStr.Equals("utf8"))
                return CharSet.UTF8;
            if (lowCaseCharsetStr.Equals("utf-16"))
                return CharSet.UTF16;
            if (lowCaseCharsetStr.Equals("utf16"))
                return CharSet.UTF16;

            // Reached for any name not listed above, including the empty string. The message is
            // given the caller's original text rather than the lowercased copy, so it shows the
            // input exactly as it was supplied.
            throw new NotSupportedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.UnknownCharset", charsetString));
        }
        #endregion
    }
}
