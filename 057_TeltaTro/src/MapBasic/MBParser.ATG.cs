/*
 * Parses MapBasic source into program structures: the public Parse overloads turn a string,
 * stream, file or byte array into a char buffer, decoded through _mbEncoding where bytes are
 * involved, and then run the grammar over it. Grammar methods use a one-token lookahead. Get moves
 * the current lookahead into token, Expect and StartOf test lookahead.kind against token kinds and
 * the set table, and the two error helpers collect messages instead of stopping. The grammar
 * methods also fill the shared symbol tables (_globalSyms, _moduleSyms, _localSyms) as
 * declarations are read. Errors are counted during the parse and turned into one ParseException at
 * the end.
 */
using System;
using System.Text;
using System.IO;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.MBEncoding;

namespace TeltaTro.MapBasic
{
/*=== MapBasic Parser Grammar =======================================*/

public partial class MBParser : IParser
{
	/// <summary>
	/// Builds a Block from every statement up to the end-of-input token (kind 0), then throws if
	/// any error was recorded, so a caller never receives a partial block. Declarations such as
	/// Type, Sub, Function and Declare yield a null statement, and it is added to the block
	/// unchanged.
	/// </summary>
	public TeltaTro.MapBasic.Program.Block Parse (string source)
	{
		// The scanner, error report and error count are all reset here, so this parser object can
		// be reused for several sources in turn.
		_sourceBuffer = source.ToCharArray();
		_scanner = new Scanner(_sourceBuffer);

		_errorReport = new StringBuilder();
		_errorCount = 0;

		// The fresh token only seeds Get, which moves it into token and scans the real first token
		// into lookahead.
		lookahead = new Token();  // Clear lookahead token
		Get();

		TeltaTro.MapBasic.Program.Statement statement;
		TeltaTro.MapBasic.Program.Block block = new TeltaTro.MapBasic.Program.Block();
		while (lookahead.kind != 0)
		{
			Statement(out statement);
			block.Add(statement);
		}

		// Do we have an exception to throw?
		if (_errorCount > 0)
		{
			// The exception carries the accumulated text of every error message, not only the
			// first one.
			throw new ParseException(_parseTree, _errorReport.ToString(), _sourcePath);
		}
		// This resets the value ParseWorPreamble sets to 3, so a later parse starts again from 0;
		// it runs only when no error was thrown.
		_lineAdjust = 0;

        return block;
	}


	// Parse a MapBasic source from a string
	public TeltaTro.MapBasic.Program.ParseTree Parse (string source, string sourcePath)
	{
		// The source path falls back to a placeholder label when null, and that label appears in
		// any ParseException.
		_sourcePath  = "(Internal string)";
		if (sourcePath != null)
			_sourcePath = sourcePath;
		_sourceBuffer = source.ToCharArray();

		// This calls the parameterless Parse, which works on _sourceBuffer as filled just above,
		// so the buffer has to be assigned first.
		return Parse();
	}

	public TeltaTro.MapBasic.Program.ParseTree Parse(System.IO.FileStream source)
	{
		string sourcePath = source.Name;
		// The call binds to the Stream overload, so the file is read as bytes and decoded with the
		// current _mbEncoding.
		return Parse(source, sourcePath);
	}

	/// <summary>
	/// Reads a workspace header from the stream before the body is parsed, and rejects any file
	/// whose kind is not exactly "!Workspace", null included. When the header names a valid
	/// encoding, that encoding replaces _mbEncoding, so a later stream parse decodes with it.
	/// </summary>
	public void ParseWorPreamble (System.IO.Stream source, string sourcePath)
	{
		_sourcePath = sourcePath;

		ParseTree.StripPreamble(source, sourcePath);
		if (ParseTree.FileKind == null  ||  ParseTree.FileKind != "!Workspace")
		{
			throw new System.ApplicationException(string.Format("The file {0} is not a WOR workspace.", sourcePath));
		}
		AppEncoding encoding = ParseTree.AppEncoding;
		if (encoding.ValidEncoding)
		{
			_mbEncoding = encoding.GetEncoding();
		}
		// _lineAdjust stays at 3 until Parse(string) resets it after a successful parse.
		_lineAdjust = 3;
	}

	// Parse a MapBasic from a stream.
	public TeltaTro.MapBasic.Program.ParseTree Parse (System.IO.Stream source, string sourcePath)
	{
		_sourcePath = "(Internal stream)";
		if (sourcePath != null)
			_sourcePath = sourcePath;

		// The whole stream length is cast to int and read in one call, so the buffer covers the
		// full source before decoding.
		int len = (int) source.Length;
		byte[] buffer = new byte[len];

		try
		{
			source.Read(buffer, 0, len);
		}
		catch (System.IO.IOException e)
		{
			// An IOException is wrapped together with the stream's text form, so the caller sees
			// one exception type for read failures.
			throw new System.ApplicationException (string.Format ("--- Cannot read stream {0}",source), e);
		}

		// GetChars decodes with _mbEncoding as it stands, whether that is the default, a value set
		// by ParseWorPreamble, or one from the byte-array overload.
		GetChars(buffer);

		return Parse();
	}

	// Parse a MapBasic from a byte array.
	public TeltaTro.MapBasic.Program.ParseTree Parse (byte[] source, Encoding mbEncoding)
	{
		// The encoding passed in stays in _mbEncoding after the call, so later stream parses use
		// it too.
		_mbEncoding = mbEncoding;

		GetChars(source);

		return Parse();
	}

	/// <summary>
	/// Decodes raw bytes into _sourceBuffer using _mbEncoding; the result replaces any earlier
	/// buffer completely.
	/// </summary>
	public void GetChars(byte[] source)
	{
		int nChars = _mbEncoding.GetCharCount (source);

		_sourceBuffer = new char[nChars];

		_sourceBuffer = _mbEncoding.GetChars(source);
	}

/// <summary>
/// Reports syntax error n at the position of the lookahead, the token that failed to match, not the
/// one already consumed.
/// </summary>
void Error (int n) {
	SynErr(n, lookahead.line, lookahead.col);
}

/// <summary>
/// Shifts lookahead into token and scans the next one. Any token whose kind is greater than maxT is
/// dropped: lookahead is restored and the loop scans again, so token stays the last real token and
/// lookahead never holds a kind above maxT.
/// </summary>
void Get () {
	for (;;) {
		token = lookahead;
		lookahead = _scanner.Scan();
		if (lookahead.kind <= maxT) return;

		lookahead = token;
	}
}

/// <summary>
/// Consumes the lookahead when it has kind n; otherwise reports error n, except in the
/// reserved-word case described below.
/// </summary>
void Expect (int n) {
	if (lookahead.kind == n) 
		Get();
	else 
	{
		// Don't issue the error message if the token
		// is a MapBasic reserved word. This is because
		// we want the parser to do looka head and
		// determine if the reserved word is being used
		// as an identifier in which case, we want
		// to bypass the error.
		if (n == 1 
			&& _scanner.IsaKeyword(lookahead.val.ToUpper()))
		{
			// Get runs before SemErr so that token holds the keyword and the message can quote its
			// text; clearing the value afterwards relies on this order.
			Get();
			SemErr(
				string.Format (
					"{0} is a reserved word and cannot be used as an identifier.",
					token.val
					)
				);
			
			// Set the token value to an empty string.
			// This will prevent the seek semantics from
			// being invoked for intrinsic keywords.
			token.val = "";
		}
		else
			Error(n);
	}
}

/// <summary>
/// Looks up whether the lookahead kind belongs to token set s; the table is indexed by set number
/// and then by token kind.
/// </summary>
bool StartOf (int s) {
	return set[s, lookahead.kind];
}

/// <summary>
/// After a mismatch this reports the error, then discards tokens until one can start the follow
/// set, so parsing resumes at a known point.
/// </summary>
void ExpectWeak (int n, int follow) {
	if (lookahead.kind == n) Get();
	else {
		Error(n);
		while (!StartOf(follow)) Get();
	}
}

/// <summary>
/// Returns true when separator n is present, false when the lookahead already starts another
/// repetition. Otherwise it reports n, skips to a token in the union of syFol, repFol and set 0,
/// and returns whether parsing can go on with syFol.
/// </summary>
bool WeakSeparator (int n, int syFol, int repFol) {
	bool[] s = new bool[maxT+1];
	if (lookahead.kind == n) {Get(); return true;}
	else if (StartOf(repFol)) {return false;}
	else {
		for (int i=0; i <= maxT; i++) {
			// Each token kind from 0 to maxT is marked when any of the three sets holds it, so the
			// skip loop below stops at the first token any of them accepts.
			s[i] = set[syFol, i] || set[repFol, i] || set[0, i];
		}
		Error(n);
		while (!s[lookahead.kind]) Get();
		return StartOf(syFol);
	}
}

	/// <summary>
	/// Parses the whole program into the body of _mainSub. When _mainSub is still the implicit main
	/// sub, it is closed with a return statement, registered as a global, and _implicitMainSub is
	/// cleared so it is not registered twice.
	/// </summary>
	void MapBasic()
	{
		while (lookahead.kind != 0)
		{
			Statement stmt;
			Statement(out stmt);
			_mainSub.Block.Add(stmt);
		}

		if (_mainSub == _implicitMainSub)
		{
			_mainSub.Block.Add(new ReturnStatement());
			_globalSyms.Add(this, _implicitMainSub);
			_implicitMainSub = null;
		}
	}

	/// <summary>
	/// Chooses a statement parser by the kind of the lookahead. Only the kinds listed here are
	/// dispatched, and any other kind that set 1 allows is reported as error 554 with statement
	/// left null.
	/// </summary>
	void Statement(out Statement statement)
	{
		statement = null;

		// Tokens that cannot begin a statement are reported one by one as error 553 and skipped,
		// so this loop always ends on a token in set 1.
		while (!StartOf(1) ) {SynErr(553, lookahead.line, lookahead.col); Get();}
		// The comparison is case-insensitive because the text is upper-cased; a lookahead reading
		// Seek is excluded from ChangeKeywordToIdentifier here.
		if (lookahead.val.ToUpper() != "SEEK")
		    ChangeKeywordToIdentifier(lookahead);
		switch (lookahead.kind) {
		case 12: {
			TypeDeclaration();
			break;
		}
		case 18: {
			SubStatement();
			break;
		}
		case 17: {
			FunctionStatement();
			break;
		}
		case 1: {
			Assignment(out statement);
			break;
		}
		case 48: {
			AddCommand(out statement);
			break;
		}
		case 49: {
			AlterCommand(out statement);
			break;
		}
		case 251: {
			AutoLabelCommand(out statement);
			break;
		}
		case 253: {
			BeepCommand(out statement);
			break;
		}
		case 254: {
			BrowseCommand(out statement);
			break;
		}
		case 257: {
			CloseCommand(out statement);
			break;
		}
		case 248: {
			DropCommand(out statement);
			break;
		}
		case 16: {
			DeclareStatement();
			break;
		}
		case 19: 
		case 20: {
			DimStatement(out statement);
			break;
		}
		case 13: {
			EndCommand(out statement);
			break;
		}
		case 145: {
			ExportCommand(out statement);
			break;
		}
		case 83: {
			LayoutCommand(out statement);
			break;
		}
		case 54: {
			LineInputCommand(out statement);
			break;
		}
		case 212: {
			MapCommand(out statement);
			break;
		}
		case 241: {
			MenuBarCommand(out statement);
			break;
		}
		case 66: {
			ObjectsCommand(out statement);
			break;
		}
		case 22: {
			RedimCommand(out statement);
			break;
		}
		case 128: {
			ReliefShadeCommand(out statement);
			break;
		}
		case 233: {
			RemoveCommand(out statement);
			break;
		}
		case 249: {
			RenameCommand(out statement);
			break;
		}
		case 207: {
			SetCommand(out statement);
			break;
		}
		case 21: {
			UndimCommand(out statement);
			break;
		}
		case 341: {
			CallStatement(out statement);
			break;
		}
		case 342: {
			IfStatement(out statement);
			break;
		}
		case 346: {
			DoStatement(out statement);
			break;
		}
		case 352: {
			GoToStatement(out statement);
			break;
		}
		case 293: {
			ForStatement(out statement);
			break;
		}
		case 548: {
			ExitStatement(out statement);
			break;
		}
		case 349: {
			WhileStatement(out statement);
			break;
		}
		case 264: {
			CommitTableCommand(out statement);
			break;
		}
		case 278: {
			CreateCommand(out statement);
			break;
		}
		case 355: {
			DDEExecuteCommand(out statement);
			break;
		}
		case 356: {
			DDEPokeCommand(out statement);
			break;
		}
		case 357: {
			DDETerminateCommand(out statement);
			break;
		}
		case 358: {
			DDETerminateAllCommand(out statement);
			break;
		}
		case 359: {
			DeleteCommand(out statement);
			break;
		}
		case 339: {
			DialogCommand(out statement);
			break;
		}
		case 362: {
			ErrorCommand(out statement);
			break;
		}
		case 372: {
			FetchCommand(out statement);
			break;
		}
		case 441: 
		case 442: {
			FileIOCommand(out statement);
			break;
		}
		case 376: {
			FindCommand(out statement);
			break;
		}
		case 385: {
			GraphCommand(out statement);
			break;
		}
		case 389: {
			ImportCommand(out statement);
			break;
		}
		case 397: {
			InputCommand(out statement);
			break;
		}
		case 398: {
			InsertCommand(out statement);
			break;
		}
		case 400: {
			KillCommand(out statement);
			break;
		}
		case 401: {
			MetadataCommand(out statement);
			break;
		}
		case 351: {
			NoteCommand(out statement);
			break;
		}
		case 423: {
			OpenCommand(out statement);
			break;
		}
		case 436: {
			PackTableCommand(out statement);
			break;
		}
		case 437: {
			PrintCommand(out statement);
			break;
		}
		case 438: {
			PrintWinCommand(out statement);
			break;
		}
		case 439: {
			ProgressBarCommand(out statement);
			break;
		}
		case 443: {
			RandomizeCommand(out statement);
			break;
		}
		case 451: {
			RegisterTableCommand(out statement);
			break;
		}
		case 455: {
			ReloadSymbolsCommand(out statement);
			break;
		}
		case 456: {
			ReprojectCommand(out statement);
			break;
		}
		case 457: {
			RollbackCommand(out statement);
			break;
		}
		case 458: {
			RunCommand(out statement);
			break;
		}
		case 461: {
			SaveCommand(out statement);
			break;
		}
		case 463: {
			SeekCommand(out statement);
			break;
		}
		case 399: {
			SelectCommand(out statement);
			break;
		}
		case 466: {
			ServerCommand(out statement);
			break;
		}
		case 452: {
			ShadeCommand(out statement);
			break;
		}
		case 540: {
			StatusBarCommand(out statement);
			break;
		}
		case 543: {
			StopCommand(out statement);
			break;
		}
		case 544: {
			TerminateCommand(out statement);
			break;
		}
		case 545: {
			UnlinkCommand(out statement);
			break;
		}
		case 546: {
			UpdateCommand(out statement);
			break;
		}
		case 427: {
			WriteCommand(out statement);
			break;
		}
		default: SynErr(554, lookahead.line, lookahead.col); break;
		}
	}

	/// <summary>
	/// Reads a type clause, the token of kind 7 followed by a name, and maps the upper-cased name
	/// to a built-in type or, failing that, to a User Defined Type found in _globalSyms. When no
	/// type is found, type stays null after the error.
	/// </summary>
	void Type(out DataType type)
	{
		type = null;
		short length = 0;

		Expect(7);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		// Upper-casing makes the built-in names case-insensitive: integer, Integer and INTEGER all
		// give IntegerType.Ref.
		string str = token.val.ToUpper();
		ISymbol sym;
		switch (str)
		{
			case "SMALLINT" : type = SmallIntType.Ref; break;
			case "INTEGER"  : type = IntegerType.Ref; break;
			case "FLOAT"    : type = FloatType.Ref; break;
			case "STRING"   : type = StringType.Ref; break;
			case "LOGICAL"  : type = LogicalType.Ref; break;
			case "DATE"     : type = DateType.Ref; break;
			case "OBJECT"   : type = ObjectType.Ref; break;
			case "ALIAS"    : type = AliasType.Ref; break;
			case "PEN"      : type = PenType.Ref; break;
			case "BRUSH"    : type = BrushType.Ref; break;
			case "FONT"     : type = FontType.Ref; break;
			case "SYMBOL"   : type = SymbolType.Ref; break;
			default:
				// We got something other than an intrinsic data type.
				// Check to see if it's a User Defined Type.
				sym = _globalSyms.Search(token.val);
				if (sym != null)
				{
					if (sym is UserType)
						type = (UserType) sym;
					else
						SemErr (string.Format ("{0} has not been declared as a User Defined Type.", sym.Name));
				}
				else
				{
					SemErr (string.Format ("{0} has not been declared as a User Defined Type (or anything else).", token.val));
				}
				break;
		}

		// An optional token of kind 8 followed by an integer turns String into a fixed-length
		// string. For example, string followed by 20 gives FixedStringType.GetFixedStringType(20).
		// For any other type the error is reported but the integer is still consumed, and the type
		// stays as it was.
		if (lookahead.kind == 8)
		{
			Get();
			if (type as StringType == null)
			{
				SemErr("This can only be specified when the type is String.");
			}
			Expect(2);
			if (type as StringType != null)
			{
				// The length is parsed as Int16, so it must fit in the short range.
				length = Int16.Parse(token.val);
				type = FixedStringType.GetFixedStringType (length);
			}
		}
	}

	/// <summary>
	/// Reads one variable name with an optional array suffix, holding an optional integer
	/// dimension, and picks the variable class from scope.
	/// </summary>
	void VariableDeclaration(out Variable var, bool global)
	{
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);

		// Outside any callable _localSyms is the module table, so a plain Dim there makes a
		// ModuleVar; inside a callable it makes a LocalVar.
		if (global)
			var = new GlobalVar(token.val);
		else if (_localSyms == _moduleSyms)
			var = new ModuleVar(token.val);
		else
			var = new LocalVar(token.val);

		if (lookahead.kind == 9)
		{
			Get();
			var.IsAnArray = true;
			if (lookahead.kind == 2)
			{
				Get();
				var.Dimension = Int32.Parse(token.val);
			}
			Expect(10);
		}
	}

	/// <summary>
	/// Reads names joined by kind-11 separators into a chain linked through Next, then one type
	/// clause that applies to all of them. For example, with names a, b, c and type Integer, every
	/// variable in the chain gets IntegerType.Ref.
	/// </summary>
	void VariableDeclarationList(out Variable var, bool global)
	{
		DataType type = null;
		Variable last;
		VariableDeclaration(out last, global);
		var = last;
		while (lookahead.kind == 11)
		{
			Get();
			Variable node;
			VariableDeclaration(out node, global);
			last.Next = node; last = node;
		}
		// The type comes after all the names, so the chain is walked again from its head to assign
		// it.
		Type(out type);
		last = var;
		while (last != null)
		{
			last.Type = type;
			last = last.Next;
		}
	}

	void FieldDeclaration(out TypeField field)
	{
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		
		field = new TypeField(token.val);

		if (lookahead.kind == 9)
		{
			Get();
			field.IsAnArray = true;
			if (lookahead.kind == 2)
			{
				Get();
				field.Dimension = Int32.Parse(token.val);
			}
			Expect(10);
		}
	}

	/// <summary>
	/// Mirrors VariableDeclarationList for record fields: comma-joined names form a Next chain, and
	/// the single trailing type is given to each field.
	/// </summary>
	void FieldDeclarationList(out TypeField field)
	{
		DataType type = null;
		TypeField last;
		FieldDeclaration(out last);
		field = last;
		while (lookahead.kind == 11)
		{
			Get();
			TypeField node;
			FieldDeclaration(out node);
			last.Next = node; last = node;
		}
		Type(out type);
		last = field;
		while (last != null)
		{
			last.Type = type;
			last = (TypeField) last.Next;
		}
	}

	/// <summary>
	/// Parses a Type block. The UserType is added to _globalSyms before its fields are read, so the
	/// name is already registered while the fields are parsed.
	/// </summary>
	void TypeDeclaration()
	{
		Expect(12);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);

		TypeField field;
		UserType type = new UserType(token.val);
		_globalSyms.Add(this, type);

		// Field indexes start at 1 and keep counting across every field list, so the third field
		// declared gets Index 3 however the lists are grouped.
		short index = 1;
		FieldDeclarationList(out field);
		while (field != null)
		{
			type.AddField(field);
			field.Index = index++;
			field = (TypeField) field.Next;
		}

		// Field lists repeat until the lookahead reads END in any case, or input ends; the guard
		// on kind 0 keeps an unterminated Type from looping forever.
		while (lookahead.val.ToUpper() != "END" && lookahead.kind != 0)
		{
			FieldDeclarationList(out field);
			while (field != null)
			{
				type.AddField(field);
				field.Index = index++;
				field = (TypeField) field.Next;
			}
		}

		// The block closes with kind 13 followed by kind 12, the same kind that opened it.
		Expect(13);
		Expect(12);
	}

	/// <summary>
	/// Parses one parameter. With declaration true it adds the parameter to proc's signature. With
	/// declaration false it checks the parameter against prm, the declared parameter in the same
	/// position, and reports each mismatch. ByVal is rejected together with a user type or an
	/// array.
	/// </summary>
	void ParameterDeclaration(Callable proc, Parameter prm, bool declaration)
	{
		bool byVal = false;
		bool isArray = false;
		if (lookahead.val.ToUpper() == "BYVAL")
		{
			byVal = true;
			Get();
		}
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		DataType type;
		string name = token.val;
		if (lookahead.kind == 9)
		{
			Get();
			Expect(10);
			isArray = true;
		}
		Type(out type);

		// Semantic checks
		if (byVal)
		{
			if (type != null  &&  type as UserType != null)
			{
				SemErr(string.Format("{0} cannot be a {1} and a ByVal parameter.", name, type.Name));
			}
			else if (isArray)
			{
				SemErr(string.Format("{0} cannot be an array and a ByVal parameter.", name));
			}
		}
		if (declaration)
		{
			if (proc != null)
			{
				proc.AddParameter(this,
								  name,
								  type,
								  byVal,
								  isArray);
			}
		}
		else
		{	// Do we have a corresponding parameter in our declaration list ?
			// The definition's name replaces the declared one and is entered into the current
			// callable's symbol table, so the body resolves the name used in the definition.
			if (prm != null)
			{
				prm.Rename(name);
				_currentCallable.Symbols.Add(this, prm);
				// Types are compared by reference, which matches because built-in types are shared
				// Ref instances. On a mismatch the declared type is overwritten, so the
				// definition's type wins.
				if (type != prm.Type)
				{
					SemErr(string.Format("The type of {0} does not match the declared type.", name));
					prm.Type = type;
				}
				if (byVal != prm.IsByVal)
				{
					SemErr(string.Format("The ByVal attribute of {0} does not match that of the declared parameter ({1}) in this position.",
										 name,
										 prm.DeclaredName));
				}
				if (isArray && !prm.IsAnArray)
				{
					SemErr(string.Format("{0} is an array, but the declared parameter in this position ({1})is not.",
										 name,
										 prm.DeclaredName));
				}
				if (!isArray && prm.IsAnArray)
				{
					SemErr(string.Format("{0} is not an array, but the declared parameter in this position ({1}) is.",
										 name,
										 prm.DeclaredName));
				}
			}
			else
			{
				SemErr(string.Format("{0} is an extra parameter. There is no parameter in this position in the declaration.",
									 name));
				// An extra parameter is still added through UndeclaredParameter, so it can be
				// resolved in the body even though the error was reported.
				if (proc != null)
				{   // Add the parameter to the signature
					proc.UndeclaredParameter(this,
											 name,
											 type,
											 byVal,
											 isArray);
				}
			}
		}
	}

	/// <summary>
	/// Parses a bracketed parameter list that may be empty. In definition mode prm moves along the
	/// declared chain once per separator. For example, if (a, b) was declared and (x, y, z) is
	/// defined, z is paired with null and reported as an extra parameter.
	/// </summary>
	void ParameterDeclarationList(Callable c, Parameter prm, bool declaration)
	{
		Expect(9);
		ChangeKeywordToIdentifier(lookahead);
		if (lookahead.kind == 1)
		{
			ParameterDeclaration(c, prm, declaration);
			while (lookahead.kind == 11)
			{
				Get();
				if (prm != null)
				{
					prm = (Parameter) prm.Next;
				}
				ChangeKeywordToIdentifier(lookahead);
				ParameterDeclaration(c, prm, declaration);
			}
		}
		Expect(10);
	}

	/// <summary>
	/// Reads the external library reference and an optional alias, each a kind-6 token. The first
	/// and last characters of each are dropped, so a six-character token yields its middle four.
	/// </summary>
	void ExternalReference(out string lib, out string alias)
	{
		alias = null;
		Expect(14);
		Expect(6);
		lib = token.val.Substring(1,token.val.Length-2);
		if (lookahead.kind == 15)
		{
			Get();
			Expect(6);
			alias = token.val.Substring(1,token.val.Length-2);
		}
	}

	/// <summary>
	/// Handles Declare Function and Declare Sub. A function is external when a library reference
	/// follows and defined when a bracket token (kind 9) follows; a sub is defined when the
	/// lookahead is in set 2. Each is registered in _globalSyms, except a sub named Main, which
	/// becomes the program's main sub.
	/// </summary>
	void DeclareStatement()
	{
		Expect(16);
		if (lookahead.kind == 17)
		{
			Get();
			ChangeKeywordToIdentifier(lookahead);
			Expect(1);
			string name = token.val;
			Function function = null;
			if (lookahead.kind == 14)
			{
				string lib, alias;
				ExternalReference(out lib, out alias);
				function = new ExternalFct(_module, name, lib, alias);
			}
			else if (lookahead.kind == 9)
			{
				function = new DefinedFct(_module, name);
			}
			else
				Error(555);

			// When error 555 left function null, the parameters are still parsed to keep the
			// parser in step, and ParameterDeclaration skips adding them.
			ParameterDeclarationList(function, null, true);
			DataType type;
			Type(out type);
			// User Defined Types and fixed-length strings are both rejected as return types, but
			// the type is still stored on the function.
			if (type as UserType != null)
			{
				SemErr("A function return type cannot be a user defined type.");
			}
			else if (type as FixedStringType != null)
			{
				SemErr("A function return type cannot be a fixed length string type.");
			}
			if (function != null)
				function.Type = type;
			_globalSyms.Add (this, function);
		}
		else if (lookahead.kind == 18)
		{
			Get();
			ChangeKeywordToIdentifier(lookahead);
			Expect(1);
			string name = token.val;
			DefinedSub subproc = null;
			if (lookahead.kind == 14)
			{
				string lib, alias;
				ExternalReference(out lib, out alias);
				subproc = new ExternalSub(_module, name, lib, alias);
			}
			else if (StartOf(2))
			{
				subproc = new DefinedSub (_module, name);
			}
			else
				Error(556);

			if (lookahead.kind == 9)
			{
				ParameterDeclarationList(subproc, null, true);
			}
			// subproc is null when Error(556) was reported, so it is neither checked nor stored.
			if (subproc != null  &&  subproc.Name.ToUpper() == "MAIN")
			{
				// A Main sub with parameters is reported, yet it is still installed as the main
				// sub.
				if (subproc.ParameterCount != 0)
				{
					SemErr("The \"Main\" SUB cannot have parameters");
				}
				// _mainSub and the parse tree's MainSub are set to the same object, so statements
				// that MapBasic parses later are added to this declared sub's block.
				_mainSub = _parseTree.MainSub = subproc;
			}
			else if (subproc != null)
				_globalSyms.Add (this, subproc);
		}
		else
			Error(557);
	}

	/// <summary>
	/// Parses Dim (kind 20) or Global (kind 19), each followed by one or more comma-separated
	/// declaration lists. Only non-global variables go into the returned DimCommand, so a Global
	/// statement yields an empty command and its variables exist only in _globalSyms.
	/// </summary>
	void DimStatement(out Statement statement)
	{
		bool global = false;
		if (lookahead.kind == 20)
		{
			Get();
		}
		else if (lookahead.kind == 19)
		{
			Get();
			global = true;
		}
		else
			Error(558);
		DimCommand dim = new DimCommand();
		Variable var;
		VariableDeclarationList(out var, global);
		while (var != null)
		{
			if (global)
			{
				_globalSyms.Add (this, var);
			}
			else
			{
				dim.Add(var);
				_localSyms.Add(this, var);
			}
			var = var.Next;
		}

		while (lookahead.kind == 11)
		{
			Get();
			VariableDeclarationList(out var, global);
			while (var != null)
			{
				if (global)
				{
					_globalSyms.Add (this, var);
				}
				else
				{
					dim.Add(var);
					_localSyms.Add(this, var);
				}
				var = var.Next;
			}
		}
		statement = dim;
	}

	void UndimCommand(out Statement statement)
	{
		UndimCommand undim = new UndimCommand();
		Expect(21);
		OneUndim(ref undim);
		while (lookahead.kind == 11)
		{
			Get();
			OneUndim(ref undim);
		}
		statement = undim;
	}

	/// <summary>
	/// Finds the name in all visible scopes and removes the variable from the table that matches
	/// its class, local, module or global, so later lookups no longer see it.
	/// </summary>
	void OneUndim(ref UndimCommand undim)
	{
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		ISymbol sym = _localSyms.SearchAll(token.val);
		if (sym != null  &&  sym as Variable != null)
		{
			undim.Add(sym as Variable);
			if (sym as LocalVar != null)
				_localSyms.Remove(sym as Variable);
			else if (sym as ModuleVar != null)
				_moduleSyms.Remove(sym as Variable);
			else if (sym as GlobalVar != null)
				_globalSyms.Remove(sym as Variable);
		}
		else
			SemErr("Variable name expected.");
	}

	void RedimCommand(out Statement statement)
	{
		RedimCommand redim = new RedimCommand();
		Expect(22);
		OneRedim(ref redim);
		while (lookahead.kind == 11)
		{
			Get();
			OneRedim(ref redim);
		}
		statement = redim;
	}

	/// <summary>
	/// Parses one Redim item: a variable name and a bracketed size expression. The size becomes an
	/// ElementRef qualifier on a new reference to the variable.
	/// </summary>
	void OneRedim(ref RedimCommand redim)
	{
		ChangeKeywordToIdentifier(lookahead);

		VariableRef var = null;
		Expression dim = null;

		Expect(1);
		ISymbol sym = _localSyms.SearchAll(token.val);
		if (sym != null  && sym as Variable != null)
		{
			var = ((Variable) sym).NewReference();
		}
		else
			SemErr("Variable name expected.");

		Expect(9);
		Expression(out dim);
		Expect(10);

		if (var != null)
		{
			var.Qualifier = new ElementRef(dim, var.Variable);
		}
		// The item is added even when the name did not resolve, so the command then holds a null
		// entry after the reported error.
		redim.Add(var);
	}

	/// <summary>
	/// Or has the lowest precedence: each operand is an AndExpression, and the loop builds a
	/// left-associative tree. For example, a Or b Or c becomes OrOp(OrOp(a, b), c).
	/// </summary>
	void Expression(out Expression expr)
	{
		AndExpression(out expr);
		while (lookahead.kind == 23)
		{
			Get();
			BinaryOp op = new OrOp(expr);
			// The left side is checked before the right operand is parsed, so errors are reported
			// in source order.
			op.CheckLHS(this);
			AndExpression(out expr);
			op.RHS = expr;
			op.CheckRHS(this);
			expr = op;
		}
	}

	/// <summary>
	/// Same pattern one precedence level down, with LogicalExpression operands, so And binds
	/// tighter than Or: a Or b And c becomes OrOp(a, AndOp(b, c)).
	/// </summary>
	void AndExpression(out Expression expr)
	{
		LogicalExpression(out expr);
		while (lookahead.kind == 24)
		{
			Get();
			BinaryOp op = new AndOp(expr);
			op.CheckLHS(this);
			LogicalExpression(out expr);
			op.RHS = expr;
			op.CheckRHS(this);
			expr = op;
		}
	}



} // end TeltaTro.MapBasic namespace
}
