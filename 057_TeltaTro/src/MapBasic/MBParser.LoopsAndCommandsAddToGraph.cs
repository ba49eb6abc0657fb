/*
 * Recursive-descent routines that turn MapBasic loop, jump and command syntax into statement
 * objects for the program graph. Each routine matches required tokens with Expect, tests the
 * lookahead kind before consuming optional tokens with Get, fills an object from the Program
 * namespace and hands it back through an out parameter. Family commands such as Add, Alter and
 * Create consume only their leading keyword and leave the next token unconsumed for a specific
 * sub-parser, and dispatchers leave the result null when no branch matches. The two loop fields
 * hold the innermost enclosing For and Do loop while a body is parsed, so Exit statements can be
 * linked to the loop they leave. End forms that close a Function, Sub, If or Case block are
 * signalled by exceptions, not by a returned statement.
 */
using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic {
public partial class MBParser : IParser {
	/// <summary>
	/// Innermost For loop whose body is being parsed, or null outside any For. ForStatement saves
	/// it before the body and restores it after the closing token, so nesting unwinds back to the
	/// outer loop.
	/// </summary>
	ForNext _currentForLoop;
	/// <summary>
	/// Innermost Do loop read by ExitStatement to attach an Exit Do. When it is null, the Exit Do
	/// is still returned but is linked to no loop.
	/// </summary>
	DoLoop _currentDoLoop;

	/// <summary>
	/// Reads a jump to a label and records it against the callable being parsed. The label is kept
	/// as raw token text and is not resolved here.
	/// </summary>
	void GoToStatement(out Statement statement) {
		Expect(352);
		// The lookahead is rewritten before Expect(1), so a label spelled like a keyword is still
		// accepted as the name.
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		statement = new GoToStatement(_currentCallable, token.val);
	}

	/// <summary>
	/// Parses a counted loop header, its body and its closing token into a ForNext. The counter
	/// must be a Variable found in the local symbols. Otherwise a semantic error is reported and
	/// parsing continues with Variable.Default, so the rest of the loop still builds a node.
	/// </summary>
	void ForStatement(out Statement statement) {
		Variable symbol = Variable.Default;
		Expression fromExp = null;
		Expression toExp = null;
		Expression byExp = null;
		ForNext forNext;
		ForNext oldForLoop;

		Expect(293);
		ChangeKeywordToIdentifier(lookahead);
		Expect(1);
		// Only the local symbol table is searched, so the counter must already be declared in
		// _localSyms at this point.
		ISymbol sym = _localSyms.Search( token.val );
		if (sym!=null) 
		{
			if (!(sym is Variable)) 
			{
				SemErr(String.Format("{0} is not a declared variable.", token.val));
			}
			else 
			{
				symbol = (Variable)sym;
			}
		}
		else 
		{
			SemErr(String.Format("{0} is not a declared variable (or anything else).", token.val));
		}
		// A reference is created even after a lookup error, from Variable.Default, so varRef is
		// built in every case.
		VariableRef varRef = symbol.NewReference();
		Expect(26);
		Expression(out fromExp);
		Expect(208);
		Expression(out toExp);
		// The step clause is optional. byExp stays null when it is absent, and ForNext receives
		// that null.
		if (lookahead.kind == 353) {
			Get();
			Expression(out byExp);
		}

		forNext = new ForNext(_currentCallable, varRef, fromExp, toExp, byExp);

		// maintain previous value on current loop stack
		oldForLoop = _currentForLoop;
		// set new value
		_currentForLoop = forNext;

		// The body is parsed while _currentForLoop points at this loop, so Exit For statements
		// inside it are added to this node. Example: For i … For j … Exit For … Next … Exit For …
		// Next. The first Exit joins j's loop. The second joins i's loop, because the inner loop
		// restored the field when its closing token was matched.
		Block(forNext);

		// The enclosing loop is restored only after this closing token is matched, so the body
		// sees this loop as current throughout.
		Expect(354);

		// restore current loop to previous
		_currentForLoop = oldForLoop;

		statement = forNext;
	}

	/// <summary>
	/// Parses Exit followed by the kind of construct being left. Exit For and Exit Do are linked to
	/// the innermost loop recorded in the fields. Kinds 17 and 18 both yield a plain
	/// ReturnStatement. If any other kind follows, Error(565) is reported and statement stays null.
	/// </summary>
	void ExitStatement(out Statement statement) {
		statement = null;		
		Expect(548);
		if (lookahead.kind == 293) {
			Get();
			ExitFor ef = new ExitFor();
			// Outside any For body, the ExitFor is still returned but is not attached to a loop.
			if (_currentForLoop != null) 
				_currentForLoop.AddExit(ef);
			statement = ef;
		} else if (lookahead.kind == 346) {
			Get();
			ExitDo ed = new ExitDo();
			if (_currentDoLoop != null) 
				_currentDoLoop.AddExit(ed);
			statement = ed;			
		} else if (lookahead.kind == 17) {
			Get();
			statement = new ReturnStatement();
		} else if (lookahead.kind == 18) {
			Get();
			statement = new ReturnStatement();
		} else Error(565);
	}

	/// <summary>
	/// Builds a pre-tested While loop as a DoLoop with While and ConditionFirst both set. The
	/// condition must pass RequireCondition before it is stored on the loop.
	/// </summary>
	void WhileStatement(out Statement statement) {
		DoLoop doLoop;
		Expression condit;

		doLoop = new DoLoop();
		// The line is taken from the lookahead before the opening keyword is consumed, so
		// EndLineNumber receives the line of that keyword itself.
		doLoop.EndLineNumber = lookahead.line;
		doLoop.While = true;
		doLoop.ConditionFirst = true;

		Expect(349);
		Expression(out condit);
		RequireCondition(condit);
		doLoop.Condition = condit;
		// The body is parsed into the loop before Expect(547) matches the closing token.
		Block(doLoop);

		Expect(547);
		statement = doLoop;
	}

	/// <summary>
	/// Consumes the Add keyword, then chooses a sub-parser from the next token without consuming
	/// it, so each sub-parser sees its own selecting keyword as lookahead. Any other token reports
	/// Error(566) and leaves statement null.
	/// </summary>
	void AddCommand(out Statement statement) {
		statement = null;		
		Expect(48);
		if (lookahead.kind == 198) {
			AddCartographicFrameCommand(out statement);
		} else if (lookahead.kind == 193) {
			AddColumnCommand(out statement);
		} else if (lookahead.kind == 212) {
			AddMapCommand(out statement);
		} else Error(566);
	}

	/// <summary>
	/// Same dispatch pattern as AddCommand over the alter targets. An unmatched token reports
	/// Error(567) and leaves statement null.
	/// </summary>
	void AlterCommand(out Statement statement) {
		statement = null;		
		Expect(49);
		switch (lookahead.kind) {
		case 198: {
			AlterCartographicFrameCommand(out statement);
			break;
		}
		case 73: {
			AlterObjectCommand(out statement);
			break;
		}
		case 84: {
			AlterTableCommand(out statement);
			break;
		}
		case 214: {
			AlterButtonCommand(out statement);
			break;
		}
		case 232: {
			AlterButtonPadCommand(out statement);
			break;
		}
		case 239: {
			AlterControlCommand(out statement);
			break;
		}
		case 241: {
			AlterMenuCommand(out statement);
			break;
		}
		default: Error(567); break;
		}
	}

	/// <summary>
	/// Accepts optional clauses in any order and any number of times while the lookahead is in
	/// start set 9. A repeated clause overwrites the earlier value, and Selection, once set, stays
	/// true.
	/// </summary>
	void AutoLabelCommand(out Statement statement) {
		statement = null;		
		Expect(251);
		AutoLabelCommand autoLabelCommand = new AutoLabelCommand();
		Expression layerId = null;
		Expression windowId = null;
		OnOffClause onOff = null;
		
		while (StartOf(9)) {
			if (lookahead.kind == 85) {
				Get();
				IntegerExpression(out windowId);
				autoLabelCommand.WindowId = windowId;
			} else if (lookahead.kind == 252 || lookahead.kind == 113) {
				if (lookahead.kind == 252) {
					Get();
					autoLabelCommand.Selection = true;
				} else if (lookahead.kind == 113) {
					Get();
					Expression(out layerId);
					autoLabelCommand.LayerId = layerId;
				} else Error(568);
			} else if (lookahead.kind == 99) {
				Get();
				OnOffClause(out onOff);
				autoLabelCommand.Overlap = onOff;
			} else {
				// Any remaining token from set 9 is taken as the duplicates keyword. A new clause
				// added to that set therefore needs its own branch above this one.
				Get();
				OnOffClause(out onOff);
				autoLabelCommand.Duplicates = onOff;
			}
		}

		statement = autoLabelCommand;
	}

	void BeepCommand(out Statement statement) {
		Expect(253);
		statement = new BeepCommand();
	}

	/// <summary>
	/// Parses either a star or a column list, then the required From table, then any mix of window
	/// clauses.
	/// </summary>
	void BrowseCommand(out Statement statement) {
		statement = null; // default value required by grammar
		Expect(254);
		BrowseCommand browseCommand = new BrowseCommand();
		Expression columnExp = null;
		Expression widthExp = null;
		Expression tableExp = null;
		WidthClause widthClause = null;
		HeightClause heightClause = null;
		Expression rowExp = null;
		PositionClause posClause = null;


		// The star form and the column list are exclusive. Anything else reports Error(569) and
		// parsing goes on to the table.
		if (lookahead.kind == 8) {
			Get();
			browseCommand.Star = true;
		} else if (StartOf(7)) {
			Expression(out columnExp);
			// A width is optional, detected by whether the next token is in start set 7. Example:
			// "a 10, b" adds (a, 10) and then (b, null).
			if (StartOf(7)) {
				Expression(out widthExp);
			}
			browseCommand.AddColumnExpression(columnExp, widthExp);
			while (lookahead.kind == 11) {
				Get();
				Expression(out columnExp);
				// Reset on each pass, so a column written without a width does not inherit the
				// previous column's width.
				widthExp = null;
				if (StartOf(7)) {
					Expression(out widthExp);
				}
				browseCommand.AddColumnExpression(columnExp, widthExp);
			}
		} else Error(569);
		Expect(196);
		Expression(out tableExp);
		browseCommand.Table = tableExp;
		// Window clauses may come in any order; a later clause of the same kind overwrites the
		// earlier one. The Column clause reuses columnExp, which is harmless because list entries
		// were already handed to AddColumnExpression.
		while (StartOf(10)) {
			switch (lookahead.kind) {
			case 143: {
				WidthClause(out widthClause);
				browseCommand.WidthClause = widthClause;
				break;
			}
			case 144: {
				HeightClause(out heightClause);
				browseCommand.HeightClause = heightClause;
				break;
			}
			case 255: {
				Get();
				Expression(out rowExp);
				browseCommand.Row = rowExp;
				break;
			}
			case 193: {
				Get();
				Expression(out columnExp);
				browseCommand.Column = columnExp;
				break;
			}
			case 130: {
				PositionClause(out posClause);
				browseCommand.PositionClause = posClause;
				break;
			}
			case 256: case 94: {
				if (lookahead.kind == 256) {
					Get();
					browseCommand.Min = true;
				} else if (lookahead.kind == 94) {
					Get();
					browseCommand.Max = true;
				} else Error(570);
				break;
			}
			}
		}

		statement = browseCommand;
	}

	/// <summary>
	/// Four forms are chosen by the token after Close: file, table, window or all. Token 250 sets
	/// Interactive for the window form but clearAll for the table and all forms.
	/// </summary>
	void CloseCommand(out Statement statement) {
		statement = null;		
		Expect(257);
		Expression idExp = null;
		bool interactive = false;
		bool clearAll = false;

		// In the file form, an optional token 86 before the id sets the interactive flag.
		if (lookahead.kind == 220) {
			Get();
			if (lookahead.kind == 86) {
				Get();
				interactive = true;
			}
			IntegerExpression(out idExp);

			statement = new CloseFileCommand(idExp, interactive);
		} else if (lookahead.kind == 84) {
			Get();
			IdentifierExpression(out idExp);

			if (lookahead.kind == 250) {
				Get();
				clearAll = true;
			}
			statement = new CloseTableCommand(idExp, clearAll); 
		} else if (lookahead.kind == 85) {
			Get();

			CloseWindowCommand closeWindowCommand = new CloseWindowCommand();
			// The first case sends the window id through IntegerExpression. Each other case names
			// a fixed window and sets one flag.
			switch (lookahead.kind) {
			case 44: case 1: case 2: case 3: case 4: case 5: case 6: 
			case 9: {
				// expression
				IntegerExpression(out idExp);
				closeWindowCommand.Window = idExp;
				break;
			}
			case 258: {
				Get();
				closeWindowCommand.MapBasic = true;
				break;
			}
			case 259: {
				Get();
				closeWindowCommand.Help = true;
				break;
			}
			case 260: {
				Get();
				closeWindowCommand.Statistics = true;
				break;
			}
			case 261: {
				Get();
				closeWindowCommand.Legend = true;
				break;
			}
			case 244: {
				Get();
				closeWindowCommand.Info = true;
				break;
			}
			case 262: {
				Get();
				closeWindowCommand.Ruler = true;
				break;
			}
			case 263: {
				Get();
				closeWindowCommand.Message = true;
				break;
			}
			default: Error(571); break;
			}

			if (lookahead.kind == 250) {
				Get();
				closeWindowCommand.Interactive = true;
			}

			statement = closeWindowCommand;
		} else if (lookahead.kind == 77) {
			Get();
			if (lookahead.kind == 250) {
				Get();
				clearAll = true;
			}
			statement = new CloseAllCommand(clearAll);	
		} else Error(572);
	}

	/// <summary>
	/// Parses the table to commit, then an optional file section introduced by kind 7 with
	/// repeatable Type, CoordSys and Version clauses, then an optional interactive or automatic
	/// conflict mode.
	/// </summary>
	void CommitTableCommand(out Statement statement) {
		statement = null;		
		Expect(264);
		Expect(84);
		Expression tableExp;
		IdentifierExpression(out tableExp);
		CommitTableCommand commitCommand = new CommitTableCommand(tableExp);
		Expression expRef;
		CoordSysClause coordSys;

		if (lookahead.kind == 7) {
			Get();
			StringExpression(out expRef);
			commitCommand.FileSpec = expRef;
			// These clauses may appear in any order and may repeat. Each Type clause sets Type
			// plus the flags of one format, so two Type clauses leave two format flags set.
			while (lookahead.kind == 79 || lookahead.kind == 191 || lookahead.kind == 12) {
				if (lookahead.kind == 12) {
					Get();
					commitCommand.Type = true;
					if (lookahead.kind == 265) {
						Get();
						commitCommand.Native = true;
						if (lookahead.kind == 266) {
							Get();
							StringExpression(out expRef);
							commitCommand.NativeCharSet = expRef;
						}
					} else if (lookahead.kind == 267) {
						Get();
						commitCommand.Dbf = true;
						if (lookahead.kind == 266) {
							Get();
							StringExpression(out expRef);
							commitCommand.DbfCharSet = expRef;
						}
					} else if (lookahead.kind == 268) {
						Get();
						Expect(269);
						StringExpression(out expRef);
						commitCommand.AccessFileSpec = expRef;
						if (lookahead.kind == 191) {
							Get();
							Expression(out expRef);
							commitCommand.AccessVersion = expRef;
						}
						Expect(84);
						StringExpression(out expRef);
						commitCommand.AccessTable = expRef;
						if (lookahead.kind == 270) {
							Get();
							StringExpression(out expRef);
							commitCommand.AccessPassword = expRef;
						}
						if (lookahead.kind == 266) {
							Get();
							StringExpression(out expRef);
							commitCommand.AccessCharSet = expRef;
						}
					} else if (lookahead.kind == 271) {
						Get();
						commitCommand.Query = true;
					} else if (lookahead.kind == 272) {
						// This format requires a connection number after token 273 and a table
						// name after kind 84.
						Get();
						Expect(273);
						IntegerExpression(out expRef);
						commitCommand.ConnectionNumber = expRef;
						Expect(84);
						StringExpression(out expRef);
						commitCommand.OdbcTable = expRef;
					} else Error(573);
				} else if (lookahead.kind == 79) {
					CoordSysClause(out coordSys);
					commitCommand.CoordSys = coordSys;
				} else {
					// assumed cp == t_version
					Get();
					// Only kind 191 reaches this branch, because the loop condition admits just
					// 79, 191 and 12.
					IntegerExpression(out expRef);
					commitCommand.Version = expRef;
				}
			}
		}
		// The automatic mode requires exactly one of tokens 275, 276 or 277. If none follows,
		// Error(574) is reported but Automatic stays true.
		if (lookahead.kind == 250 || lookahead.kind == 274) {
			if (lookahead.kind == 250) {
				Get();
				commitCommand.Interactive = true;
			} else {
				Get();
				commitCommand.Automatic = true;
				if (lookahead.kind == 275) {
					Get();
					commitCommand.NoCollision = true;
				} else if (lookahead.kind == 276) {
					Get();
					commitCommand.ApplyUpdates = true;
				} else if (lookahead.kind == 277) {
					Get();
					commitCommand.DiscardUpdates = true;
				} else Error(574);
			}
		}

		statement = commitCommand;
	}

	/// <summary>
	/// Same dispatch pattern as AddCommand over the create targets. Each case hands off with the
	/// selecting token still unconsumed, and Error(575) leaves statement null.
	/// </summary>
	void CreateCommand(out Statement statement) {
		statement = null;		
		Expect(278);
		switch (lookahead.kind) {
		case 279: {
			CreateArcCommand(out statement);
			break;
		}
		case 61: {
			CreateCollectionCommand(out statement);
			break;
		}
		case 285: {
			CreateCutterCommand(out statement);
			break;
		}
		case 287: {
			CreateEllipseCommand(out statement);
			break;
		}
		case 195: {
			CreateFrameCommand(out statement);
			break;
		}
		case 289: {
			CreateGridCommand(out statement);
			break;
		}
		case 292: {
			CreateIndexCommand(out statement);
			break;
		}
		case 261: {
			CreateLegendCommand(out statement);
			break;
		}
		case 54: {
			CreateLineCommand(out statement);
			break;
		}
		case 212: {
			CreateMapCommand(out statement);
			break;
		}
		case 294: {
			CreateMap3DCommand(out statement);
			break;
		}
		case 241: {
			CreateMenuCommand(out statement);
			break;
		}
		case 283: {
			CreateMultipointCommand(out statement);
			break;
		}
		case 73: {
			CreateObjectCommand(out statement);
			break;
		}
		case 284: {
			CreatePlineCommand(out statement);
			break;
		}
		case 308: {
			CreatePointCommand(out statement);
			break;
		}
		case 309: {
			CreatePrismMapCommand(out statement);
			break;
		}
		case 164: {
			CreateRangesCommand(out statement);
			break;
		}
		case 315: {
			CreateRectCommand(out statement);
			break;
		}
		case 316: {
			CreateRedistricterCommand(out statement);
			break;
		}
		case 60: {
			CreateRegionCommand(out statement);
			break;
		}
		case 317: {
			CreateReportCommand(out statement);
			break;
		}
		case 318: {
			CreateRoundRectCommand(out statement);
			break;
		}
		case 319: {
			CreateStylesCommand(out statement);
			break;
		}
		case 84: {
			CreateTableCommand(out statement);
			break;
		}
		case 59: {
			CreateTextCommand(out statement);
			break;
		}
		case 232: {
			CreateButtonPadCommand(out statement);
			break;
		}
		case 280: {
			CreateButtonPadsCommand(out statement);
			break;
		}
		case 198: {
			CreateCartographicLegendCommand(out statement);
			break;
		}
		default: Error(575); break;
		}
	}

	/// <summary>
	/// Reads an integer channel and a string request, separated by token 11.
	/// </summary>
	void DDEExecuteCommand(out Statement statement) {
		statement = null;		
		Expect(355);
		Expression channelExp = null;
		Expression aReq = null;
		IntegerExpression(out channelExp);
		Expect(11);
		StringExpression(out aReq);
		statement = new DDEExecuteCommand(channelExp,aReq);
	}

	/// <summary>
	/// Reads a channel, an item string and a text string, with token 11 between each pair.
	/// </summary>
	void DDEPokeCommand(out Statement statement) {
		statement = null;		
		Expect(356);
		Expression channelExp = null;
		Expression altItem = null;
		Expression textExp = null;
		IntegerExpression(out channelExp);
		Expect(11);
		StringExpression(out altItem);
		Expect(11);
		StringExpression(out textExp);
		statement = new DDEPokeCommand(channelExp,altItem,textExp);
	}

	void DDETerminateCommand(out Statement statement) {
		statement = null;		
		Expect(357);
		Expression channelExp = null;
		IntegerExpression(out channelExp);
		statement = new DDETerminateCommand(channelExp);
	}

	void DDETerminateAllCommand(out Statement statement) {
		Expect(358);
		statement = new DDETerminateAllCommand();
	}

	/// <summary>
	/// An optional token 73 sets omitRelatedLayers, then the From target is required. An optional
	/// clause reads a table and a numeric row id separated by token 26. Rowid holds the table
	/// expression and Idnum holds the number.
	/// </summary>
	void DeleteCommand(out Statement statement) {
		statement = null;		
		Expect(359);
		DeleteCommand deleteCommand = null;
		Expression tableOrWindowExp = null;
		bool omitRelatedLayers = false;

		if (lookahead.kind == 73) {
			Get();
			omitRelatedLayers = true;
		}
		Expect(196);
		IdentifierExpression(out tableOrWindowExp);
		deleteCommand = new DeleteCommand(omitRelatedLayers,tableOrWindowExp); 
		if (lookahead.kind == 210) {
			Get();
			Expression tableExp = null;
			Expression rowIdExp = null;
			IdentifierExpression(out tableExp);
			deleteCommand.Rowid = tableExp;
			Expect(26);
			NumericExpression(out rowIdExp);
			deleteCommand.Idnum = rowIdExp;
		}

		statement = deleteCommand;
	}

	/// <summary>
	/// Three targets are supported. The index form needs a table followed by a column enclosed
	/// between tokens 9 and 10.
	/// </summary>
	void DropCommand(out Statement statement) {
		statement = null;		
		Expect(248);
		Expression tableExp = null;
		if (lookahead.kind == 292) {
			Get();
			Expression columnExp = null;
			IdentifierExpression(out tableExp);
			Expect(9);
			IdentifierExpression(out columnExp);
			Expect(10);

			statement = new DropIndexCommand(tableExp, columnExp);
		} else if (lookahead.kind == 212) {
			Get();
			IdentifierExpression(out tableExp);
			statement = new DropMapCommand(tableExp);
		} else if (lookahead.kind == 84) {
			Get();
			IdentifierExpression(out tableExp);
			statement = new DropTableCommand(tableExp);		
		} else Error(576);
	}

	/// <summary>
	/// Preserve and Remove have their own sub-parsers. Otherwise, header clauses come in any order,
	/// followed by one or more controls, each introduced by token 239.
	/// </summary>
	void DialogCommand(out Statement statement) {
		statement = null;		
		Expect(339);
		if (lookahead.kind == 340) {
			DialogPreserveCommand(out statement);
		} else if (lookahead.kind == 233) {
			DialogRemoveCommand(out statement);
		} else if (StartOf(11)) {
			DialogCommand dialogCmd = new DialogCommand();
			Expression expRef;
			while (StartOf(12)) {
				if (lookahead.kind == 153) {
					Get();
					Expression(out expRef);
					dialogCmd.Title = expRef;
				} else if (lookahead.kind == 130) {
					Get();
					// The position clause reads two arithmetic expressions separated by token 11
					// into X and Y.
					ArithmeticExpression(out expRef);
					dialogCmd.X = expRef;
					Expect(11);
					ArithmeticExpression(out expRef);
					dialogCmd.Y = expRef;
				} else if (lookahead.kind == 143) {
					Get();
					ArithmeticExpression(out expRef);
					dialogCmd.Width = expRef;
				} else if (lookahead.kind == 144) {
					Get();
					ArithmeticExpression(out expRef);
					dialogCmd.Height = expRef;
				} else {
					// default case
					Get();
					// Any other token from set 12 is taken as the handler keyword, followed by a
					// procedure name.
					ProcedureName(out expRef);
					dialogCmd.Handler = expRef;
				}
			}
			Expect(239);
			Control control;
			ControlClause(out control);
			dialogCmd.AddControl(control);
			while (lookahead.kind == 239) {
				Get();
				ControlClause(out control);
				dialogCmd.AddControl(control);
			}
			statement = dialogCmd;
		} else Error(577);
	}

	/// <summary>
	/// Forms that close a block throw instead of returning a statement, and the exception type
	/// tells which block closed. Each form checks the upper-cased token text as well as its kind,
	/// and a mismatch throws MBParserEndException with an empty message. Only kinds 360 and 361
	/// produce statements.
	/// </summary>
	void EndCommand(out Statement statement) {
		statement = null;		
		Expect(13);
		switch (lookahead.kind) {
		case 17: {
			Get();
			// Example: the text "function" upper-cases to "FUNCTION" and raises
			// MBParserEndFunctionException. Any other text scanned as kind 17 raises the generic
			// exception.
			if ("FUNCTION" == token.val.ToUpper()) 
			{
				throw new MBParserEndFunctionException();
			}
			else 
			{
				throw new MBParserEndException("");
			}
			break;
		}
		case 18: {
			Get();
			if ("SUB" == token.val.ToUpper()) 
			{
				throw new MBParserEndSubException();
			}
			else 
			{
				throw new MBParserEndException("");
			}
			break;
		}
		case 342: {
			Get();
			if ("IF" == token.val.ToUpper()) 
			{
				throw new MBParserEndIfException();
			}
			else 
			{
				throw new MBParserEndException("");
			}
			break;
		}
		case 347: {
			Get();
			if ("CASE" == token.val.ToUpper()) 
			{
				throw new MBParserEndCaseException();
			}
			else 
			{
				throw new MBParserEndException("");
			}
			break;
		}
		case 360: {
			Get();
			bool all = false;
			// An optional token 250 sets the all flag passed to the command.
			if (lookahead.kind == 250) {
				Get();
				all = true;
			}
			statement = new EndTeltaTroCommand(all);
			break;
		}
		case 361: {
			Get();
			statement = new EndProgramCommand();
			break;
		}
		default: Error(578); break;
		}
	}

	void ErrorCommand(out Statement statement) {
		statement = null;		
		Expect(362);
		Expression numExp = null;
		IntegerExpression(out numExp);
		statement = new ErrorCommand(numExp);
	}

	/// <summary>
	/// Reads a table and a file after the required token 188, then an optional Type clause. The
	/// format comes from the parsed expression's Name and is compared case-insensitively against
	/// MIF, DBF, ASCII and DXF. An unknown name reports a semantic error but parsing continues.
	/// </summary>
	void ExportCommand(out Statement statement) {
		statement = null;		
		Expect(145);
		ExportCommand exportCommand = null;
		Expression tableRef = null;
		Expression fileRef = null;
		Expression charsetRef = null;
		string formatText = "";
		
		IdentifierExpression(out tableRef);
		Expect(188);
		StringExpression(out fileRef);

		exportCommand = new ExportCommand(tableRef, fileRef);				
				
		if (lookahead.kind == 12) {
			Get();
			Expression format;
			Expression delim;
					
			Expression(out format);
			// formatText stays an empty string when there is no Type clause, and that later skips
			// the DXF clause.
			formatText = format.Name.ToUpper();
			if( "MIF" == formatText ) {
				exportCommand.Format = format;
			} else if( "DBF" == formatText ) {
				exportCommand.Format = format;
				// DBF accepts the charset and overwrite options repeatedly. ASCII below also
				// accepts a delimiter and a titles flag.
				while (lookahead.kind == 363 || lookahead.kind == 266) {
					if (lookahead.kind == 266) {
						Get();
						StringExpression(out charsetRef);
						exportCommand.CharSet = charsetRef;
					} else {
						Get();
						exportCommand.Overwrite = true;
					}
				}
			} else if( "ASCII" == formatText ) {
				exportCommand.Format = format;
				while (StartOf(13)) {
					if (lookahead.kind == 266) {
						Get();
						StringExpression(out charsetRef);
						exportCommand.CharSet = charsetRef;
					} else if (lookahead.kind == 364) {
						Get();
						StringExpression(out delim);
						exportCommand.Delimiter = delim;
					} else if (lookahead.kind == 365) {
						Get();
						exportCommand.Titles = true;
					} else {
						Get();
						exportCommand.Overwrite = true;
					}
				}
			} else if( "DXF" == formatText ) {
				exportCommand.Format = format;
			} else {
				SemErr(format.Name+" is not a valid type.");
			}			
		}

		// Overwrite is accepted here and again after the DXF options, so it may appear on either
		// side of them.
		if (lookahead.kind == 363) {
			Get();
			exportCommand.Overwrite = true;
		}

		// The DXF clause is parsed only when the Type clause named DXF.
		if( "DXF" == formatText ) {
			ExportDXFClause exportDXF;
			ExportDXFClause(out exportDXF);
			exportCommand.DXF = exportDXF;
		}

		if (lookahead.kind == 363) {
			Get();
			exportCommand.Overwrite = true;
		}

		statement = exportCommand;
	}

	/// <summary>
	/// Reads a position keyword, then the From table. Only the Nth form reads a number, so
	/// RecordNumber is set only in that case. After Error(579), fetchType keeps its First default.
	/// </summary>
	void FetchCommand(out Statement statement) {
		statement = null;		
		Expect(372);
		FetchCommand fetchCommand = null;
		FetchType fetchType = FetchType.First;
		Expression tableRef = null;
		Expression numberExp = null;

		if (lookahead.kind == 373) {
			Get();
			fetchType = FetchType.First;
		} else if (lookahead.kind == 374) {
			Get();
			fetchType = FetchType.Last;
		} else if (lookahead.kind == 354) {
			Get();
			fetchType = FetchType.Next;
		} else if (lookahead.kind == 148) {
			Get();
			fetchType = FetchType.Previous;
		} else if (lookahead.kind == 375) {
			Get();
			NumericExpression(out numberExp);
			fetchType = FetchType.Nth;
		} else Error(579);
		Expect(196);
		IdentifierExpression(out tableRef);
		fetchCommand = new FetchCommand(fetchType, tableRef);
		if (numberExp != null) 
			fetchCommand.RecordNumber = numberExp;

		statement = fetchCommand;
	}

	/// <summary>
	/// Get and Put share one syntax: file id, separator, optional offset, separator, variable. Both
	/// separators are required even without an offset, as in "1, , v". After Error(580), get stays
	/// true, so a GetCommand is built.
	/// </summary>
	void FileIOCommand(out Statement statement) {
		statement = null;		
		bool fileType = false;
		Expression idExp = null;
		Expression offsetExp = null;
		VariableRef varRef = null;
		bool get = true;

		if (lookahead.kind == 441) {
			Get();
		} else if (lookahead.kind == 442) {
			Get();
			get = false;
		} else Error(580);
		if (lookahead.kind == 86) {
			Get();
			fileType = true;
		}
		IntegerExpression(out idExp);
		Expect(11);
		if (StartOf(14)) {
			IntegerExpression(out offsetExp);
		}
		Expect(11);
		VariableName(out varRef);

		if (get) 
			statement = new GetCommand(fileType, idExp, offsetExp, varRef);
		else
			statement = new PutCommand(fileType, idExp, offsetExp, varRef);
	}

	/// <summary>
	/// The string form reads an expression, an optional second string after token 11, and an
	/// optional 250 flag. The form introduced by kind 63 names a table and column between tokens 9
	/// and 10, can be refined by a second table and column, and can be followed by options.
	/// </summary>
	void FindCommand(out Statement statement) {
		statement = null;		
		Expect(376);
		if (StartOf(14)) {
			Expression expression;
			Expression target = null;
			bool all = false;

			StringExpression(out expression);

			if (lookahead.kind == 11) {
				Get();
				StringExpression(out target);
			}

			if (lookahead.kind == 250) {
				Get();
				all = true;
			}
			statement = new FindCommand(expression,target,all);
		} else if (lookahead.kind == 63) {
			Get();
			FindUsingCommand findUsing = null;
			Expression tableExp = null;
			Expression columnExp = null;

			IdentifierExpression(out tableExp);
			Expect(9);
			IdentifierExpression(out columnExp);
			Expect(10);

			findUsing = new FindUsingCommand(tableExp, columnExp);

			if (lookahead.kind == 377) {
				Get();
				Expect(63);
				IdentifierExpression(out tableExp);
				findUsing.RefineTable = tableExp;
				Expect(9);
				IdentifierExpression(out columnExp);
				findUsing.RefineColumn = columnExp;
				Expect(10);
			}

			if (lookahead.kind == 378) {
				Get();
				// Records that the options keyword appeared, even if no option follows it.
				findUsing.OptionsSeen = true;
				OnOffClause onOff;
				
				while (StartOf(15)) {
					switch (lookahead.kind) {

					case 379: {
						Get();
						OnOffClause(out onOff);
						findUsing.Abbreviations = onOff;
						break;
					}
					case 380: {
						Get();
						OnOffClause(out onOff);
						findUsing.ClosestAddress = onOff;
						break;
					}
					case 381: {
						Get();
						OnOffClause(out onOff);
						findUsing.ClosestAddress = onOff;
						break;
					}
					case 382: {
						Get();
						OnOffClause(out onOff);
						findUsing.OtherBounds = onOff;
						break;
					}
					case 56: {
						// SymbolClause
						Expression symbolExp;
						SymbolClause(out symbolExp);
						findUsing.SymbolStyle = symbolExp;
						break;
					}
					case 383: {
						Get();
						Expression insetExp;
						Expression insetUnits;
						NumericExpression(out insetExp);
						findUsing.Inset = insetExp;
						// An inset may be followed by 95, marking a percentage, or by 384 and 70
						// with a units string. With neither, both stay unset.
						if (lookahead.kind == 95 || lookahead.kind == 384) {
							if (lookahead.kind == 95) {
								Get();
								findUsing.InsetPercent = true;
							} else {
								Get();
								Expect(70);
								StringExpression(out insetUnits);
								findUsing.InsetUnits = insetUnits;
							}
						}
						break;
					}
					case 108: {
						Get();
						Expression offsetExp;
						Expression offsetUnits;
						NumericExpression(out offsetExp);
						findUsing.Offset = offsetExp;
						// An offset accepts only the units form, not the percentage marker.
						if (lookahead.kind == 384) {
							Get();
							Expect(70);
							StringExpression(out offsetUnits);
							findUsing.OffsetUnits = offsetUnits;
						}
						break;
					}
					}
				}
			}

			statement = findUsing;
		} else Error(581);
	}

	/// <summary>
	/// Reads a label column, then at least one expression with token 11 between each, then the From
	/// table. Layout clauses and a template section then follow in any order, and layout values are
	/// stored on the LayoutClause taken from graphCommand.Layout at the start.
	/// </summary>
	void GraphCommand(out Statement statement) {
		statement = null;		
		Expect(385);
		GraphCommand graphCommand = new GraphCommand();
		Expression dataLabelExp = null;
		Expression exp = null;
		Expression tableExp = null;
		LayoutClause layoutClause = graphCommand.Layout;

		IdentifierExpression(out dataLabelExp);
		graphCommand.LabelColumn = dataLabelExp;
		Expect(11);
		Expression(out exp);
		graphCommand.AddExpression(exp);
		while (lookahead.kind == 11) {
			Get();
			Expression(out exp);
			graphCommand.AddExpression(exp);
		}
		Expect(196);
		IdentifierExpression(out tableExp);
		graphCommand.Table = tableExp;
		while (StartOf(16)) {
			if (lookahead.kind == 130) {
				PositionClause posClause;
				Expression unitsClause;
				PositionClause(out posClause);
				layoutClause.PositionClause = posClause;
				// The units string is optional and is attached to the position clause object
				// itself.
				if (lookahead.kind == 70) {
					Get();
					StringExpression(out unitsClause);
					posClause.Units = unitsClause;
				}
			} else if (lookahead.kind == 143) {
				WidthClause widthClause;
				WidthClause(out widthClause);
				layoutClause.WidthClause = widthClause;
			} else if (lookahead.kind == 144) {
				HeightClause heightClause;
				HeightClause(out heightClause);
				layoutClause.HeightClause = heightClause;
			} else if (lookahead.kind == 256 || lookahead.kind == 94) {
				if (lookahead.kind == 256) {
					Get();
					layoutClause.Min = true;
				} else if (lookahead.kind == 94) {
					Get();
					layoutClause.Max = true;
				} else Error(582);
			} else {
				// Any remaining token from set 16 is taken as the template keyword. It is followed
				// by a file string and options drawn from set 91.
				Get();
				Expression fileExp;
				StringExpression(out fileExp);
				graphCommand.TemplateFile = fileExp;
				while (StartOf(91)) {
					if (lookahead.kind == 386) {
						Get();
						graphCommand.Restore = true;
					} else if (lookahead.kind == 387) {
						Get();
						// Series-in-columns requires the two follow tokens 34 and 159 after 387.
						Expect(34);
						Expect(159);
						graphCommand.SeriesInColumns = true;
					} else {
						// lookahead.kind == LINKSELECTION
						Get();
						Expect(252);
						graphCommand.LinkSelection = true;
					}
				}
			}
		}

		statement = graphCommand;
	}

} // end MBParser
} // end TeltaTro.MapBasic
