using System.Collections.Generic;

namespace TeltaTro.MapBasic
{
	/// <summary>
	/// One token of MapBasic source: its terminal number (kind, as listed in MBParser.SynErr), its
	/// text as written (val; a string keeps its quotes, a hex number its prefix) and where it starts
	/// (line and col count from 1).
	/// </summary>
	public class Token
	{
		public int kind;
		public int pos;
		public int col;
		public int line;
		public string val = "";
	}

	/// <summary>
	/// Reads MapBasic source into tokens for MBParser. Keywords are matched without regard to case;
	/// an apostrophe starts a comment that runs to the end of the line, and line ends count as white
	/// space. A character that starts no token is returned as the terminal "???" (noSym).
	/// </summary>
	public class Scanner
	{
		const int eofSym = 0;
		const int identSym = 1;
		const int integerSym = 2;
		const int floatSym = 3;
		const int scientificSym = 4;
		const int hexnumberSym = 5;
		const int stringSym = 6;
		const int firstLiteral = 7;
		const int noSym = 552;

		/// <summary>Spelling of the terminals from 7 (AS) to 551 (\), in terminal order.</summary>
		static readonly string[] literals = {
			"AS", "*", "(", ")", ",", "TYPE", "END", "LIB", "ALIAS", "DECLARE", "FUNCTION", "SUB",
			"GLOBAL", "DIM", "UNDIM", "REDIM", "OR", "AND", "NOT", "=", "<>", "<", ">", "<=", ">=",
			"LIKE", "ESCAPE", "IN", "CONTAINS", "PART", "ENTIRE", "WITHIN", "PARTLY", "ENTIRELY",
			"INTERSECTS", "BETWEEN", "+", "-", "&", "^", ".", "ADD", "ALTER", "BORDERPEN", ":",
			"LINEPEN", "PEN", "LINE", "BRUSH", "SYMBOL", "FONT", "ID", "TEXT", "REGION",
			"COLLECTION", "ACTIVATE", "USING", "ON", "LABELS", "OBJECTS", "RELATIVE", "PATH",
			"AFFINE", "UNITS", "BOUNDS", "CLIPPING", "OBJECT", "OFF", "DISPLAY", "POLYOBJ", "ALL",
			"OVERLAY", "COORDSYS", "EARTH", "PROJECTION", "NONEARTH", "LAYOUT", "TABLE", "WINDOW",
			"#", "USE", "QUANTILE", "ROUND", "INFLECT", "AT", "BY", "COLOR", "MAX", "PERCENT",
			"LABEL", "WITH", "AUTO", "OVERLAP", "DUPLICATES", "PARTIALSEGMENTS", "VISIBILITY",
			"ZOOM", "PARALLEL", "SIMPLE", "ARROW", "NONE", "OFFSET", "DEFAULT", "ANGLE", "ANCHOR",
			"CALLOUT", "LAYER", "ARROWS", "CENTROIDS", "GRAPHIC", "VALUE", "EDITABLE", "HIGHLIGHT",
			"NODES", "SELECTABLE", "CONTRAST", "BRIGHTNESS", "ALPHA", "TRANSLUCENCY", "TRANSPARENCY",
			"GRAYSCALE", "RELIEF", "LIGHT", "POSITION", "CAMERA", "PITCH", "ROLL", "YAW",
			"ELEVATION", "FOCALPOINT", "ORIENTATION", "LEFT", "RIGHT", "ABOVE", "BELOW", "CENTER",
			"WIDTH", "HEIGHT", "EXPORT", "BORDER", "TRUECOLOR", "PREV", "SHADES", "LINES", "SYMBOLS",
			"COUNT", "TITLE", "SUBTITLE", "STYLE", "SIZE", "SMALL", "LARGE", "COLUMNS", "ASCENDING",
			"ORDER", "DESCENDING", "CUSTOM", "RANGES", "MARGINS", "TOP", "BOTTOM", "RASTER",
			"DEVICE", "ROP", "INTERNAL", "VECTOR", "DITHER", "HALFTONE", "ERRORDIFFUSION", "PRINTER",
			"NAME", "PORTRAIT", "LANDSCAPE", "COPIES", "PAPERSIZE", "METHOD", "EMF", "SCALE",
			"PATTERNS", "MULTIPLE", "SMOOTH", "INTO", "VARIABLE", "INTERPOLATE", "VERSION", "SUM",
			"COLUMN", "FROMMAPCATALOG", "FRAME", "FROM", "NOREFRESH", "CARTOGRAPHIC", "SMALLINT",
			"INTEGER", "FLOAT", "CHAR", "LOGICAL", "DATE", "DECIMAL", "VALUES", "SET", "TO",
			"PROPORTION", "WHERE", "DYNAMIC", "MAP", "ANIMATE", "BUTTON", "ENABLE", "DISABLE",
			"CHECK", "UNCHECK", "ICON", "FILE", "CURSOR", "HELPMSG", "CALLING", "OLE", "DDE",
			"SEPARATOR", "PUSHBUTTON", "TOGGLEBUTTON", "TOOLBUTTON", "DRAWMODE", "MODIFIERKEYS",
			"BUTTONPAD", "REMOVE", "TOOLBARPOSITION", "SHOW", "HIDE", "FIXED", "DESTROY", "CONTROL",
			"ACTIVE", "MENU", "BAR", "ITEM", "INFO", "GEOGRAPHY", "NODE", "MODIFY", "DROP", "RENAME",
			"INTERACTIVE", "AUTOLABEL", "SELECTION", "BEEP", "BROWSE", "ROW", "MIN", "CLOSE",
			"MAPBASIC", "HELP", "STATISTICS", "LEGEND", "RULER", "MESSAGE", "COMMIT", "NATIVE",
			"CHARSET", "DBF", "ACCESS", "DATABASE", "PASSWORD", "QUERY", "ODBC", "CONNECTION",
			"AUTOMATIC", "NOCOLLISION", "APPLYUPDATES", "DISCARDUPDATES", "CREATE", "ARC",
			"BUTTONPADS", "BEHIND", "SCROLLBARS", "MULTIPOINT", "PLINE", "CUTTER", "TARGET",
			"ELLIPSE", "FILLFRAME", "GRID", "IGNORE", "CELL", "INDEX", "FOR", "MAP3D", "MAPSTRING",
			"RESOLUTION", "BACKGROUND", "BUFFER", "UNION", "INTERSECT", "MERGE", "CONVEXHULL",
			"VORONOI", "SPHERICAL", "CARTESIAN", "DATA", "GROUP", "POINT", "PRISMMAP", "NUMBER",
			"FORCE", "BREAK", "MEAN", "MEDIAN", "RECT", "REDISTRICTER", "REPORT", "ROUNDRECT",
			"STYLES", "VARY", "DESCRIPTION", "SPACING", "JUSTIFY", "OKBUTTON", "CANCELBUTTON",
			"CHECKBOX", "DOCUMENTWINDOW", "EDITTEXT", "GROUPBOX", "LISTBOX", "MULTILISTBOX",
			"PENPICKER", "BRUSHPICKER", "SYMBOLPICKER", "FONTPICKER", "POPUPMENU", "RADIOGROUP",
			"STATICTEXT", "DIALOG", "PRESERVE", "CALL", "IF", "THEN", "ELSIF", "ELSE", "DO", "CASE",
			"UNTIL", "WHILE", "LOOP", "NOTE", "GOTO", "STEP", "NEXT", "DDEEXECUTE", "DDEPOKE",
			"DDETERMINATE", "DDETERMINATEALL", "DELETE", "TELTATRO", "PROGRAM", "ERROR", "OVERWRITE",
			"DELIMITER", "TITLES", "BINARY", "ASCII", "DECIMALPLACES", "ATTRIBUTEDATA",
			"MULTIPOLYGONRGNS", "BLOCKS", "FETCH", "FIRST", "LAST", "REC", "FIND", "REFINE",
			"OPTIONS", "ABBRS", "CLOSESTADDR", "CLOSESTOBJ", "OTHERBDY", "INSET", "DISTANCE",
			"GRAPH", "RESTORE", "SERIES", "LINK", "IMPORT", "WARNINGS", "AUTOFLIP", "READ", "STORE",
			"HANDLES", "VISIBLEONLY", "TRANSFORM", "INPUT", "INSERT", "SELECT", "KILL", "METADATA",
			"SETKEY", "DROPKEY", "HIERARCHICAL", "SETTRAVERSE", "TRAVERSE", "KEY", "SELFINT", "GAP",
			"CLEAN", "COMBINE", "DISAGGREGATE", "EXPLODE", "ENCLOSE", "ERASE", "SNAP", "TOLERANCE",
			"THIN", "BEND", "CULL", "AREA", "SPLIT", "OPEN", "OUTPUT", "APPEND", "RANDOM", "WRITE",
			"LEN", "BYTEORDER", "LOWHIGH", "HIGHLOW", "FILETYPE", "TOOLPICKER", "READONLY",
			"NOINDEX", "PACK", "PRINT", "PRINTWIN", "PROGRESSBAR", "RANGE", "GET", "PUT",
			"RANDOMIZE", "PERSISTENTCACHE", "LINESTYLE", "REGIONSTYLE", "CONTROLPOINTS", "HANDLE",
			"TOOLKIT", "CACHE", "REGISTER", "SHADE", "HORIZONTAL", "VERTICAL", "RELOAD", "REPROJECT",
			"ROLLBACK", "RUN", "APPLICATION", "COMMAND", "SAVE", "WORKSPACE", "SEEK", "NOSELESCT",
			"DESC", "SERVER", "BEGIN", "TRANSACTION", "BIND", "MICODE", "XYINDEX", "ORA_SP",
			"SPATIALWARE", "IUS_SW", "DB2_SW", "SQS", "OBJECTTYPE", "KEYCOLUMN", "OBJECTCOLUMN",
			"STYLECOLUMN", "DISCONNECT", "REFRESH", "REDRAW", "ALIGN", "DIGITIZER", "MODE", "DRAG",
			"THRESHOLD", "EVENT", "PROCESSING", "TIMEOUT", "FORMAT", "FOOTNOTE", "TITLESERIES",
			"TITLEGROUP", "TITLEAXISY1", "TITLEAXISY2", "HANDLER", "PAGEBREAKS", "CONTENTS", "FIT",
			"EXTENTS", "SMART", "PAN", "NORTH", "SOUTH", "EAST", "WEST", "XY", "MOVE", "DOCUMENT",
			"PARENT", "PAPER", "PROGRESSBARS", "CHANGE", "FASTEDIT", "UNDO", "SEAMLESS", "USERMAP",
			"USERBROWSE", "USERCLOSE", "USEREDIT", "USERREMOVEMAP", "USERDISPLAYMAP", "FRONT",
			"PERMANENT", "AUTOSCROLL", "SYSMENUCLOSE", "APPLY", "REPLACE", "DENSITY", "CIRCLE",
			"SQUARE", "GRADUATED", "HALF", "PIE", "COUNTER", "NORMALIZED", "STACKED", "STATUSBAR",
			"VIEWDISPLAYPOPUP", "EDITLAYERPOPUP", "STOP", "TERMINATE", "UNLINK", "UPDATE", "WEND",
			"EXIT", "/", "MOD", "\\"
		};

		/// <summary>
		/// The reserved words: the keywords that begin a statement or an expression. Any other keyword
		/// may also serve as a name (a type, a built-in function, a column, a variable).
		/// </summary>
		static readonly string[] reservedWords = {
			"ADD", "ALTER", "AUTOLABEL", "BEEP", "BROWSE", "CALL", "CLOSE", "COMMIT", "CREATE",
			"DDEEXECUTE", "DDEPOKE", "DDETERMINATE", "DDETERMINATEALL", "DECLARE", "DELETE",
			"DIALOG", "DIM", "DO", "DROP", "END", "ERROR", "EXIT", "EXPORT", "FETCH", "FIND", "FOR",
			"FUNCTION", "GET", "GLOBAL", "GOTO", "GRAPH", "IF", "IMPORT", "INPUT", "INSERT", "KILL",
			"LAYOUT", "LINE", "MAP", "MENU", "METADATA", "NOT", "NOTE", "OBJECTS", "OPEN", "PACK",
			"PRINT", "PRINTWIN", "PROGRESSBAR", "PUT", "RANDOMIZE", "REDIM", "REGISTER", "RELIEF",
			"RELOAD", "REMOVE", "RENAME", "REPROJECT", "ROLLBACK", "RUN", "SAVE", "SEEK", "SELECT",
			"SERVER", "SET", "SHADE", "STATUSBAR", "STOP", "SUB", "TERMINATE", "TYPE", "UNDIM",
			"UNLINK", "UPDATE", "WHILE", "WRITE"
		};

		static readonly Dictionary<string, int> keywords = new Dictionary<string, int>();
		static readonly Dictionary<string, int> symbols = new Dictionary<string, int>();
		static readonly HashSet<string> reserved = new HashSet<string>(reservedWords);

		static Scanner()
		{
			for (int i = 0; i < literals.Length; i++)
			{
				if (char.IsLetter(literals[i], 0))
					keywords[literals[i]] = firstLiteral + i;
				else
					symbols[literals[i]] = firstLiteral + i;
			}
			// The words that the parser's comments call elseif and noselect.
			keywords["ELSEIF"] = keywords["ELSIF"];
			keywords["NOSELECT"] = keywords["NOSELESCT"];
		}

		private readonly char[] buf;
		private int pos;
		private int line = 1;
		private int lineStart;

		public Scanner(char[] source)
		{
			buf = source;
		}

		/// <summary>Tells whether an upper-case word is a reserved word.</summary>
		public bool IsaKeyword(string word)
		{
			return reserved.Contains(word);
		}

		/// <summary>Returns the next token; at the end of the source, the EOF token (kind 0, text "\0") each time.</summary>
		public Token Scan()
		{
			SkipBlanksAndComments();
			Token t = new Token();
			t.pos = pos;
			t.line = line;
			t.col = pos - lineStart + 1;
			if (pos >= buf.Length)
			{
				// The parser reads the first character of every token, this one's too.
				t.kind = eofSym;
				t.val = "\0";
				return t;
			}
			char ch = buf[pos];
			if (char.IsLetter(ch) || ch == '_')
			{
				while (pos < buf.Length && (char.IsLetterOrDigit(buf[pos]) || buf[pos] == '_')) pos++;
				// A built-in's name may end in '$', as Str$.
				if (pos < buf.Length && buf[pos] == '$') pos++;
				t.val = Text(t.pos);
				int kw;
				t.kind = keywords.TryGetValue(t.val.ToUpperInvariant(), out kw) ? kw : identSym;
			}
			else if (char.IsDigit(ch) || (ch == '.' && IsDigitAt(pos + 1)))
			{
				t.kind = ScanNumber();
				t.val = Text(t.pos);
			}
			else if (ch == '"')
			{
				t.kind = ScanString();
				t.val = Text(t.pos);
			}
			else if (ch == '&' && pos + 2 < buf.Length && char.ToUpperInvariant(buf[pos + 1]) == 'H' && IsHexDigit(buf[pos + 2]))
			{
				pos += 2;
				while (pos < buf.Length && IsHexDigit(buf[pos])) pos++;
				t.kind = hexnumberSym;
				t.val = Text(t.pos);
			}
			else
			{
				int sym;
				if (pos + 1 < buf.Length && symbols.TryGetValue(new string(buf, pos, 2), out sym))
				{
					pos += 2;
				}
				else if (!symbols.TryGetValue(ch.ToString(), out sym))
				{
					sym = noSym;
					pos++;
				}
				else
				{
					pos++;
				}
				t.kind = sym;
				t.val = Text(t.pos);
			}
			return t;
		}

		private void SkipBlanksAndComments()
		{
			while (pos < buf.Length)
			{
				char ch = buf[pos];
				if (ch == '\n')
				{
					pos++;
					line++;
					lineStart = pos;
				}
				else if (char.IsWhiteSpace(ch))
				{
					pos++;
				}
				else if (ch == '\'')
				{
					while (pos < buf.Length && buf[pos] != '\n') pos++;
				}
				else
				{
					return;
				}
			}
		}

		/// <summary>integer: digits; float: digits with a decimal point; scientific: either with an exponent.</summary>
		private int ScanNumber()
		{
			int kind = integerSym;
			while (IsDigitAt(pos)) pos++;
			if (pos < buf.Length && buf[pos] == '.' && !(pos + 1 < buf.Length && char.IsLetter(buf[pos + 1])))
			{
				kind = floatSym;
				pos++;
				while (IsDigitAt(pos)) pos++;
			}
			if (pos < buf.Length && (buf[pos] == 'e' || buf[pos] == 'E'))
			{
				int p = pos + 1;
				if (p < buf.Length && (buf[p] == '+' || buf[p] == '-')) p++;
				if (IsDigitAt(p))
				{
					pos = p;
					while (IsDigitAt(pos)) pos++;
					kind = scientificSym;
				}
			}
			return kind;
		}

		/// <summary>A string in double quotes, where a doubled quote stands for one; it ends on its line.</summary>
		private int ScanString()
		{
			pos++;
			while (pos < buf.Length && buf[pos] != '\n')
			{
				if (buf[pos] == '"')
				{
					if (pos + 1 < buf.Length && buf[pos + 1] == '"')
					{
						pos += 2;
						continue;
					}
					pos++;
					return stringSym;
				}
				pos++;
			}
			return noSym;
		}

		private bool IsDigitAt(int p)
		{
			return p < buf.Length && buf[p] >= '0' && buf[p] <= '9';
		}

		private static bool IsHexDigit(char ch)
		{
			return (ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F');
		}

		private string Text(int start)
		{
			return new string(buf, start, pos - start);
		}
	}
}
