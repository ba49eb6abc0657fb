using System;

namespace TeltaTro.Data
{
  /// <summary>
  /// <para>This enum is deprecated.  <b>Use of this enum is not supported.</b></para>
  /// 
  /// Character sets enum. Use of this class is not supported as code page support differs from device to device.
  /// </summary>
  [Flags]
  public enum CharSet
  {
    /// <summary>
    /// Neutral character set.<use>WLatin1</use></summary>
    Neutral  = 0,
    /// <summary>
    /// ISO-8859-1 character set.</summary>
    ISO88591 = 1,
    /// <summary>
    /// ISO-8859-2 character set.</summary>
    ISO88592 = 2,
    /// <summary>
    /// ISO-8859-3 character set.</summary>
    ISO88593 = 3,
    /// <summary>
    /// ISO-8859-4 character set.</summary>
    ISO88594 = 4,
    /// <summary>
    /// ISO-8859-5 character set.</summary>
    ISO88595 = 5,
    /// <summary>
    /// ISO-8859-6 character set.</summary>
    ISO88596 = 6,
    /// <summary>
    /// ISO-8859-7 character set.</summary>
    ISO88597 = 7,
    /// <summary>
    /// ISO-8859-8 character set.</summary>
    ISO88598 = 8,
    /// <summary>
    /// ISO-8859-9 character set.</summary>
    ISO88599 = 9,
    /// <summary>
    /// Windows-1252 character set.</summary>
    WLatin1 = 10,
    /// <summary>
    /// Windows-1250 character set.</summary>
    WLatin2 = 11,
    /// <summary>
    /// Windows-1256 character set.</summary>
    WArabic = 12,
    /// <summary>
    /// Windows-1251 character set.</summary>
    WCyrillic = 13,
    /// <summary>
    /// Windows-1253 character set.</summary>
    WGreek = 14,
    /// <summary>
    /// Windows-1255 character set.</summary>
    WHebrew = 15,
    /// <summary>
    /// Windows-1254 character set.</summary>
    WTurkish = 16,
    /// <summary>
    /// Windows Traditional Chinese - Big5.  This character set uses a double byte charset.</summary>
    WTChinese = 17,
    /// <summary>
    /// Windows Simplified Chinese - GBK. This character set uses a double byte charset.</summary>
    WSChinese = 18,
    /// <summary>
    /// Windows Japanese - Shift-JIS.  This character set uses a double byte charset.</summary>
    WJapanese = 19,
    /// <summary>
    /// Windows Korean - EUC-KR. This character set uses a double byte charset.</summary>
    WKorean = 20,
    /// <summary>
    /// Macintosh Western European Roman.</summary>
    MRoman = 21,
    /// <summary>
    /// Macintosh Arabic.</summary>
    MArabic = 22,
    /// <summary>
    /// Macintosh Greek.</summary>
    MGreek = 23,
    /// <summary>
    /// Macintosh Hebrew.</summary>
    MHebrew = 24,
    /// <summary>
    /// Macintosh Central European.</summary>
    MCentEuro = 25,
    /// <summary>
    /// Macintosh Croatian.</summary>
    MCroatian = 26,
    /// <summary>
    /// Macintosh Cyrillic.</summary>
    MCyrillic = 27,
    /// <summary>
    /// Macintosh Icelandic.</summary>
    MIcelandic = 28,
    /// <summary>
    /// Macintosh Thai.</summary>
    MThai = 29,
    /// <summary>
    /// Macintosh Turkish.</summary>
    MTurkish = 30,
    /// <summary>
    /// Macintosh Traditional Chinese Big5. This character set uses a double byte charset.</summary>
    MTChinese = 31,
    /// <summary>
    /// Macintosh Japanese Shift-JIS. This character set uses a double byte charset.</summary>
    MJapanese = 32,
    /// <summary>
    /// Macintosh Korean. This character set uses a double byte charset.</summary>
    MKorean = 33,
    /// <summary>
    /// IBM Code Page 437 - United States.</summary>
    CP437 = 34,
    /// <summary>
    /// IBM Code Page 850 - International.</summary>
    CP850 = 35,
    /// <summary>
    /// IBM Code Page 852 - Latin 2.</summary>
    CP852 = 36,
    /// <summary>
    /// IBM Code Page 857 - Turkish.</summary>
    CP857 = 37,
    /// <summary>
    /// IBM Code Page 860 - Portugal.</summary>
    CP860 = 38,
    /// <summary>
    /// IBM Code Page 861 - Iceland.</summary>
    CP861 = 39,
    /// <summary>
    /// IBM Code Page 863 - French Canada.</summary>
    CP863 = 40,
    /// <summary>
    /// IBM Code Page 865 - Nordic.</summary>
    CP865 = 41,
    /// <summary>
    /// IBM Code Page 855 - Cyrillic.</summary>
    CP855 = 42,
    /// <summary>
    /// IBM Code Page 864 - Arabic.</summary>
    CP864 = 43,
    /// <summary>
    /// IBM Code Page 869 - Greek 2.</summary>
    CP869 = 44,
    /// <summary>
    /// IBM Lics - Lotus International Character Set.</summary>
    Lics = 45,
    /// <summary>
    /// IBM Lmbcs - Lotus Multi-Byte Character Set.</summary>
    Lmbcs = 46,
    /// <summary>
    /// IBM Lmbcs-1 - Lotus Multi-Byte Character Set.</summary>
    Lmbcs1 = 47,
    /// <summary>
    /// IBM Lmbcs-2 - Lotus Multi-Byte Character Set.</summary>
    Lmbcs2 = 48,
    /// <summary>
    /// Microsoft DBCS Simplified Chinese. This character set uses a double byte charset.</summary>
    MSChinese = 49,
    /// <summary>
    /// UNICODE Traditional Chinese. This character set uses a double byte charset.</summary>
    UTChinese = 50,
    /// <summary>
    /// UNICODE Simplified Chinese. This character set uses a double byte charset.</summary>
    USChinese = 51,
    /// <summary>
    /// UNICODE Japanese. This character set uses a double byte charset.</summary>
    UJapanese = 52,
    /// <summary>
    /// UNICODE Korean. This character set uses a double byte charset.</summary>
    UKorean = 53,
    /// <summary>
    /// Windows-874 character set.</summary>
    WThai = 54,
    /// <summary>
    /// Windows-?? character set.</summary>
    WBalticRim = 55,
    /// <summary>
    /// Windows-1258 character set.</summary>
    WVietnamese = 56,
    /// <summary>
    /// UNICODE UTF-8 character set.</summary>
    UTF8 = 57,
    /// <summary>
    /// UNICODE UTF-16 character set.</summary>
    UTF16 = 58
  }
}
