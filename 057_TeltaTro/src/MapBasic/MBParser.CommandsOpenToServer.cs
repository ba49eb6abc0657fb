/*
 * Parses one group of statements in a recursive-descent parser, covering open, register, remove,
 * rename, run, save and server commands. Each method branches on the kind of the shared lookahead
 * token, takes keywords with Get or Expect, and hands sub-parts to expression and clause parsers
 * defined elsewhere in the class. It then builds a statement or clause object and hands it back
 * through an out parameter. Optional clauses are read in one of two ways: some are checked once
 * each in a fixed order, while others sit in a StartOf loop that accepts them in any order, with a
 * later repeat overwriting an earlier value.
 */
using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;
namespace TeltaTro.MapBasic {
public partial class MBParser : IParser {

	/// <summary>
	/// Builds a clause only when at least one part is present. "Into DataFieldOnly" alone gives
	/// (true, null), a bare objects-data list gives (false, list), and if neither appears the
	/// clause stays null.
	/// </summary>
	void ObjectsDataIntoTargetClause(out ObjectsDataIntoTargetClause clause ) {
		clause = null;					bool forDataFieldOnly=false;					ObjectsDataClause optionalObjectsDataClause = null; 
		if (lookahead.kind == 188 /* "Into" */) {
			Get();
			Expect(286 /* "DataFieldOnly" */);
			forDataFieldOnly=true; 
		}
		if (lookahead.kind == 306 /* "ObjectsDataClause" */) {
			ObjectsDataClause( out optionalObjectsDataClause);
		}
		// A null result lets the caller tell an absent target clause apart from an empty one.
		if(forDataFieldOnly|| optionalObjectsDataClause!=null){clause=new ObjectsDataIntoTargetClause(forDataFieldOnly,optionalObjectsDataClause);} 
	}

	/// <summary>
	/// Requires at least one name/value pair after the keyword and then takes further pairs
	/// separated by commas, so "p1, p2, p3" adds three pairs in source order.
	/// </summary>
	void ObjectsDataClause(out ObjectsDataClause clause ) {
		clause = null; NameValuePair p=null; 
		Expect(306 /* "ObjectsDataClause" */);
		IdentifierNameValuePair(out p);
		// The clause object is created from the first pair so that each later pair can be appended
		// with AddPair.
		clause=new ObjectsDataClause(p); 
		while (lookahead.kind == 11 /* "," */) {
			Get();
			IdentifierNameValuePair(out p);
			clause.AddPair(p); 
		}
	}

	/// <summary>
	/// Reads the filename, an optional For mode, an optional Access mode, the file number after As,
	/// and then four optional trailing clauses. Each trailing clause is tested once, so they are
	/// accepted only in the order FileLength, ByteOrder, CharSet, fileType.
	/// </summary>
	void OpenFileCommand(out Statement statement ) {
		statement = null;	OpenFileCommand command = null; Expression filename=null;Expression id = null;bool isTemp=false;
		// If For or Access is omitted, these keep the default value of their enum types.
		FileOpenFor fileOpenFor=default(FileOpenFor);
		MBFileAccess fileAccess=default(MBFileAccess);
		
		
		Expect(220 /* "File" */);
		StringExpression(out filename);
		if (lookahead.kind == 293 /* "For" */) {
			Get();
			switch (lookahead.kind) {
			case 397 /* "Input" */: {
				Get();
				fileOpenFor=FileOpenFor.Input; 
				break;
			}
			case 424 /* "Output" */: {
				Get();
				fileOpenFor=FileOpenFor.Output; 
				break;
			}
			case 425 /* "Append" */: {
				Get();
				fileOpenFor=FileOpenFor.Append; 
				break;
			}
			case 426 /* "Random" */: {
				Get();
				fileOpenFor=FileOpenFor.Random; 
				break;
			}
			case 366 /* "Binary" */: {
				Get();
				fileOpenFor=FileOpenFor.Binary; 
				break;
			}
			// An unknown mode token after For is reported, and fileOpenFor keeps its default.
			default: Error(708); break;
			}
		}
		// "Access Read" gives ReadOnly, "Access Read Write" gives ReadWrite and "Access Write"
		// gives Write. Any other token after Access is reported as an error.
		if (lookahead.kind == 268 /* "Access" */) {
			Get();
			if (lookahead.kind == 392 /* "Read" */) {
				Get();
				bool isWrite=false;
				if (lookahead.kind == 427 /* "Write" */) {
					Get();
					isWrite=true; 
				}
				if(isWrite){fileAccess=MBFileAccess.ReadWrite;} else {fileAccess=MBFileAccess.ReadOnly;} 
			} else if (lookahead.kind == 427 /* "Write" */) {
				Get();
				fileAccess=MBFileAccess.Write; 
			} else Error(709);
		}
		Expect(7 /* "As" */);
		// A "#" before the number only sets isTemp. The number itself is parsed the same way
		// whether or not "#" is present.
		if (lookahead.kind == 86 /* "#" */) {
			Get();
			isTemp=true; 
		}
		IntegerExpression(out id);
		// The command is built before the trailing clauses are read, because those clauses are
		// stored as properties rather than passed to the constructor. Example: File "a.txt" For
		// Input Access Read As #1 gives Input, ReadOnly, isTemp true, id 1.
		command=new OpenFileCommand(filename,id,isTemp,fileOpenFor,fileAccess); 
		if (lookahead.kind == 428 /* "FileLength" */) {
			Get();
			Expect(26 /* "=" */);
			Expression filelength=null; 
			NumericExpression(out filelength);
			command.FileLength=filelength; 
		}
		if (lookahead.kind == 429 /* "ByteOrder" */) {
			Get();
			if (lookahead.kind == 430 /* "LittleEndian" */) {
				Get();
				command.ByteOrder=FileByteOrder.LittleEndian; 
			} else if (lookahead.kind == 431 /* "BigEndian" */) {
				Get();
				command.ByteOrder=FileByteOrder.BigEndian; 
			} else Error(710);
		}
		if (lookahead.kind == 266 /* "CharSet" */) {
			Get();
			Expression cs=null; 
			StringExpression(out cs);
			command.CharSet=cs; 
		}
		if (lookahead.kind == 432 /* "fileType" */) {
			Get();
			Expression filetype=null; 
			StringExpression(out filetype);
			command.FileType=filetype; 
		}
		statement=command; 
	}

	/// <summary>
	/// Takes only a string path after the Report keyword.
	/// </summary>
	void OpenReportCommand(out Statement statement ) {
		statement = null;	Expression path=null; 
		Expect(317 /* "Report" */);
		StringExpression(out path);
		statement=new OpenReportCommand(path); 
	}

	/// <summary>
	/// After the Table keyword and path, the loop accepts option keywords in any order and any
	/// number of times. The later of two "As" clauses wins for the alias, and the same holds for
	/// the password.
	/// </summary>
	void OpenTableCommand(out Statement statement ) {
		statement = null; Expression path=null; Expression aliasName=null; bool isHidden=false; bool isReadOnly = false; bool isInteractive=false; Expression password=null; bool noIndex=false; 
		Expect(84 /* "Table" */);
		Expression( out path);
		while (StartOf(74)) {
			switch (lookahead.kind) {
			case 7 /* "As" */: {
				Get();
				Expression(out aliasName );
				break;
			}
			case 236: {
				Get();
				isHidden=true;
				break;
			}
			case 434 /* "ReadOnly" */: {
				Get();
				isReadOnly=true;
				break;
			}
			case 250 /* "Interactive" */: {
				Get();
				isInteractive=true;
				break;
			}
			case 270: {
				Get();
				Expression(out password );
				break;
			}
			case 435: {
				Get();
				noIndex=true;
				break;
			}
			}
		}
		// Options that never appear keep their null or false initial values.
		statement=new OpenTableCommand(path,aliasName,isHidden,isReadOnly,isInteractive,password,noIndex); 
	}

	/// <summary>
	/// Accepts either a named window kind or an integer expression. The named form is tried first,
	/// based on which start set the lookahead falls in.
	/// </summary>
	void OpenWindowCommand(out Statement statement ) {
		statement = null; Expression integer=null; MIWindowName windowName=MIWindowName.None; 
		Expect(85 /* "Window" */);
		if (StartOf(75)) {
			WindowName( out windowName);
		} else if (StartOf(14)) {
			IntegerExpression(out integer);
		} else Error(711);
		// The constructor is chosen from whether a name was found. When the integer branch runs,
		// windowName stays None, so the integer constructor is used. After an error, that
		// constructor receives a null integer.
		if(windowName==MIWindowName.None)
		{statement=new OpenWindowCommand(integer);}
		else
		{statement=new OpenWindowCommand(windowName);} 
	}

	/// <summary>
	/// Maps each window keyword to its MIWindowName value. Note that "Info" becomes InfoWindow
	/// rather than a same-named member.
	/// </summary>
	void WindowName(out MIWindowName name ) {
		name = MIWindowName.None; 
		switch (lookahead.kind) {
		case 258 /* "Browse" */: {
			Get();
			name=MIWindowName.Browse; 
			break;
		}
		case 260 /* "Graph" */: {
			Get();
			name=MIWindowName.Graph; 
			break;
		}
		case 261 /* "Info" */: {
			Get();
			name=MIWindowName.InfoWindow; 
			break;
		}
		case 244 /* "Commands" */: {
			Get();
			name=MIWindowName.Commands; 
			break;
		}
		case 262 /* "Layout" */: {
			Get();
			name=MIWindowName.Layout; 
			break;
		}
		case 259 /* "FrontWindow" */: {
			Get();
			name=MIWindowName.FrontWindow; 
			break;
		}
		case 263 /* "Legend" */: {
			Get();
			name=MIWindowName.Legend; 
			break;
		}
		case 360 /* "ProgVariables" */: {
			Get();
			name=MIWindowName.ProgVariables; 
			break;
		}
		case 332 /* "SQLSelect" */: {
			Get();
			name=MIWindowName.SQLSelect; 
			break;
		}
		case 334 /* "SQLStatement" */: {
			Get();
			name=MIWindowName.SQLStatement; 
			break;
		}
		case 433 /* "TopMost" */: {
			Get();
			name=MIWindowName.TopMost; 
			break;
		}
		// On an unrecognised token the error is reported and name stays None, which
		// OpenWindowCommand reads as "no name".
		default: Error(712); break;
		}
	}

	/// <summary>
	/// Each RegisterTableType method wraps the descriptor parsed by its matching TableType method
	/// in a new RegisterTableCommand. The descriptor is assigned to Table before the statement is
	/// handed back.
	/// </summary>
	void RegisterTableTypeShapefileCommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeShapefileCommand table=null; 
		TableTypeShapefileCommand(out table);
		r.Table=table;
		statement=r; 
	}

	/// <summary>
	/// Reads an optional CharSet, then a required CoordSys clause, then a loop of style clauses in
	/// any order. A single Expression local is reused across clauses, and each result is stored
	/// before the next parse overwrites it.
	/// </summary>
	void TableTypeShapefileCommand(out TableTypeShapefileCommand s ) {
		s=new TableTypeShapefileCommand();
		Expression filename=null; CoordSysClause coordsysclause=null; OnOffClause onauto = null;
		
		if (lookahead.kind == 266 /* "CharSet" */) {
			Get();
			StringExpression(out filename);
			s.Charset=filename; 
		}
		CoordSysClause(out coordsysclause);
		s.Csys=coordsysclause; 
		// Kind 444 reads an on/off persistent-cache clause, and kind 56 is handed whole to
		// SymbolClause. Kind 445 is followed by a line pen. Every other token in start set 76 is
		// followed by a pen for RegionPen and then a brush.
		while (StartOf(76)) {
			if (lookahead.kind == 444) {
				Get();
				OnOffClause(out onauto );
				s.PersistentCache=onauto; 
			} else if (lookahead.kind == 56) {
				SymbolClause(out filename);
				s.Symbol=filename; 
			} else if (lookahead.kind == 445) {
				Get();
				PenClause(out filename);
				s.LinePen=filename; 
			} else {
				Get();
				PenClause(out filename);
				s.RegionPen=filename;
				BrushClause(out filename);
				s.Brush=filename; 
			}
		}
	}

	void RegisterTableTypeRasterOrGridCommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeRasterOrGridCommand table=null; 
		TableTypeRasterOrGridCommand(out table);
		r.Table=table;
		statement=r; 
	}

	/// <summary>
	/// Every part is optional, so an empty input gives a descriptor with no control points, no
	/// coordinate system and Interactive false.
	/// </summary>
	void TableTypeRasterOrGridCommand(out TableTypeRasterOrGridCommand s ) {
		s=new TableTypeRasterOrGridCommand();
		// Control points come in pairs of coordinate clauses separated by commas. For example, two
		// pairs with one comma between them produce two AddControlPoint calls, in order.
		if (lookahead.kind == 447 /* "ControlPoint" */) {
			Get();
			CoordinateClause xClause; CoordinateClause yClause; 
			CoordinateClause(out xClause);
			CoordinateClause(out yClause);
			s.AddControlPoint(xClause, yClause); 
			while (lookahead.kind == 11 /* "," */) {
				Get();
				CoordinateClause(out xClause);
				CoordinateClause(out yClause);
				s.AddControlPoint(xClause, yClause); 
			}
		}
		if (lookahead.kind == 79 /* "CoordSys" */) {
			CoordSysClause coordsysClause;	
			CoordSysClause(out coordsysClause);
			s.Csys=coordsysClause; 
		}
		if (lookahead.kind == 250 /* "Interactive" */) {
			Get();
			s.Interactive=true; 
		}
	}

	void RegisterTableTypeODBCCommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeODBCCommand table=null; 
		TableTypeODBCCommand(out table);
		r.Table=table;
		statement=r; 
	}

	void RegisterTableTypeAccessCommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeAccessCommand table=null; 
		TableTypeAccessCommand(out table);
		r.Table=table;
		statement=r; 
	}

	void RegisterTableTypeWKSOrXLSCommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeWKSOrXLSCommand table=null; 
		TableTypeWKSOrXLSCommand(out table);
		r.Table=table;
		statement=r; 
	}

	void RegisterTableTypeASCIICommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeASCIICommand table=null; 
		TableTypeASCIICommand(out table);
		r.Table=table;
		statement=r; 
	}

	void RegisterTableTypeNativeOrDBFCommand(out Statement statement ) {
		RegisterTableCommand r=new RegisterTableCommand();statement=null; TableTypeNativeOrDBFCommand table=null; 
		TableTypeNativeOrDBFCommand(out table);
		r.Table=table;
		statement=r; 
	}

	/// <summary>
	/// Grammar read here: "Remove Frame", an optional "Window id", "FROM", and then one or more
	/// comma-separated frame ids. The id local is reused, but WindowID is assigned before the frame
	/// ids overwrite it.
	/// </summary>
	void RemoveCartographicFrameCommand(out Statement statement ) {
		Expect(198 /* "Remove" */);
		Expect(195 /* "Frame" */);
		RemoveCartographicFrameCommand c=new RemoveCartographicFrameCommand(); statement=null; Expression id=null; 
		if (lookahead.kind == 85 /* "Window" */) {
			Get();
			IntegerExpression(out id);
			c.WindowID=id; 
		}
		Expect(58 /* "FROM" */);
		IntegerExpression(out id);
		c.AddFrameID(id); 
		while (lookahead.kind == 11 /* "," */) {
			Get();
			IntegerExpression(out id);
			c.AddFrameID(id); 
		}
		statement=c; 
	}

	/// <summary>
	/// Reads an optional window id and then a Layer list that must not be empty. Each item is
	/// either an expression or All.
	/// </summary>
	void RemoveMapCommand(out Statement statement ) {
		Expect(212 /* "Map" */);
		RemoveMapCommand r=new RemoveMapCommand();statement=null; Expression id=null; 
		if (lookahead.kind == 85 /* "Window" */) {
			Get();
			IntegerExpression(out id);
			r.WindowID=id; 
		}
		Expect(113 /* "Layer" */);
		if (StartOf(7)) {
			Expression(out id );
			r.AddLayer(id ); 
		} else if (lookahead.kind == 213 /* "All" */) {
			Get();
			r.AddLayer(null ); 
		} else Error(713);
		while (lookahead.kind == 11 /* "," */) {
			Get();
			if (StartOf(7)) {
				Expression(out id );
				r.AddLayer(id ); 
			} else if (lookahead.kind == 213 /* "All" */) {
				Get();
				r.AddLayer(null ); 
			} else Error(714);
		}
		// The optional Interactive flag is only recognised after the full layer list.
		if (lookahead.kind == 250 /* "Interactive" */) {
			Get();
			r.Interactive =true; 
		}
		statement=r; 
	}

	/// <summary>
	/// Reads "File old As new", where both names are string expressions, and keeps them in that
	/// order.
	/// </summary>
	void RenameFileCommand(out Statement statement ) {
		Expect(220 /* "File" */);
		statement=null; Expression file=null; Expression newfile=null; 
		StringExpression(out file);
		Expect(7 /* "As" */);
		StringExpression(out newfile);
		statement=new RenameFileCommand(file, newfile );  
	}

	void RenameTableCommand(out Statement statement ) {
		Expect(84 /* "Table" */);
		statement=null; Expression oldname=null; Expression newname=null; 
		// The existing table name is parsed as an identifier, while the new name is a string
		// expression.
		IdentifierExpression(out oldname);
		Expect(7 /* "As" */);
		StringExpression(out newname);
		statement=new RenameTableCommand(oldname, newname); 
	}

	/// <summary>
	/// The RunApplication, RunCommand and RunProgram methods each take their keyword followed by a
	/// single string expression.
	/// </summary>
	void RunApplicationCommand(out Statement statement ) {
		Expect(459 /* "RunApplication" */);
		statement=null; Expression path=null; 
		StringExpression(out path);
		statement=new RunApplicationCommand(path); 
	}

	void RunCommandCommand(out Statement statement ) {
		Expect(460 /* "RunCommand" */);
		statement=null; Expression path=null; 
		StringExpression(out path);
		statement=new RunCommandCommand(path); 
	}

	/// <summary>
	/// Requires the two keywords and then exactly one of two forms. A plain integer fills cmdid,
	/// while FROM followed by an integer fills str. The other argument is passed as null.
	/// </summary>
	void RunMenuCommand(out Statement statement ) {
		Expect(241 /* "Command" */);
		Expect(460 /* "RunCommand" */);
		statement=null; Expression cmdid=null; Expression str=null; 
		if (StartOf(14)) {
			IntegerExpression(out cmdid);
		} else if (lookahead.kind == 58 /* "FROM" */) {
			Get();
			IntegerExpression(out str);
		} else Error(715);
		statement=new RunMenuCommand(cmdid, str); 
	}

	void RunProgramCommand(out Statement statement ) {
		Expect(361 /* "RunProgram" */);
		statement=null; Expression path=null; 
		StringExpression(out path);
		statement=new RunProgramCommand(path); 
	}

	/// <summary>
	/// The Output keyword after the target name is the only thing that sets the overwrite flag.
	/// Without it, the flag stays false.
	/// </summary>
	void SaveFileCommand(out Statement statement ) {
		Expect(220 /* "File" */);
		statement=null; Expression from=null; Expression to=null; bool overwritetable=false; 
		StringExpression(out from);
		Expect(7 /* "As" */);
		StringExpression(out to);
		if (lookahead.kind == 425 /* "Output" */) {
			Get();
			overwritetable=true; 
		}
		statement=new SaveFileCommand(from, to, overwritetable);  
	}

	/// <summary>
	/// After the window expression, the loop accepts As, Type, Width and Height in any order. Any
	/// token in start set 77 that is not As, Type or Width is handed to HeightClause.
	/// </summary>
	void SaveWindowCommand(out Statement statement ) {
		Expect(85 /* "Window" */);
		statement=null; Expression id=null; Expression file=null; Expression type=null; WidthClause width=null; HeightClause height = null;
		Expression( out id );
		// The command is created with the window id first, so each optional clause can set a
		// property on it as the clause is read.
		SaveWindowCommand s=new SaveWindowCommand(id); 
		while (StartOf(77)) {
			if (lookahead.kind == 7 /* "As" */) {
				Get();
				StringExpression(out file );
				s.File = file ;
				
			} else if (lookahead.kind == 12 /* "Type" */) {
				Get();
				StringExpression(out type );
				s.FileType = type ;
				
			} else if (lookahead.kind == 143 /* "Width" */) {
				WidthClause( out width );
				s.Width = width ;
				
			} else {
				HeightClause( out height );
				s.Height = height ;
				
			}
		}
		statement=s; 
	}

	/// <summary>
	/// Both keywords are required before the file name, in the order SaveWorkspace then As.
	/// </summary>
	void SaveWorkspaceCommand(out Statement statement ) {
		Expect(462 /* "SaveWorkspace" */);
		Expect(7 /* "As" */);
		statement=null; Expression file=null; 
		StringExpression(out file);
		statement=new SaveWorkspaceCommand(file); 
	}

	/// <summary>
	/// Takes the keywords Server and Begin and produces a command with no arguments.
	/// </summary>
	void ServerBeginTransactionCommand(out Statement statement ) {
		Expect(467 /* "Server" */);
		Expect(468 /* "Begin" */);
		ServerBeginTransactionCommand s=new ServerBeginTransactionCommand(); 
		statement=s; 
	}

	/// <summary>
	/// The order is fixed: "Bind Column n To var, statusVar". The comma between the two variable
	/// names is required, and the same local holds Var and then StatusVar.
	/// </summary>
	void ServerBindColumnCommand(out Statement statement ) {
		Expect(469 /* "Bind" */);
		Expect(193 /* "Column" */);
		ServerBindColumnCommand s=new ServerBindColumnCommand(); Expression number=null; VariableRef var=null; 
		IntegerExpression(out number);
		s.ColumnNumber = number; 
		Expect(208 /* "To" */);
		VariableName(out var);
		s.Var = var; 
		Expect(11 /* "," */);
		VariableName(out var);
		s.StatusVar = var; 
		statement=s; 
	}

	/// <summary>
	/// The Close, Commit, Disconnect and Rollback commands each take one keyword and produce an
	/// object with no arguments.
	/// </summary>
	void ServerCloseCommand(out Statement statement ) {
		Expect(257 /* "Close" */);
		ServerCloseCommand s=new ServerCloseCommand(); 
		statement=s; 
	}

	void ServerCommitCommand(out Statement statement ) {
		Expect(264 /* "Commit" */);
		ServerCommitCommand s = new ServerCommitCommand();
		statement = s; 
	}

	/// <summary>
	/// Reads "Map For table Type kind", a required CoordSys clause and then a style loop. The table
	/// local is reused for every expression parsed, and each value is stored before the next parse.
	/// </summary>
	void ServerCreateMapCommand(out Statement statement ) {
		Expect(212 /* "Map" */);
		Expect(293 /* "For" */);
		ServerCreateMapCommand s=new ServerCreateMapCommand();  Expression table=null; CoordSysClause coordsys=null; 
		StringExpression(out table);
		s.TableName = table;
		
		Expect(12 /* "Type" */);
		// The arguments depend on the link type. ODBC_X_Y_STYLE takes a style column followed by
		// "(x, y)", ODBC_X_Y takes only "(x, y)", ODBC_STYLE takes a style column, and ODBC takes
		// nothing. The Access variants take a column as a general Expression rather than a string.
		switch (lookahead.kind) {
		case 470 /* "ODBC_X_Y_STYLE" */: {
			Get();
			s.TableType = LinkedTableType.ODBC_X_Y_STYLE;
			StringExpression(out table);
			s.ColumnName=table; 
			Expect(9 /* "(" */);
			StringExpression(out table);
			s.XColumn=table; 
			Expect(11 /* "," */);
			StringExpression(out table);
			s.YColumn=table; 
			Expect(10 /* ")" */);
			break;
		}
		case 471 /* "ODBC_X_Y" */: {
			Get();
			s.TableType = LinkedTableType.ODBC_X_Y;
			Expect(9 /* "(" */);
			StringExpression(out table);
			s.XColumn=table; 
			Expect(11 /* "," */);
			StringExpression(out table);
			s.YColumn=table; 
			Expect(10 /* ")" */);
			break;
		}
		case 472 /* "ODBC_STYLE" */: {
			Get();
			s.TableType = LinkedTableType.ODBC_STYLE;
			StringExpression(out table);
			s.ColumnName=table; 
			break;
		}
		case 473 /* "ODBC" */: {
			Get();
			s.TableType = LinkedTableType.ODBC;
			break;
		}
		case 474 /* "Access_X_Y_Style" */: {
			Get();
			s.TableType = LinkedTableType.Access_X_Y_STYLE;
			Expression(out table);
			s.ColumnName=table; 
			break;
		}
		case 475 /* "Access_X_Y" */: {
			Get();
			s.TableType = LinkedTableType.Access_X_Y;
			Expression(out table);
			s.ColumnName=table; 
			break;
		}
		case 476 /* "Access_STYLE" */: {
			Get();
			s.TableType = LinkedTableType.Access_STYLE;
			Expression(out table);
			s.ColumnName=table; 
			break;
		}
		// An unknown link type is reported and TableType keeps its default. Parsing then goes on
		// to the CoordSys clause.
		default: Error(716); break;
		}
		CoordSysClause(out coordsys);
		s.Csys=coordsys; 
		// Start set 78 admits Object, symbol, line pen, region pen plus brush, and one more form.
		// In that last form the leading token is consumed, followed by "Type n" and an optional
		// "Column name".
		while (StartOf(78)) {
			if (lookahead.kind == 477 /* "Object" */) {
				Get();
				switch (lookahead.kind) {
				case 308 /* "Point" */: {
					Get();
					s.ObjectType=ServerObjectType.Point; 
					break;
				}
				case 54 /* "Line" */: {
					Get();
					s.ObjectType=ServerObjectType.Line; 
					break;
				}
				case 60 /* "Pline" */: {
					Get();
					s.ObjectType=ServerObjectType.Pline; 
					break;
				}
				case 77 /* "Region" */: {
					Get();
					s.ObjectType=ServerObjectType.Region; 
					break;
				}
				default: Error(717); break;
				}
			} else if (lookahead.kind == 56) {
				SymbolClause(out table);
				s.Symbol=table; 
			} else if (lookahead.kind == 445) {
				Get();
				PenClause(out table);
				s.LinePen=table; 
			} else if (lookahead.kind == 446) {
				Get();
				PenClause(out table);
				s.RegionPen=table;
				BrushClause(out table);
				s.Brush=table; 
			} else {
				Get();
				Expect(12 /* "Type" */);
				Expression num=null; 
				IntegerExpression(out num);
				s.StyleNumber=num;
				 // The explicit null cast gives the var a static type of Expression, which lets it
				 // serve as the out argument.
				 var colNameExpr=null as Expression; 
				if (lookahead.kind == 193 /* "Column" */) {
					Get();
					StringExpression(out colNameExpr );
					s.StyleColumnName = colNameExpr ;
					
				}
			}
		}
		statement=s; 
	}

	/// <summary>
	/// At least one column of the form "name type" is required inside the parentheses, and further
	/// columns follow after commas. Each column is appended in source order.
	/// </summary>
	void ServerCreateTableCommand(out Statement statement ) {
		Expect(84 /* "Table" */);
		Expression table=null; Expression columnName=null; DataType colType=null; CoordSysClause coordsys=null; 
		ServerCreateTableCommand s=new ServerCreateTableCommand();
		IdentifierExpression(out table);
		s.TableName = table;
		
		Expect(9 /* "(" */);
		IdentifierExpression(out columnName);
		ColumnDataType(out colType);
		s.AddColumn( columnName, colType); 
		while (lookahead.kind == 11 /* "," */) {
			Get();
			IdentifierExpression(out columnName);
			ColumnDataType(out colType);
			s.AddColumn( columnName, colType); 
		}
		Expect(10 /* ")" */);
		// The key, object and style columns and the CoordSys clause may come in any order. Any
		// token in start set 79 other than the three column keywords is parsed as CoordSys.
		while (StartOf(79)) {
			if (lookahead.kind == 478 /* "Key_column" */) {
				Get();
				IdentifierExpression(out columnName);
				s.KeyColumn=columnName; 
			} else if (lookahead.kind == 479 /* "Obj_column" */) {
				Get();
				IdentifierExpression(out columnName);
				s.ObjectColumn=columnName; 
			} else if (lookahead.kind == 480 /* "Sty_column" */) {
				Get();
				IdentifierExpression(out columnName);
				s.StyleColumn=columnName; 
			} else {
				CoordSysClause(out coordsys);
				s.Csys=coordsys; 
			}
		}
		statement=s; 
	}

	void ServerDisconnectCommand(out Statement statement ) {
		Expect(481 /* "Disconnect" */);
		ServerDisconnectCommand s=new ServerDisconnectCommand(); 
		statement=s; 
	}

	/// <summary>
	/// The command object is created before the Fetch keyword is checked, so a statement is always
	/// produced, even when the fetch kind is reported as unknown.
	/// </summary>
	void ServerFetchCommand(out Statement statement ) {
		ServerFetchCommand s=new ServerFetchCommand(); 
		Expect(372 /* "Fetch" */);
		Expression exp=null; 
		switch (lookahead.kind) {
		case 354 /* "First" */: {
			Get();
			s.Fetch=FetchInstruction.First; 
			break;
		}
		case 148 /* "Next" */: {
			Get();
			s.Fetch=FetchInstruction.Next; 
			break;
		}
		case 373 /* "Last" */: {
			Get();
			s.Fetch=FetchInstruction.Last; 
			break;
		}
		case 374 /* "Previous" */: {
			Get();
			s.Fetch=FetchInstruction.Previous; 
			break;
		}
		// This form is the only one that reads a record number, which is stored in Recno with
		// Fetch set to Random.
		case 375: {
			Get();
			s.Fetch=FetchInstruction.Random; 
			IntegerExpression(out exp);
			s.Recno=exp; 
			break;
		}
		// The Into form takes a table expression and may be followed by "File path".
		case 188 /* "Into" */: {
			Get();
			Expression(out exp);
			s.Table=exp; 
			if (lookahead.kind == 220 /* "File" */) {
				Get();
				Expression(out exp);
				s.Path=exp; 
			}
			break;
		}
		default: Error(718); break;
		}
		statement=s; 
	}

	/// <summary>
	/// After "Select Table" and the query, each optional clause is tested once. They are therefore
	/// accepted only in the order Using, Index, Into, File, ReadOnly.
	/// </summary>
	void ServerLinkTableCommand(out Statement statement ) {
		Expression exp=null; 
		Expect(388 /* "Select" */);
		Expect(84 /* "Table" */);
		ServerLinkTableCommand so=new ServerLinkTableCommand(); 
		Expression(out exp);
		so.SQLQuery = exp;
		
		if (lookahead.kind == 63 /* "Using" */) {
			Get();
			Expression(out exp);
			so.Using = exp;
			
		}
		if (lookahead.kind == 449 /* "Index" */) {
			Get();
			Expression(out exp);
			// The expression that follows the Index keyword is stored in the Toolkit property.
			so.Toolkit = exp;
			
		}
		if (lookahead.kind == 188 /* "Into" */) {
			Get();
			Expression(out exp);
			so.Into = exp;
			
		}
		if (lookahead.kind == 220 /* "File" */) {
			Get();
			Expression(out exp);
			so.File = exp;
			
		}
		if (lookahead.kind == 434 /* "ReadOnly" */) {
			Get();
			so.ReadOnly = true;
		}
		statement=so; 
	}

	/// <summary>
	/// Takes the Refresh keyword and one required expression, which is passed to the constructor.
	/// </summary>
	void ServerRefreshCommand(out Statement statement ) {
		Expression exp=null; 
		Expect(482 /* "Refresh" */);
		Expression(out exp);
		ServerRefreshCommand s=new ServerRefreshCommand(exp);
		statement=s; 
	}

	void ServerRollbackCommand(out Statement statement ) {
		Expect(457 /* "Rollback" */);
		ServerRollbackCommand s=new ServerRollbackCommand(); 
		statement=s; 
	}

	/// <summary>
	/// Shares the style loop of ServerCreateMapCommand, but it takes no link type or CoordSys. The
	/// column name from the last loop form is stored in ColumnName rather than StyleColumnName.
	/// </summary>
	void ServerSetMapCommand(out Statement statement ) {
		Expression exp=null;
		Expect(207 /* "Set" */);
		Expect(212 /* "Map" */);
		ServerSetMapCommand s=new ServerSetMapCommand(); 
		Expression(out exp);
		s.Table = exp; 
		while (StartOf(78)) {
			if (lookahead.kind == 477 /* "Object" */) {
				Get();
				switch (lookahead.kind) {
				case 308 /* "Point" */: {
					Get();
					s.ObjectType=ServerObjectType.Point; 
					break;
				}
				case 54 /* "Line" */: {
					Get();
					s.ObjectType=ServerObjectType.Line; 
					break;
				}
				case 60 /* "Pline" */: {
					Get();
					s.ObjectType=ServerObjectType.Pline; 
					break;
				}
				case 77 /* "Region" */: {
					Get();
					s.ObjectType=ServerObjectType.Region; 
					break;
				}
				// An unknown object kind is reported, ObjectType keeps its previous value, and the
				// loop carries on with the next token.
				default: Error(719); break;
				}
			} else if (lookahead.kind == 56) {
				SymbolClause(out exp);
				s.Symbol = exp; 
			} else if (lookahead.kind == 445) {
				Get();
				PenClause(out exp);
				s.LinePen=exp; 
			} else if (lookahead.kind == 446) {
				Get();
				PenClause(out exp);
				s.RegionPen=exp;
				BrushClause(out exp);
				s.Brush = exp; 
			} else {
				Get();
				Expect(12 /* "Type" */);
				IntegerExpression(out exp);
				s.StyleNumber = exp; 
				 var colNameExpr=null as Expression; 
				if (lookahead.kind == 193 /* "Column" */) {
					Get();
					StringExpression(out colNameExpr );
					s.ColumnName = colNameExpr ;
					
				}
			}
		}
		statement = s; 
	}
	
} // end Parser
}
