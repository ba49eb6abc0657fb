/*
 * Holds the punctuation, dimension tags and geometry keywords shared by the WKT reader, which
 * matches them as lexer tokens, and the WKT writer, which appends them verbatim.
 */
namespace TeltaTro.Ogc
{
	internal static class WktSymbols
	{
		public static readonly string LEFT_PAREN = "(";
		public static readonly string RIGHT_PAREN = ")";
		public static readonly string COMMA = ",";
		public static readonly string EMPTY = "EMPTY";
		public static readonly string Z = "Z";
		public static readonly string M = "M";
		public static readonly string ZM = "ZM";

		/// <summary>
		/// Keywords are upper case, and the writer emits exactly these spellings.
		/// </summary>
		public static readonly string POINT = "POINT";
		public static readonly string LINESTRING = "LINESTRING";
		public static readonly string POLYGON = "POLYGON";
		public static readonly string POLYHEDRALSURFACE = "POLYHEDRALSURFACE";
		public static readonly string TRIANGLE = "TRIANGLE";
		public static readonly string TIN = "TIN";
		public static readonly string MULTIPOINT = "MULTIPOINT";
		public static readonly string MULTILINESTRING = "MULTILINESTRING";
		public static readonly string MULTIPOLYGON = "MULTIPOLYGON";
		public static readonly string GEOMETRYCOLLECTION = "GEOMETRYCOLLECTION";
	}
}
