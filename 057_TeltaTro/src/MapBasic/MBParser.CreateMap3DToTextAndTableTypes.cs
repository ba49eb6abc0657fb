/*
 * Parses the statements that create map objects, menus, styles, ranges and tables. Each method
 * consumes its leading token with Expect, reads the required operands in a fixed order and builds
 * a command object. It then loops over optional clauses chosen by the lookahead kind and stores
 * each one on that object, which it returns through the out parameter. All methods share the
 * lookahead token and advance the same token stream through Get and Expect. Syntax problems go to
 * Error with a numbered code and parsing continues; checks on string values use SemErr.
 */
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic {
public partial class MBParser : IParser {
	/// <summary>
	/// Parses the 3D map statement. After the kind-294 token comes at most one of a window
	/// reference or a map string, then any number of optional clauses in any order. Each clause
	/// assigns a property, so a repeated clause replaces the earlier value rather than adding to
	/// it.
	/// </summary>
	void CreateMap3DCommand(out Statement statement) {
		statement = null; 
		Expect(294);
		Expression expression = null;
		CameraClause camera = null;
		LightClause light = null;
		Expression resX = null;
		Expression resY = null;
		Expression scale = null;
		Expression background = null;
		
		CreateMap3DCommand create_map3d = new CreateMap3DCommand(); 
		Expression units = null; 
		Expression mapString = null;
		
		// Kind 196 must be followed by kind 85 and an expression, stored as WindowID. Kind 295
		// takes a string expression, stored as MapString. Because this is an if/else, only one of
		// the two forms can be read here.
		if (lookahead.kind == 196 || lookahead.kind == 295) {
			if (lookahead.kind == 196) {
				Get();
				Expect(85);
				Expression(out expression);
				create_map3d.WindowID = expression; 
			} else {
				Get();
				StringExpression(out mapString);
				create_map3d.MapString = mapString; 
			}
		}
		// The loop runs while the lookahead is in set 51. Any token outside that set ends the
		// clause list, and the statement is returned as built so far.
		while (StartOf(51)) {
			switch (lookahead.kind) {
			case 131: {
				CameraClause(out camera);
				create_map3d.Camera = camera; 
				break;
			}
			case 129: {
				LightClause(out light);
				create_map3d.Light = light; 
				break;
			}
			// Resolution is a delimited pair: kind 9 opens it, kind 11 separates X from Y, and
			// kind 10 closes it. Example: for the pair 640, 480, ResolutionX gets 640 and
			// ResolutionY gets 480.
			case 296: {
				Get();
				Expect(9);
				Expression(out resX);
				create_map3d.ResolutionX = resX; 
				Expect(11);
				Expression(out resY);
				create_map3d.ResolutionY = resY; 
				Expect(10);
				break;
			}
			case 184: {
				Get();
				Expression(out scale);
				create_map3d.Scale = scale; 
				break;
			}
			case 297: {
				Get();
				Expression(out background);
				create_map3d.Background = background; 
				break;
			}
			case 70: {
				Get();
				Expression(out units);
				create_map3d.Units = units; 
				break;
			}
			// Show and Hide are separate flags. If both tokens appear in one statement, both end
			// up true.
			case 235: case 236: {
				if (lookahead.kind == 235) {
					Get();
					create_map3d.Show = true; 
				} else if (lookahead.kind == 236) {
					Get();
					create_map3d.Hide = true; 
				} else Error(675);
				break;
			}
			}
		}
		statement = create_map3d; 
	}

	/// <summary>
	/// Dispatches on the token after kind 241. Set 14 selects a named menu definition and kind 242
	/// selects a menu bar. Set 14 is tested first, so it wins if both match. If neither matches,
	/// Error(676) is reported and statement stays null.
	/// </summary>
	void CreateMenuCommand(out Statement statement) {
		statement = null; 
		Expect(241);
		if (StartOf(14)) {
			CreateMenuCommand menuCmd; 
			CreateMenu(out menuCmd);
			statement = menuCmd; 
		} else if (lookahead.kind == 242) {
			CreateMenuBarCommand menuBarCmd; 
			CreateMenuBar(out menuBarCmd);
			statement = menuBarCmd; 
		} else Error(676);
	}

	/// <summary>
	/// Parses an optional into clause (only when the lookahead is kind 188), then a required
	/// multipoint clause, and wraps both in the command. iwov stays null when the into clause is
	/// absent.
	/// </summary>
	void CreateMultipointCommand(out Statement statement) {
		IntoWinOrVarClause iwov = null; 
		MultipointClause statements = null; 
		
		statement = null; 
		Expect(283);
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out iwov);
		}
		MultipointClause(out statements);
		statement = new CreateMultipointCommand(statements, iwov); 
	}

	/// <summary>
	/// Parses an object operation statement. Kind 73, kind 7, one operation keyword, kind 196 and
	/// an identifier are required in that order; the remaining clauses may follow in any order.
	/// </summary>
	void CreateObjectCommand(out Statement statement) {
		statement = null; 
		Expect(73);
		CreateObjectCommand create_obj = null; 
		Expression name = null;
		// op starts as 0. If no operation keyword matches, Error(677) is reported and the command
		// is still built with that zero value.
		TeltaTro.MapBasic.Program.ObjectOperations op = 0; 
		
		Expect(7);
		switch (lookahead.kind) {
		case 298: {
			Get();
			op = TeltaTro.MapBasic.Program.ObjectOperations.Split; 
			break;
		}
		case 299: {
			Get();
			op = TeltaTro.MapBasic.Program.ObjectOperations.Node; 
			break;
		}
		case 300: {
			Get();
			op = TeltaTro.MapBasic.Program.ObjectOperations.NodeAdd; 
			break;
		}
		case 301: {
			Get();
			op = TeltaTro.MapBasic.Program.ObjectOperations.NodeRep; 
			break;
		}
		case 302: {
			Get();
			op = TeltaTro.MapBasic.Program.ObjectOperations.NodeRem; 
			break;
		}
		case 303: {
			Get();
			op = TeltaTro.MapBasic.Program.ObjectOperations.Area; 
			break;
		}
		default: Error(677); break;
		}
		Expect(196);
		IdentifierExpression(out name);
		create_obj = new CreateObjectCommand(op, name); 
		// Each pass handles one clause from set 52. Into, width, resolution and group-by assign
		// properties, so the last one wins, while data columns accumulate through AddDataColumn.
		while (StartOf(52)) {
			// After kind 188, kind 84 selects an identifier stored as IntoTable and kind 189
			// selects a variable stored as IntoVariable. Anything else reports Error(678).
			if (lookahead.kind == 188) {
				Get();
				if (lookahead.kind == 84) {
					Expression table = null; 
					
					Get();
					IdentifierExpression(out table);
					create_obj.IntoTable = table; 
				} else if (lookahead.kind == 189) {
					VariableRef identifier; 
					
					Get();
					VariableName(out identifier);
					create_obj.IntoVariable = identifier; 
				} else Error(678);
			} else if (lookahead.kind == 143) {
				WidthClause width = null; 
				WidthClause(out width);
				create_obj.Width = width; 
				// The spherical or Cartesian choice is only recognised directly after a width
				// clause, introduced by kind 12.
				if (lookahead.kind == 12) {
					Get();
					if (lookahead.kind == 304) {
						Get();
						create_obj.Spherical = true; 
					} else if (lookahead.kind == 305) {
						Get();
						create_obj.Cartesian = true; 
					} else Error(679);
				}
			} else if (lookahead.kind == 296) {
				Get();
				Expression res = null; 
				NumericExpression(out res);
				create_obj.Resolution = res; 
			} else if (lookahead.kind == 306) {
				Get();
				NameValuePair nameValuePair = null; 
				NameValuePair(out nameValuePair);
				create_obj.AddDataColumn(nameValuePair); 
				while (lookahead.kind == 11) {
					Get();
					NameValuePair(out nameValuePair);
					create_obj.AddDataColumn(nameValuePair); 
				}
			} else {
				// Every other token in set 52 reaches this branch. It is consumed, and kind 92
				// must follow before the group-by identifier.
				Get();
				Expect(92);
				Expression groupBy = null; 
				IdentifierExpression(out groupBy);
				create_obj.GroupBy = groupBy; 
			}
		}
		statement =  create_obj; 
	}

	/// <summary>
	/// Same shape as the multipoint parser: an optional into clause introduced by kind 188, then a
	/// required polyline clause, both passed to the constructor.
	/// </summary>
	void CreatePlineCommand(out Statement statement) {
		IntoWinOrVarClause iwov = null; 
		PlineClause statements = null; 
		
		statement = null; 
		Expect(284);
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out iwov);
		}
		PlineClause(out statements);
		statement = new CreatePlineCommand(statements, iwov); 
	}

	/// <summary>
	/// Parses a point: an optional into clause, one required coordinate, then an optional symbol
	/// clause when the lookahead is kind 56. The symbol is set after construction, so it stays
	/// unset when absent.
	/// </summary>
	void CreatePointCommand(out Statement statement) {
		CreatePointCommand create_point = null; 
		IntoWinOrVarClause iwov = null; 
		CoordinateClause coordinate = null; 
		
		statement = null; 
		Expect(308);
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out iwov);
		}
		CoordinateClause(out coordinate);
		create_point = new CreatePointCommand(coordinate, iwov); 
		if (lookahead.kind == 56) {
			Expression symbol = null; 
			SymbolClause(out symbol);
			create_point.Symbol = symbol; 
		}
		statement = create_point; 
	}

	/// <summary>
	/// Parses a prism map. The optional window or map-string prefix works as in the 3D map parser.
	/// A layer expression, kind 97 and the prism expression are then required before the optional
	/// clauses.
	/// </summary>
	void CreatePrismMapCommand(out Statement statement) {
		statement = null; 
		Expect(309);
		Expression expression = null;
		Expression layer = null;
		Expression prism = null;
		Expression scale = null;
		Expression background = null;
		CameraClause camera = null;
		LightClause light = null;
		
		CreatePrismMapCommand createPrism = new CreatePrismMapCommand(); 
		Expression units = null; 
		Expression mapDef = null; 
		
		if (lookahead.kind == 196 || lookahead.kind == 295) {
			if (lookahead.kind == 196) {
				Get();
				Expect(85);
				Expression(out expression);
				createPrism.WindowID = expression; 
			} else {
				Get();
				StringExpression(out mapDef);
				createPrism.MapString = mapDef; 
			}
		}
		Expression(out layer);
		createPrism.Layer = layer; 
		Expect(97);
		Expression(out prism);
		createPrism.PrismMapExpression  = prism; 
		// Inside the set-53 loop, the final else takes any remaining token of the set as the units
		// keyword. Repeated clauses overwrite earlier ones.
		while (StartOf(53)) {
			if (lookahead.kind == 131) {
				CameraClause(out camera);
				createPrism.Camera = camera; 
			} else if (lookahead.kind == 129) {
				LightClause(out light);
				createPrism.Light = light; 
			} else if (lookahead.kind == 184) {
				Get();
				NumericExpression(out scale);
				createPrism.Scale = scale; 
			} else if (lookahead.kind == 297) {
				Get();
				Expression(out background);
				createPrism.Background = background; 
			} else {
				Get();
				Expression(out units);
				createPrism.Units = units; 
			}
		}
		statement = createPrism; 
	}

	/// <summary>
	/// Parses a ranges statement. Kind 164, kind 196, a layer identifier, kind 97 and an expression
	/// are required and go to the constructor. Optional clauses follow, then a mandatory
	/// into-variable tail.
	/// </summary>
	void CreateRangesCommand(out Statement statement) {
		Expression use;
		string strUse;
		Expression quantile;
		Expression ranges;
		Expression roundFactor;
		Expression breakValue;
		Expression layer;

		statement = null; 
		Expect(164);
		CreateRangesCommand createRanges = null; 
		Expect(196);
		IdentifierExpression(out layer);
		Expect(97);
		Expression(out roundFactor);
		createRanges = new CreateRangesCommand(layer, roundFactor); 
		
		while (StartOf(54)) {
			if (lookahead.kind == 87) {
				Get();
				use = null;
				StringExpression(out use);
				// Only a string constant can be checked at parse time: its upper-cased text must
				// be one of the four method names. Example: "natural break" becomes "NATURAL
				// BREAK" and is accepted. A rejected constant reports a semantic error and leaves
				// Use unset. Any non-constant expression is stored unchecked.
				if (use is StringConst)
				{
				    strUse = use.Name.ToUpper();
				    if (strUse == "EQUAL RANGES" || strUse == "EQUAL COUNT" || strUse == "NATURAL BREAK" || strUse == "STDDEV")
				    {
					createRanges.Use = use;
				    }
				    else
				        SemErr(strUse + " is not a valid USE clause."); 
				}
				else
				    createRanges.Use = use;
				
			} else if (lookahead.kind == 88) {
				Get();
				Expect(63);
				quantile = null;
				Expression(out quantile);
				createRanges.Quantile = quantile; 
			} else if (lookahead.kind == 310) {
				Get();
				ranges = null;
				NumericExpression(out ranges);
				createRanges.NumberRanges = ranges; 
			} else if (lookahead.kind == 89) {
				Get();
				roundFactor = null;
				NumericExpression(out roundFactor);
				createRanges.RoundFactor = roundFactor; 
			} else {
				// The last branch takes any other token of set 54 and requires kinds 312 and 91.
				// The break point is then the mean, the median or a numeric expression, each kept
				// in its own property.
				Get();
				Expect(312);
				Expect(91);
				if (lookahead.kind == 313) {
					Get();
					createRanges.BreakMean = true; 
				} else if (lookahead.kind == 314) {
					Get();
					createRanges.BreakMedian = true; 
				} else if (StartOf(14)) {
					breakValue = null;
					NumericExpression(out breakValue);
					createRanges.BreakValue = breakValue; 
				} else Error(680);
			}
		}
		// The into-variable part is mandatory: kinds 188 and 189 must follow the options, and the
		// variable is stored in Into.
		Expect(188);
		Expect(189);
		VariableRef INTOVariableIdentifier = null; 
		VariableName(out INTOVariableIdentifier);
		createRanges.Into = INTOVariableIdentifier; 
		
		statement = createRanges; 
	}

	/// <summary>
	/// Parses a rectangle: an optional into clause, then two coordinates giving the start and end
	/// corners. Pen (kind 53) and brush (kind 55) clauses follow in any order and number, and the
	/// last of each kind is kept.
	/// </summary>
	void CreateRectCommand(out Statement statement) {
		statement = null; 
		Expression pen = null;
		Expression brush = null; 
		Expect(315);
		CreateRectCommand create_rect = null; 
		IntoWinOrVarClause iwov = null; 
		CoordinateClause startCoordinate = null; 
		CoordinateClause endCoordinate = null; 
		
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out iwov);
		}
		CoordinateClause(out startCoordinate);
		CoordinateClause(out endCoordinate);
		create_rect = new CreateRectCommand(startCoordinate, endCoordinate, iwov); 
		
		while (lookahead.kind == 53 || lookahead.kind == 55) {
			if (lookahead.kind == 53) {
				PenClause(out pen);
				create_rect.Pen = pen; 
			} else {
				BrushClause(out brush);
				create_rect.Brush = brush; 
			}
		}
		statement = create_rect; 
	}

	/// <summary>
	/// Parses a redistricter. The source identifier, kind 92, the standard identifier and kind 97
	/// are required. With-clauses then write straight into the command object passed to
	/// RedistricterWithClause.
	/// </summary>
	void CreateRedistricterCommand(out Statement statement) {
		statement = null; 
		Expect(316);
		CreateRedistricterCommand redistrict = null; 
		Expression source = null, standard = null; 
		
		IdentifierExpression(out source);
		Expect(92);
		IdentifierExpression(out standard);
		redistrict = new CreateRedistricterCommand(source, standard);
		Expect(97);
		if (StartOf(55)) {
			RedistricterWithClause(redistrict);
		}
		// Each further with-clause is introduced by kind 11.
		while (lookahead.kind == 11) {
			Get();
			RedistricterWithClause(redistrict);
		}
		// The order value is checked on its upper-cased Name whether or not it is a constant,
		// unlike the Use check in the ranges parser. Example: "alpha" passes as "ALPHA". Any other
		// text reports a semantic error and leaves Order unset.
		if (lookahead.kind == 161) {
			Get();
			Expression order = null; 
			StringExpression(out order);
			string strOrder = order.Name.ToUpper(); 
			if (strOrder == "MRU" || strOrder == "ALPHA" || strOrder == "UNORDERED") 
				 redistrict.Order = order; 
			 else 
				 SemErr(strOrder+" is not a valid Order clause."); 
			
		}
		statement = redistrict; 
	}

	void CreateRegionCommand(out Statement statement) {
		statement = null; 
		Expect(60);
		IntoWinOrVarClause intoWinOrVar = null; 
		RegionClause regionClause = null; 
		
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out intoWinOrVar);
		}
		RegionClause(out regionClause);
		statement = new CreateRegionCommand(regionClause, intoWinOrVar);	 
	}

	/// <summary>
	/// Parses a report. Kinds 196 and 84 and a table string are required. Then comes any mix of
	/// kind 188 with a report file string and kind 250, which only sets Interactive.
	/// </summary>
	void CreateReportCommand(out Statement statement) {
		statement = null; 
		Expect(317);
		CreateReportCommand create_report = null; 
		Expression table = null; 
		
		Expect(196);
		Expect(84);
		StringExpression(out table);
		create_report = new CreateReportCommand(table); 
		while (lookahead.kind == 188 || lookahead.kind == 250) {
			if (lookahead.kind == 188) {
				Get();
				Expression repFile = null; 
				StringExpression(out repFile);
				create_report.ReportFile = repFile; 
			} else {
				Get();
				create_report.Interactive = true; 
			}
		}
		statement = create_report;
	}

	/// <summary>
	/// Parses a rounded rectangle like the rectangle parser, except that a numeric radius
	/// expression follows the two corners and is passed to the constructor.
	/// </summary>
	void CreateRoundRectCommand(out Statement statement) {
		statement = null; 
		Expression pen = null;
		Expression brush = null; 
		Expression radiusBase = null; 
		
		Expect(318);
		CreateRoundRectCommand create_rect_round = null; 
		IntoWinOrVarClause iwov = null; 
		CoordinateClause startCoordinate = null, endCoordinate = null; 
		
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out iwov);
		}
		CoordinateClause(out startCoordinate);
		CoordinateClause(out endCoordinate);
		NumericExpression(out radiusBase);
		create_rect_round = new CreateRoundRectCommand(startCoordinate, endCoordinate, iwov, radiusBase); 
		
		while (lookahead.kind == 53 || lookahead.kind == 55) {
			if (lookahead.kind == 53) {
				PenClause(out pen);
				create_rect_round.Pen = pen; 
			} else {
				BrushClause(out brush);
				create_rect_round.Brush = brush; 
			}
		}
		statement = create_rect_round;	 
	}

	/// <summary>
	/// Parses a style sequence. The first clause kind after kind 196 (pen, brush or symbol) fixes
	/// the style type, and the end style after kind 208 must use the same clause kind.
	/// </summary>
	void CreateStylesCommand(out Statement statement) {
		statement = null; 
		Expect(319);
		CreateStylesCommand createStyle = null;
		Expression begin = null;
		Expression end = null;
		// type starts at 0. If no style clause matches, Error(681) is reported and the command is
		// built with null begin and end and that zero type.
		CreateStyleType type = 0;
		Expression numberRanges = null;
		Expression rangeNumber = null;
		Expression inflectStyle = null;
		VariableRef INTOVariableIdentifier = null; 	
		
		Expect(196);
		if (lookahead.kind == 53) {
			PenClause(out begin);
			Expect(208);
			PenClause(out end);
			type = TeltaTro.MapBasic.Program.CreateStyleType.PenStyle; 
		} else if (lookahead.kind == 55) {
			BrushClause(out begin);
			Expect(208);
			BrushClause(out end);
			type = TeltaTro.MapBasic.Program.CreateStyleType.BrushStyle; 
		} else if (lookahead.kind == 56) {
			SymbolClause(out begin);
			Expect(208);
			SymbolClause(out end);
			type = TeltaTro.MapBasic.Program.CreateStyleType.SymbolStyle; 
		} else Error(681);
		createStyle = new CreateStylesCommand(begin, end, type); 
		// After kind 320, exactly one of color-by, background-by or size-by is read. Each value is
		// checked on its upper-cased Name: RGB or HSV for the first two, and LOG, SQRT or CONSTANT
		// for size. A failed check reports a semantic error and leaves the property unset.
		Expect(320);
		Expression cs;
		if (lookahead.kind == 93) {
			Get();
			Expect(92);
			StringExpression(out cs);
			if(cs.Name.ToUpper() == "RGB" || cs.Name.ToUpper() == "HSV" )
			{
				createStyle.ColorBy = cs;
			}
			else
				SemErr(cs+" is not a valid value for COLOR BY");
			
		} else if (lookahead.kind == 297) {
			Get();
			Expect(92);
			StringExpression(out cs);
			if(cs.Name.ToUpper() == "RGB" || cs.Name.ToUpper() == "HSV" )
			{
				createStyle.BackgroundBy = cs;
			}
			else
				SemErr(cs+" is not a valid value for BACKGROUND BY");
			
		} else if (lookahead.kind == 156) {
			Get();
			Expect(92);
			StringExpression(out cs);
			if(cs.Name.ToUpper() == "LOG" || cs.Name.ToUpper() == "SQRT" || cs.Name.ToUpper() == "CONSTANT")
			{
				createStyle.SizeBy = cs;
			}
			else
				SemErr(cs+" is not a valid value for SIZE BY");
			
		} else Error(682);
		// The style count (kind 310) and inflection (kind 90) may appear in any order. The
		// inflection style is parsed with the clause that matches type. The final else covers
		// symbol styles and also the zero type left by an earlier error.
		while (lookahead.kind == 90 || lookahead.kind == 310) {
			if (lookahead.kind == 310) {
				Get();
				numberRanges = null;
				NumericExpression(out numberRanges);
				createStyle.NumberStyles = numberRanges; 
			} else {
				Get();
				Expect(91);
				rangeNumber = null;
				inflectStyle = null; 
				NumericExpression(out rangeNumber);
				createStyle.RangeNumber = rangeNumber; 
				Expect(97);
				if (CreateStyleType.PenStyle== type) {
					PenClause(out inflectStyle);
				} else if (CreateStyleType.BrushStyle == type) {
					BrushClause(out inflectStyle);
				} else {
					SymbolClause(out inflectStyle);
				}
				createStyle.InflectStyle = inflectStyle; 
			}
		}
		// As in the ranges parser, the statement must end with kinds 188 and 189 and a variable
		// name, which is stored as IntoVar.
		Expect(188);
		Expect(189);
		VariableName(out INTOVariableIdentifier);
		createStyle.IntoVar = INTOVariableIdentifier; 
		
		statement = createStyle; 
	}

	/// <summary>
	/// Parses table creation. A table name comes first, then either a column list or kind 63 with a
	/// source table; one of the two is required. Optional clauses follow in any order.
	/// </summary>
	void CreateTableCommand(out Statement statement) {
		statement = null; 
		Expression tablename = null;
		Expression quotedFile = null;
		Expression table = null;
		Expect(84);
		CreateTableCommand createtable = null; 
		
		IdentifierExpression(out tablename);
		createtable = new CreateTableCommand(tablename);
		
		// In the column list, kind 9 opens it, each column is a name and a data type, kind 11
		// separates columns and kind 10 closes. Example: two columns produce two AddColumn calls
		// in source order.
		if (lookahead.kind == 9) {
			Expression columnName = null;
			TeltaTro.MapBasic.Symbols.DataType dataType = null; 
			Get();
			IdentifierExpression(out columnName);
			ColumnDataType(out dataType);
			createtable.AddColumn(columnName, dataType); 
			while (lookahead.kind == 11) {
				Get();
				IdentifierExpression(out columnName);
				ColumnDataType(out dataType);
				createtable.AddColumn(columnName, dataType); 
			}
			Expect(10);
		} else if (lookahead.kind == 63) {
			Get();
			IdentifierExpression(out table);
			createtable.FromTable = table; 
		} else Error(683);
		while (StartOf(56)) {
			if (lookahead.kind == 220) {
				Get();
				StringExpression(out quotedFile);
				createtable.FileSpec = quotedFile; 
			} else if (lookahead.kind == 12) {
				// The type name is upper-cased and checked against seven names. An unknown name
				// reports a semantic error and matches none of the branches below. It therefore
				// parses no type-specific options and leaves Table unset.
				Get();
				Expression type = null; 
				Expression(out type);
				
				    string strType = type.Name.ToUpper();
				    if (strType != "NATIVE" && strType != "DBF" && strType != "ACCESS" && strType != "ODBC" && 
				        strType != "ASCII" && strType != "XLS" && strType != "WKS")
				    SemErr(type.Name + " is not a valid type."); 
				    // Each recognised type hands off to its own subparser, and the original type
				    // expression is then stored on the result. NATIVE and DBF share one options
				    // class but keep their own Type. Example: "dbf" is read as "DBF" and parsed by
				    // the native/DBF subparser.
				    if (strType == "NATIVE" || strType == "DBF")
				    {
				        TableTypeNativeOrDBFCommand tableType = null;
				        TableTypeNativeOrDBFCommand(out tableType);
				        createtable.Table = tableType; createtable.Table.Type = type;
				    }
				    else if (strType == "ASCII")
				    {
				        TableTypeASCIICommand tableType = null;
				        TableTypeASCIICommand(out tableType);
				        createtable.Table = tableType;
				        createtable.Table.Type = type;
				    }
				    else if (strType == "WKS" || strType == "XLS")
				    {
				        TableTypeWKSOrXLSCommand tableType = null;
				        TableTypeWKSOrXLSCommand(out tableType);
				        createtable.Table = tableType;
				        createtable.Table.Type = type;
				    }
				    else if (strType == "ACCESS")
				    {
				        TableTypeAccessCommand tableType = null;
				        TableTypeAccessCommand(out tableType);
				        createtable.Table = tableType;
				        createtable.Table.Type = type;
				    }
				    else if (strType == "ODBC")
				    {
				        TableTypeODBCCommand tableType = null;
				        TableTypeODBCCommand(out tableType);
				        createtable.Table = tableType;
				        createtable.Table.Type = type;
				    }
				    
			} else if (lookahead.kind == 191) {
				Get();
				Expression mi_ver = null; 
				IntegerExpression(out mi_ver);
				createtable.MIVersion = mi_ver; 
			} else if (lookahead.kind == 321) {
				Get();
				Expression desc = null; 
				StringExpression(out desc);
				createtable.Description = desc; 
			} else {
				// Any other token of set 56 lands here and only sets Hide.
				Get();
				createtable.Hide = true; 
			}
		}
		statement = createtable; 
	}

	/// <summary>
	/// Parses a text object. An optional into clause comes first, then the text string and two
	/// corner coordinates are required. Font, label, spacing, justification and angle clauses
	/// follow in any order.
	/// </summary>
	void CreateTextCommand(out Statement statement) {
		statement = null; 
		Expect(59);
		CreateTextCommand createText = null; 
		IntoWinOrVarClause iwov = null; 
		Expression text = null; 
		CoordinateClause start = null;
		CoordinateClause end = null; 
		Expression font = null; 
		Expression spacing = null; 
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out iwov);
		}
		StringExpression(out text);
		CoordinateClause(out start);
		CoordinateClause(out end);
		createText = new CreateTextCommand(text, iwov, start, end); 
		while (StartOf(57)) {
			if (lookahead.kind == 57) {
				FontClause(out font);
				createText.Font = font; 
			} else if (lookahead.kind == 96) {
				// A label clause needs kind 54 after kind 96, then simple (kind 105) or arrow
				// (kind 106), then a required position coordinate. The coordinate is read even
				// after Error(684).
				Get();
				Expect(54);
				if (lookahead.kind == 105) {
					Get();
					createText.SimpleLabel = true; 
				} else if (lookahead.kind == 106) {
					Get();
					createText.ArrowLabel = true; 
				} else Error(684);
				CoordinateClause labelPos = null; 
				CoordinateClause(out labelPos);
				createText.LabelPosition = labelPos; 
			} else if (lookahead.kind == 322) {
				Get();
				NumericExpression(out spacing);
				createText.Spacing = spacing; 
			} else if (lookahead.kind == 323) {
				// Each justification keyword sets its own flag and none clears the others.
				// Repeating the clause with different values leaves several flags true.
				Get();
				if (lookahead.kind == 138) {
					Get();
					createText.LeftJustify = true; 
				} else if (lookahead.kind == 142) {
					Get();
					createText.CenterJustify = true; 
				} else if (lookahead.kind == 139) {
					Get();
					createText.RightJustify = true; 
				} else Error(685);
			} else {
				// Any other token of set 57 is taken as the angle keyword, followed by a numeric
				// angle.
				Get();
				Expression angle = null; 
				NumericExpression(out angle);
				createText.TextAngle = angle; 
			}
		}
		statement = createText; 
	}
	// Creates a new instance of a "CreateMenuCommand" and adds menu items to it.
	void CreateMenu(out CreateMenuCommand createMenu) {
		createMenu = null; 
		Expression name = null;
		StringExpression(out name);
		createMenu = new CreateMenuCommand(name);  
		// The menu name is required, and an integer ID after kind 58 is optional. After kind 7,
		// either kind 109 sets DefaultSeen or a list of item definitions separated by kind 11
		// follows; otherwise Error(686) is reported.
		if (lookahead.kind == 58) {
			Get();
			Expression id = null; 
			IntegerExpression(out id);
			createMenu.MenuID =  id; 
		}
		Expect(7);
		if (lookahead.kind == 109) {
			Get();
			createMenu.DefaultSeen = true; 
		} else if (StartOf(7)) {
			MenuItemDef menuItemDef; 
			MenuItemDefinition(out menuItemDef);
			createMenu.AddMenuItem(menuItemDef); 
			while (lookahead.kind == 11) {
				Get();
				MenuItemDefinition(out menuItemDef);
				createMenu.AddMenuItem(menuItemDef); 
			}
		} else Error(686);
	}

	/// <summary>
	/// Parses a menu bar. After kinds 242 and 7, either kind 109 sets DefaultMenuBar or a list of
	/// menus separated by kind 11 follows. Each menu is given by name (set 7) or by kind 58 and an
	/// ID expression.
	/// </summary>
	void CreateMenuBar(out CreateMenuBarCommand statement) {
		statement = null; 
		Expect(242);
		Expression menuName = null;
		Expression menuID = null;
		CreateMenuBarCommand createMenuBar = new CreateMenuBarCommand(); 
		
		Expect(7);
		if (lookahead.kind == 109) {
			Get();
			createMenuBar.DefaultMenuBar = true; 
		} else if (StartOf(58)) {
			// For the first entry set 58 has already matched, so any token not in set 7 is
			// consumed as the ID prefix. Later entries test kind 58 explicitly and report
			// Error(687) otherwise.
			if (StartOf(7)) {
				Expression(out menuName);
				createMenuBar.AddMenuByName(menuName); 
			} else {
				Get();
				Expression(out menuID);
				createMenuBar.AddMenuById(menuID); 
			}
			while (lookahead.kind == 11) {
				Get();
				if (StartOf(7)) {
					Expression(out menuName);
					createMenuBar.AddMenuByName(menuName); 
				} else if (lookahead.kind == 58) {
					Get();
					Expression(out menuID);
					createMenuBar.AddMenuById(menuID); 
				} else Error(687);
			}
		} else Error(688);
		statement =  createMenuBar; 
	}

	/// <summary>
	/// Each table-type subparser returns a fresh options object, even when no option follows. Here
	/// the only option is a charset string after kind 266.
	/// </summary>
	void TableTypeNativeOrDBFCommand(out TableTypeNativeOrDBFCommand s) {
		s = new TableTypeNativeOrDBFCommand(); 
		Expression charset = null; 
		if (lookahead.kind == 266) {
			Get();
			StringExpression(out charset);
			s.Charset = charset; 
		}
	}

	/// <summary>
	/// ASCII options are the delimiter (kind 364), the titles flag (kind 365) and the charset (kind
	/// 266), in any order. A repeated option replaces the earlier value.
	/// </summary>
	void TableTypeASCIICommand(out TableTypeASCIICommand s) {
		s = new TableTypeASCIICommand(); 
		Expression charset = null;
		Expression delimiter = null; 
		while (lookahead.kind == 266 || lookahead.kind == 364 || lookahead.kind == 365) {
			if (lookahead.kind == 364) {
				Get();
				Expression(out delimiter);
				s.Delimiter = delimiter; 
			} else if (lookahead.kind == 365) {
				Get();
				s.Titles = true; 
			} else {
				Get();
				StringExpression(out charset);
				s.Charset = charset; 
			}
		}
	}

	/// <summary>
	/// Spreadsheet options are the titles flag and a range string (after kind 440), in any order.
	/// </summary>
	void TableTypeWKSOrXLSCommand(out TableTypeWKSOrXLSCommand s) {
		s = new TableTypeWKSOrXLSCommand(); 
		Expression range = null;
		while (lookahead.kind == 365 || lookahead.kind == 440) {
			if (lookahead.kind == 365) {
				Get();
				s.Titles = true; 
			} else {
				Get();
				StringExpression(out range);
				s.Range = range;  
			}
		}
	}

	/// <summary>
	/// Access options keep a partly fixed order. An optional database (kind 269) comes first, then
	/// an optional version (kind 191), then the required table after kind 84. Password (kind 270)
	/// and charset then follow in any order.
	/// </summary>
	void TableTypeAccessCommand(out TableTypeAccessCommand s) {
		s = new TableTypeAccessCommand(); 
		Expression table = null;
		Expression password = null;
		Expression charset; 
		if (lookahead.kind == 269) {
			Get();
			Expression database = null; 
			Expression(out database);
			s.Database = database; 
		}
		if (lookahead.kind == 191) {
			Get();
			Expression mi_version;
			Expression(out mi_version);
			s.Version = mi_version; 
		}
		Expect(84);
		StringExpression(out table);
		s.Table = table; 
		while (lookahead.kind == 266 || lookahead.kind == 270) {
			if (lookahead.kind == 270) {
				Get();
				Expression(out password);
				s.Password = password; 
			} else {
				Get();
				StringExpression(out charset);
				s.Charset = charset; 
			}
		}
	}

	/// <summary>
	/// ODBC options come in any order within set 59. The connection is either a number after kind
	/// 448 or a string expression. Setting one form clears the other, so only the last connection
	/// form read is kept.
	/// </summary>
	void TableTypeODBCCommand(out TableTypeODBCCommand s) {
		s = new TableTypeODBCCommand(); 
		Expression table = null;
		Expression connect = null;
		Expression toolkit = null; 
		OnOffClause cache = null; 
		while (StartOf(59)) {
			if (lookahead.kind == 84) {
				Get();
				StringExpression(out table);
				s.Table = table; 
			} else if (lookahead.kind == 273) {
				Get();
				if (lookahead.kind == 448) {
					Get();
					IntegerExpression(out connect);
					s.ConnectionNumber = connect; s.ConnectionString = null; 
				} else if (StartOf(14)) {
					StringExpression(out connect);
					s.ConnectionNumber = null; s.ConnectionString = connect; 
				} else Error(689);
			} else if (lookahead.kind == 449) {
				Get();
				Expression(out toolkit);
				s.Toolkit = toolkit; 
			} else {
				// The remaining token of set 59 introduces the cache on/off clause.
				Get();
				OnOffClause(out cache);
				s.Cache = cache; 
			}
		}
	}
}
}
