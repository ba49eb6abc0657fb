/*
 * Parses a group of MapBasic statements and clauses: button pads and their buttons, menu bar and
 * menu item changes, cartographic legends and their frames, and commands that create arcs,
 * collections, cutters, ellipses, frames, grids, indexes, legends, lines and maps. Each routine
 * checks the next token through lookahead, consumes it with Get or demands a kind with Expect, and
 * builds a syntax object. Most routines return that object through an out parameter; CallingClause
 * and HandlerClause instead fill an object the caller already owns. Shared routines such as
 * ButtonDefinition, CallingClause and FrameFromLayer are called from the statement routines.
 * Grammar errors go to Error with a numeric code, and rules the grammar cannot express go to
 * SemErr with a message.
 */
using System;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic {
public partial class MBParser : TeltaTro.MapBasic.IParser {
    /// <summary>
    /// Reads two optional parts in a fixed order after token kind 63: a table expression, which may
    /// be followed by an on/off clause after token kind 194, and then a bar title after token kind
    /// 96. Any part that is absent stays null in the resulting UsingClause.
    /// </summary>
    void UsingClause(out UsingClause usingClause) {
		Expect(63);
		Expression tableName = null;
		Expression barTitle = null;
		OnOffClause progressBar = null;
		
		if (lookahead.kind == 193) {
			Get();
			Expression(out tableName);
			// The on/off part can only come after a table expression; without the table, token
			// kind 194 is not consumed here.
			if (lookahead.kind == 194) {
				Get();
				OnOffClause(out progressBar);
			}
		}
		if (lookahead.kind == 96) {
			Get();
			if (lookahead.kind == 109) {
				Get();
				// Token kind 109 is not kept as a token; the title becomes the identifier constant
				// DEFAULT.
				barTitle = new TeltaTro.MapBasic.Program.IdentifierConst("DEFAULT");
			} else if (StartOf(7)) {
				Expression(out barTitle);
			} else {
				// Token kind 96 requires a title, so when neither token 109 nor an expression
				// start follows, Error 653 is reported and barTitle stays null.
				Error(653);
			}
		}
		usingClause = new UsingClause(tableName,barTitle,progressBar);
		
	}

	/// <summary>
	/// Reads one frame that names its layer by a string or integer expression, then any number of
	/// sub-clauses in any order. A repeated sub-clause replaces the earlier value, except text
	/// styles, which are added through AddStyle as they are read. When custom is true the frame
	/// must have a position clause. CreateCartographicLegendCommand passes its Custom flag as this
	/// argument.
	/// </summary>
	void FrameFromLayer(out FrameFromLayer frame, bool custom) {
		Expect(195);
		Expect(196);
		Expect(113);
		StringOrIntegerExpression(out Expression layerExpr);
		
		// The frame is built before its optional parts so that each loop case can assign directly
		// to it.
		frame = new FrameFromLayer(layerExpr);
		// s and ex are shared by several cases, and each case overwrites them before it reads
		// them.
		StringWithFont s;
		Expression ex;
		
		
		while (StartOf(45)) {
			switch (lookahead.kind) {
			case 130: {
				PositionClause clause = null;
				
				PositionClause(out clause);
				frame.Position = clause;
				break;
			}
			case 63: {
				UsingClause c;
				
				UsingClause(out c);
				frame.Using = c;
				break;
			}
			case 153: {
				Get();
				StringWithFont(out s);
				frame.Title = s;
				break;
			}
			case 154: {
				Get();
				StringWithFont(out s);
				frame.SubTitle = s;
				break;
			}
			case 146: {
				Get();
				PenClause(out ex);
				frame.Border = ex;
				break;
			}
			case 155: {
				Get();
				// StyleSeen records the style token even if none of its three optional parts
				// follow it.
				frame.StyleSeen = true;
				if (lookahead.kind == 57) {
					FontClause(out Expression e);
					frame.StyleFont = e;
				}
				if (lookahead.kind == 197) {
					Get();
					frame.NoRefresh = true;
				}
				// Text style clauses led by token kind 59 can repeat. The first is read here and
				// the inner loop reads the rest, each passed to AddStyle in source order.
				if (lookahead.kind == 59) {
					TextStyleClause(out TextStyle ts);
					frame.AddStyle(ts);
					
					while (lookahead.kind == 59) {
						TextStyleClause(out ts);
						frame.AddStyle(ts);
					}
				}
				break;
			}
			}
		}
		// The check runs after the loop, so the position clause can come anywhere among the
		// sub-clauses. When custom is false, a missing position is accepted.
		if (custom && frame.Position == null) {
			SemErr("A Position Clause must be specified.");
		}
		
	}

	/// <summary>
	/// Turns one type token into a DataType. The fixed types reuse the object from each type's Ref.
	/// The character and decimal types build a new object that holds their sizes as unevaluated
	/// arithmetic expressions between token kinds 9 and 10. For the decimal type, width and scale
	/// are separated by token kind 11, so an input with width 10 and scale 2 keeps both as
	/// expressions. On any other token, Error 654 is reported and type stays null.
	/// </summary>
	void ColumnDataType(out DataType type) {
		type = null;
		
		switch (lookahead.kind) {
		case 199: {
			Get();
			type = SmallIntType.Ref;
			break;
		}
		case 200: {
			Get();
			type = IntegerType.Ref;
			break;
		}
		case 201: {
			Get();
			type = FloatType.Ref;
			break;
		}
		case 202: {
			
			Expression size = null;
			Get();
			Expect(9);
			ArithmeticExpression(out size);
			// The size is kept as an expression rather than a number, so any arithmetic expression
			// is accepted here.
			type = new CharType(size);
			Expect(10);
			break;
		}
		case 203: {
			Get();
			type = LogicalType.Ref;
			break;
		}
		case 204: {
			Get();
			type = DateType.Ref;
			break;
		}
		case 205: {
			
			Expression width = null;
			Expression dec = null;
			Get();
			Expect(9);
			ArithmeticExpression(out width);
			Expect(11);
			ArithmeticExpression(out dec);
			type = new DecimalType(width, dec);
			Expect(10);
			break;
		}
		default: Error(654);	break;
		}
	}

	/// <summary>
	/// Reads the icon expression and, only if token kind 220 follows, a second expression stored as
	/// font; otherwise font stays null.
	/// </summary>
	void IconClause(out IconClause iconClause) {
		Expression icon;
		Expression font = null;
		
		Expect(219);
		Expression(out icon);
		if (lookahead.kind == 220) {
			Get();
			Expression(out font);
		}
		iconClause = new IconClause(icon, font);
		
	}

	/// <summary>
	/// Has the same shape as IconClause with a different leading token. Both use token kind 220 for
	/// the optional font part.
	/// </summary>
	void CursorClause(out CursorClause cursorClause) {
		Expression cursor;
		Expression font = null;
		
		Expect(221);
		Expression(out cursor);
		if (lookahead.kind == 220) {
			Get();
			Expression(out font);
		}
		cursorClause = new CursorClause(cursor,font);
		
	}

	/// <summary>
	/// Reads the item expression, then four optional parts that are only accepted in this order: an
	/// id after token 58, a help message, a calling clause and a menu name after token 7. An item
	/// whose parts appear in another order stops at the first part that is out of place.
	/// </summary>
	void MenuItemDefinition(out MenuItemDef menuItemDef) {
		Expression menuItem;
		
		Expression(out menuItem);
		menuItemDef = new MenuItemDef(menuItem);
		if (lookahead.kind == 58) {
			Get();
			Expression itemId;
			
			Expression(out itemId);
			menuItemDef.ItemId = itemId;
		}
		if (lookahead.kind == 222) {
			Get();
			Expression helpMsg;
			
			StringExpression(out helpMsg);
			menuItemDef.HelpMsg = helpMsg;
		}
		if (lookahead.kind == 223) {
			// CallingClause fills the object menuItemDef already holds, which is why the item is
			// constructed before this call.
			CallingClause(menuItemDef.CallingClause);
		}
		if (lookahead.kind == 7) {
			Get();
			Expression menuName;
			
			StringExpression(out menuName);
			menuItemDef.MenuName = menuName;
		}
	}

	/// <summary>
	/// Fills the given clause with a handler after token kind 223: a procedure name, an integer
	/// literal, an expression after token 224, or an expression and topic after token 225 separated
	/// by token 11. The last two also set OleSeen or DdeSeen. All four forms store their main value
	/// in Handler, so the flags are what tell them apart.
	/// </summary>
	void CallingClause(CallingClause clause) {
		Expect(223);
		// For any lookahead whose text is not exactly OLE or DDE, ChangeKeywordToIdentifier is
		// called before the branch tests below. The string comparison is ordinal and
		// case-sensitive, so lowercase forms of those words are passed to it too.
		if ("OLE" != lookahead.val && "DDE" != lookahead.val) {
			ChangeKeywordToIdentifier(lookahead);
		}
		
		if (lookahead.kind == 1) {
			Expression handler;
			
			ProcedureName(out handler);
			clause.Handler = handler;
		} else if (lookahead.kind == 2) {
			Get();
			// Int32.Parse throws an exception for a literal outside the Int32 range, instead of
			// reporting through Error.
			clause.Handler = new IntegerConst(Int32.Parse(token.val));
		} else if (lookahead.kind == 224) {
			Get();
			Expression expr;
			
			Expression(out expr);
			clause.OleSeen = true;
			clause.Handler = expr;
		} else if (lookahead.kind == 225) {
			Get();
			Expression expr;
			Expression topic;
			
			Expression(out expr);
			Expect(11);
			Expression(out topic);
			clause.DdeSeen = true;
			clause.Handler = expr;
			clause.Topic = topic;
		} else Error(655);
		
	}

	/// <summary>
	/// Reads one button pad entry: an optional token 48 recorded as AddSeen, then either a
	/// separator or a push, toggle or tool button followed by its options. The out parameter is
	/// typed Separator and holds either a plain Separator or a ButtonDef, which the final
	/// assignment shows derives from Separator. If neither kind of token follows, Error 659 is
	/// reported and the result is null.
	/// </summary>
	void ButtonDefinition(out Separator separator) {
		separator = null;
		ButtonDef buttonDef = null;
		bool addSeen = false;
		
		if (lookahead.kind == 48) {
			Get();
			addSeen = true;
		}
		if (lookahead.kind == 226) {
			Get();
			separator = new Separator();
			// The add flag is copied onto whichever object is built, so separators and buttons
			// both keep it.
			separator.AddSeen = addSeen;
		} else if (lookahead.kind == 227 || lookahead.kind == 228 || lookahead.kind == 229) {
			if (lookahead.kind == 227) {
				Get();
				buttonDef = new PushButtonDef();
			} else if (lookahead.kind == 228) {
				Get();
				buttonDef = new ToggleButtonDef();
			} else {
				Get();
				buttonDef = new ToolButtonDef();
			}
			 buttonDef.AddSeen = addSeen; 
			// Options may come in any order and may repeat. A repeated value option replaces the
			// earlier one. Paired flags such as Enable and Disable, or Check and Uncheck, are set
			// independently, so both can end up true.
			while (StartOf(46)) {
				switch (lookahead.kind) {
				case 223: {
					// The calling clause is written into the button's own CallingClause object.
					CallingClause(buttonDef.CallingClause);
					break;
				}
				case 58: {
					Get();
					Expression exp;
					
					Expression(out exp);
					buttonDef.ButtonId = exp;
					break;
				}
				case 219: {
					IconClause clause;
					
					IconClause(out clause);
					buttonDef.IconClause = clause;
					break;
				}
				case 221: {
					CursorClause cl;
					
					CursorClause(out cl);
					buttonDef.CursorClause = cl;
					break;
				}
				case 230: {
					Get();
					Expression exp;
					
					Expression(out exp);
					buttonDef.DmCode = exp;
					break;
				}
				case 222: {
					Get();
					Expression exp;
					
					Expression(out exp);
					buttonDef.HelpMsg = exp;
					break;
				}
				case 231: {
					Get();
					if (lookahead.kind == 64) {
						Get();
						buttonDef.ModifierKeysOn = true;
					} else if (lookahead.kind == 74) {
						Get();
						buttonDef.ModifierKeysOff = true;
					} else Error(656);
					break;
				}
				case 215: 
				case 216: {
					if (lookahead.kind == 215) {
						Get();
						buttonDef.Enable = true;
					} else if (lookahead.kind == 216) {
						Get();
						buttonDef.Disable = true;
					} else Error(657);
					break;
				}
				case 217: 
				case 218: {
					if (lookahead.kind == 217) {
						Get();
						buttonDef.Check = true;
					} else if (lookahead.kind == 218) {
						Get();
						buttonDef.Uncheck = true;
					} else Error(658);
					break;
				}
				case 220: break;
				case 224: break;
				case 225: break;
				case 226: break;
				case 227: break;
				case 228: break;
				case 229: break;
				}
			}
			// Only the button branch reaches this line; the separator branch has already set the
			// result.
			separator = buttonDef;
		} else Error(659);
	}

	/// <summary>
	/// Reads exactly one of token 48 (add) or token 233 (remove), then one or more menus separated
	/// by token kind 11. Each menu is given either as an expression, passed to AddMenuByName, or as
	/// an id expression after token 58, passed to AddMenuById. If neither add nor remove is
	/// present, Error 660 is reported and parsing continues with both flags false.
	/// </summary>
	void AlterMenuBarCommand(out Statement statement) {
		statement = null;
		
		Expect(242);
		AlterMenuBarCommand command = new AlterMenuBarCommand();
		Expression expr = null;
		Expression id = null;
		
		if (lookahead.kind == 48) {
			Get();
			command.AddSeen = true;
		} else if (lookahead.kind == 233) {
			Get();
			command.RemoveSeen = true;
		} else Error(660);
		if (StartOf(7)) {
			Expression(out expr);
			command.AddMenuByName(expr);
		} else if (lookahead.kind == 58) {
			Get();
			Expression(out id);
			command.AddMenuById(id);
		} else Error(661);
		// The first menu is read before this loop, so at least one is required; each token 11 then
		// brings in another.
		while (lookahead.kind == 11) {
			Get();
			if (StartOf(7)) {
				Expression(out expr);
				command.AddMenuByName(expr);
			} else if (lookahead.kind == 58) {
				Get();
				Expression(out id);
				command.AddMenuById(id);
			} else Error(662);
		}
		statement = command;
	}

	/// <summary>
	/// Reads the handler that identifies the item, then any mix of enable or disable, check or
	/// uncheck, new item text after token 59, and calling clauses. Each of these sets its own
	/// field, and a repeated text or flag overwrites the earlier one.
	/// </summary>
	void AlterMenuItemCommand(out Statement statement) {
		statement = null;
		Expression expr;
		
		Expect(243);
		AlterMenuItemCommand command  = new AlterMenuItemCommand();
		// The handler is written into the HandlerClause object the command already holds.
		HandlerClause(command.Handler);
		while (StartOf(47)) {
			if (lookahead.kind == 215 || lookahead.kind == 216) {
				if (lookahead.kind == 215) {
					Get();
					command.Enable = true;
				} else if (lookahead.kind == 216) {
					Get();
					command.Disable = true;
				} else Error(663);
			} else if (lookahead.kind == 217 || lookahead.kind == 218) {
				if (lookahead.kind == 217) {
					Get();
					command.Check = true;
				} else if (lookahead.kind == 218) {
					Get();
					command.Uncheck = true;
				} else Error(664);
			} else if (lookahead.kind == 59) {
				Get();
				Expression(out expr);
				command.ItemText = expr;
			} else {
				// Any other token in start set 47 is handed to CallingClause, which itself expects
				// token kind 223.
				CallingClause(command.CallingClause);
			}
		}
		statement = command;
	}

	/// <summary>
	/// Stores a bare identifier as an IdentifierConst built from the token text, or a bare integer
	/// literal as an IntegerConst. After token 58 it stores an integer expression and sets IdSeen,
	/// which is what separates that form from a plain literal.
	/// </summary>
	void HandlerClause(HandlerClause handler) {
		if (lookahead.kind == 1 || lookahead.kind == 2) {
			if (lookahead.kind == 1) {
				Get();
				handler.Handler = new IdentifierConst(token.val);
			} else {
				Get();
				handler.Handler = new IntegerConst(Int32.Parse(token.val));
			}
		} else if (lookahead.kind == 58) {
			Get();
			Expression expr;
			
			IntegerExpression(out expr);
			handler.IdSeen = true;
			handler.Handler = expr;
		} else Error(665);
	}

	/// <summary>
	/// Reads an optional target after token 188: a window id after token 85 or a variable after
	/// token 189. Then come two required coordinate pairs, each between tokens 9 and 10 with the
	/// values separated by 11. Start and end angle expressions follow with no separator, then an
	/// optional pen clause.
	/// </summary>
	void CreateArcCommand(out Statement statement) {
		statement = null;
		
		Expect(279);
		// expr is reused for each coordinate and angle; each result is stored on the command
		// before the next parse replaces it.
		Expression expr = null;
		VariableRef variable = null;
		CreateArcCommand command = new CreateArcCommand();
		
		if (lookahead.kind == 188) {
			Get();
			if (lookahead.kind == 85) {
				Get();
				IntegerExpression(out expr);
				command.WindowId = expr;
			} else if (lookahead.kind == 189) {
				Get();
				VariableName(out variable);
				command.Variable = variable;
			} else Error(666);
		}
		Expect(9);
		ArithmeticExpression(out expr);
		command.X1 = expr;
		Expect(11);
		ArithmeticExpression(out expr);
		command.Y1 = expr;
		Expect(10);
		Expect(9);
		ArithmeticExpression(out expr);
		command.X2 = expr;
		Expect(11);
		ArithmeticExpression(out expr);
		command.Y2 = expr;
		Expect(10);
		ArithmeticExpression(out expr);
		command.StartAngle = expr;
		ArithmeticExpression(out expr);
		command.EndAngle = expr;
		if (lookahead.kind == 53) {
			Expression pen = null;
			
			PenClause(out pen);
			command.Pen = pen;
		}
		statement = command;
	}

	/// <summary>
	/// Reads a name as a string expression, or after token 58 an integer id with the id flag set.
	/// Token 7 follows, then at least one button definition, then pad options in any order. Each
	/// button is passed to AddButton as it is read, and a repeated option replaces the earlier
	/// value.
	/// </summary>
	void CreateButtonPadCommand(out Statement statement) {
		statement = null;
		Expect(232);
		CreateButtonPadCommand command = null;
		Expression nameOrId = null;
		Separator buttonDef;
		bool id = false;
		
		if (StartOf(14)) {
			StringExpression(out nameOrId);
		} else if (lookahead.kind == 58) {
			Get();
			IntegerExpression(out nameOrId);
			id = true;
		} else Error(667);
		// When neither form matched, nameOrId is null and id is false, but the command is still
		// built so that parsing can continue.
		command = new CreateButtonPadCommand(nameOrId,id);
		Expect(7);
		ButtonDefinition(out buttonDef);
		command.AddButton(buttonDef);
		// The first button is read unconditionally, so a pad with no buttons reaches
		// ButtonDefinition and its Error 659. Further buttons follow while the lookahead is in
		// start set 23.
		while (StartOf(23)) {
			ButtonDefinition(out buttonDef);
			command.AddButton(buttonDef);
		}
		while (StartOf(48)) {
			switch (lookahead.kind) {
			case 153: {
				Get();
				Expression title;
				
				StringExpression(out title);
				command.Title = title;
				break;
			}
			case 143: {
				Get();
				Expression width;
				
				NumericExpression(out width);
				command.Width = width;
				break;
			}
			case 130: {
				PositionClause clause = null;
				PositionClause(out clause);
				command.Position = clause;
				break;
			}
			// The toolbar position is a row and column pair between tokens 9 and 10, separated by
			// token 11.
			case 234: {
				Get();
				Expect(9);
				Expression row;
				Expression col;
				
				Expression(out row);
				Expect(11);
				Expression(out col);
				Expect(10);
				command.ToolbarRow = row;
				command.ToolbarColumn = col;
				break;
			}
			case 235: 
			case 236: {
				if (lookahead.kind == 235) {
					Get();
					command.Show = true;
				} else if (lookahead.kind == 236) {
					Get();
					command.Hide = true;
				} else Error(668);
				break;
			}
			// Token kind 201 is the same token that ColumnDataType maps to FloatType; here it sets
			// Float.
			case 201: 
			case 237: {
				if (lookahead.kind == 237) {
					Get();
					command.Fixed = true;
				} else if (lookahead.kind == 201) {
					Get();
					command.Float = true;
				} else Error(669);
				break;
			}
			}
		}
		statement = command;
	}

	/// <summary>
	/// Accepts only the fixed token sequence 280, 7, 109 and returns a command that carries no
	/// data.
	/// </summary>
	void CreateButtonPadsCommand(out Statement statement) {
		Expect(280);
		Expect(7);
		Expect(109);
		statement = new CreateButtonPadsCommand();
	}

	/// <summary>
	/// Reads an optional window id after tokens 196 and 85, then options in any order, then one or
	/// more frames. The Custom flag has to be final before the frames, because each FrameFromLayer
	/// call receives it to decide whether a position clause is required. Options are not accepted
	/// after the first frame.
	/// </summary>
	void CreateCartographicLegendCommand(out Statement statement) {
		statement = null;
		
		Expect(198);
		Expect(261);
		CreateCartographicLegendCommand command = new CreateCartographicLegendCommand();
		Expression expr = null;
		PositionClause posClause = null;
		WidthClause wClause = null;
		HeightClause hClause = null;
		Expression winTitle = null; 
		StringWithFont s = null;
		OnOffClause onOff = null;
		Expression pen = null;
		
		if (lookahead.kind == 196) {
			Get();
			Expect(85);
			IntegerExpression(out expr);
			command.WindowId = expr;
		}
		while (StartOf(49)) {
			switch (lookahead.kind) {
			case 130: {
				PositionClause(out posClause);
				command.Position = posClause;
				break;
			}
			case 143: {
				WidthClause(out wClause);
				command.Width = wClause;
				break;
			}
			case 144: {
				HeightClause(out hClause);
				command.Height = hClause;
				break;
			}
			case 85: {
				Get();
				Expect(153);
				StringExpression(out winTitle);
				command.WindowTitle = winTitle;
				break;
			}
			// Portrait, Landscape and Custom are separate flags, so each one that appears stays
			// set.
			case 178: 
			case 179: 
			case 163: {
				if (lookahead.kind == 178) {
					Get();
					command.Portrait = true;
				} else if (lookahead.kind == 179) {
					Get();
					command.Landscape = true;
				} else if (lookahead.kind == 163) {
					Get();
					command.Custom = true;
				} else Error(670);
				break;
			}
			case 155: {
				Get();
				Expect(156);
				if (lookahead.kind == 157) {
					Get();
					command.StyleSize = StyleSize.LARGE;
				} else if (lookahead.kind == 158) {
					Get();
					command.StyleSize = StyleSize.SMALL;
				} else Error(671);
				break;
			}
			case 281: {
				Get();
				command.Behind = true;
				break;
			}
			case 282: {
				Get();
				OnOffClause(out onOff);
				command.ScrollBars = onOff;
				break;
			}
			// After tokens 109 and 195, exactly one default follows: title, subtitle, style or
			// border. To set several defaults, this option is repeated.
			case 109: {
				Get();
				Expect(195);
				if (lookahead.kind == 153) {
					Get();
					StringWithFont(out s);
					command.DefaultTitle = s;
				} else if (lookahead.kind == 154) {
					Get();
					StringWithFont(out s);
					command.DefaultSubTitle = s;
				} else if (lookahead.kind == 155) {
					Get();
					StringWithFont(out s);
					command.DefaultStyle = s;
				} else if (lookahead.kind == 146) {
					Get();
					PenClause(out pen);
					command.DefaultBorder = pen;
				} else Error(672);
				break;
			}
			}
		}
		// At least one frame is required. The first is parsed unconditionally, and more follow
		// while token 195 leads.
		FrameFromLayer f = null;
		
		FrameFromLayer(out f, command.Custom);
		command.AddFrame(f);
		while (lookahead.kind == 195) {
			FrameFromLayer(out f, command.Custom); 
			command.AddFrame(f);
		}
		statement = command;
	}

	/// <summary>
	/// Reads an optional part count literal or target clause, then at most one multipoint, one
	/// region and one pline part, in any order. A duplicate part is reported with SemErr after its
	/// leading token is consumed. Its body is not parsed, so the loop ends unless another part
	/// token happens to follow.
	/// </summary>
	void CreateCollectionCommand(out Statement statement) {
		statement = null;
		
		Expect(61);
		CreateCollectionCommand command = new CreateCollectionCommand();
		bool createdRegion = false;
		bool createdPline = false;
		bool createdMultipoint = false;
		
		if (lookahead.kind == 2 || lookahead.kind == 188) {
			if (lookahead.kind == 2) {
				Get();
				// Only an integer literal is accepted as the count, and it is parsed with
				// Int32.Parse.
				command.NumParts = new IntegerConst(Int32.Parse(token.val));
			} else	{
				IntoWinOrVarClause clause = null;
				
				IntoWinOrVarClause(out clause);
				command.IntoWinOrVar = clause;
			}
		}
		// The three local flags track which part kinds have already been read. For example, the
		// order region, pline, region reports the second region.
		while (lookahead.kind == 60 || lookahead.kind == 283 || lookahead.kind == 284) {
			if (lookahead.kind == 283) {
				Get();
				if (!createdMultipoint) {
					MultipointClause multipointClause = null;
					
					MultipointClause(out multipointClause);
					command.Multipoint = multipointClause;
					createdMultipoint = true;
				} else SemErr("Only one multipoint allowed in the collection.");
			} else if (lookahead.kind == 60) {
				Get();
				if (!createdRegion) {
					RegionClause regionClause = null;
					
					RegionClause(out regionClause);
					command.Region = regionClause;
					createdRegion = true;
				} else SemErr("Only one region allowed in the collection.");
			} else {
				Get();
				if (!createdPline) {
					PlineClause plineClause = null;
					
					PlineClause(out plineClause);
					command.Pline = plineClause;
					createdPline = true;
				} else SemErr("Only one pline allowed in the collection.");
			}
		}
		statement = command;
	}

	/// <summary>
	/// The command only records whether token 188 followed by token 286 was present.
	/// </summary>
	void CreateCutterCommand(out Statement statement) {
		statement = null;
		Expect(285);
		bool window = false;
		
		if (lookahead.kind == 188) {
			Get();
			Expect(286);
			window = true;
		}
		statement = new CreateCutterCommand(window);
	}

	/// <summary>
	/// Reads an optional target clause, two required coordinate clauses, and any number of pen or
	/// brush clauses in any order; for each of pen and brush, the last one read wins. The target is
	/// parsed before the command exists, so it is held in var and attached only when present.
	/// </summary>
	void CreateEllipseCommand(out Statement statement) {
		statement = null;
		
		Expect(287);
		CreateEllipseCommand command = null;
		CoordinateClause topClause = null;
		CoordinateClause botClause = null;
		IntoWinOrVarClause var = null;
		
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out var);
		}
		CoordinateClause(out topClause);
		CoordinateClause(out botClause);
		command = new CreateEllipseCommand(topClause,botClause);
		if (var != null) command.IntoWinOrVar = var;
		while (lookahead.kind == 53 || lookahead.kind == 55) {
			if (lookahead.kind == 53) {
				Expression pen = null;
				
				PenClause(out pen);
				command.Pen = pen;
			} else {
				Expression expr;
				
				BrushClause(out expr);
				command.Brush = expr;
			}
		}
		statement = command;
	}

	/// <summary>
	/// Follows the same order as CreateEllipseCommand, with more options in the loop. The final
	/// else consumes any other token of start set 50 and reads an on/off clause into FillFrame.
	/// </summary>
	void CreateFrameCommand(out Statement statement) {
		statement = null;
		
		Expect(195);
		CreateFrameCommand command = null;
		CoordinateClause topClause = null;
		CoordinateClause botClause = null;
		IntoWinOrVarClause var = null;
		OnOffClause onOff = null;
		
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out var);
		}
		CoordinateClause(out topClause);
		CoordinateClause(out botClause);
		command = new CreateFrameCommand(topClause,botClause);
		if (var != null) command.IntoWinOrVar = var;
		while (StartOf(50)) {
			if (lookahead.kind == 53) {
				Expression pen = null;
				
				PenClause(out pen);
				command.Pen = pen;
			} else if (lookahead.kind == 55) {
				Expression expr;
				
				BrushClause(out expr);
				command.Brush = expr;
			} else if (lookahead.kind == 153) {
				Get();
				Expression title = null;
				
				StringExpression(out title);
				command.Title = title;
			} else if (lookahead.kind == 196) {
				Get();
				Expect(85);
				Expression win = null;
				
				IntegerExpression(out win);
				command.ContentWindowID = win;
			} else {
				Get();
				OnOffClause(out onOff);
				command.FillFrame = onOff;
			}
		}
		statement = command;
	}

	/// <summary>
	/// Reads a grid in a fixed order: token 196 and the grid variable, token 97 and the source, an
	/// optional ignore value, token 188 and the file, then optional type, coordinate system and
	/// clip parts. A required inflect clause follows, then optional cell size or minimum, optional
	/// border cells, and a required interpolate clause. Each part may appear at most once and only
	/// in its own position.
	/// </summary>
	void CreateGridCommand(out Statement statement) {
		statement = null;
		
		Expect(289);
		Expression gridObjVar = null;
		Expression sourceVar = null;
		// @ignore is the same identifier as ignore used below; the prefix changes nothing for a
		// name that is not a keyword.
		Expression @ignore = null;
		CreateGridCommand command = null;
		InflectClause inflect = null;
		InterpolateClause interpolate = null;
		
		Expect(196);
		IdentifierExpression(out gridObjVar);
		Expect(97);
		StringExpression(out sourceVar);
		command = new CreateGridCommand(gridObjVar,sourceVar);
		if (lookahead.kind == 290) {
			Get();
			Expression(out ignore);
			command.IgnoreValue = ignore;
		}
		Expect(188);
		Expression file = null;
		
		StringExpression(out file);
		command.FileSpec = file;
		if (lookahead.kind == 12) {
			Get();
			Expression type = null;
			
			StringExpression(out type);
			command.GridType = type;
		}
		if (lookahead.kind == 79) {
			CoordSysClause csys = null;
			
			CoordSysClause(out csys);
			command.CoordSys = csys;
		}
		// The clipper is an expression after token 73 or a table identifier after token 84, and
		// ObjectClipSeen or TableClipSeen records which. After Error 673 the clipper stays null.
		if (lookahead.kind == 72) {
			Get();
			Expression clipper = null;
			
			if (lookahead.kind == 73) {
				Get();
				Expression(out clipper);
				command.ObjectClipSeen = true;
			} else if (lookahead.kind == 84) {
				Get();
				IdentifierExpression(out clipper);
				command.TableClipSeen = true;
			} else Error(673);
			command.Clipper = clipper;
		}
		InflectClause(out inflect);
		command.Inflect = inflect ;
		if (lookahead.kind == 291) {
			Get();
			if (lookahead.kind == 156) {
				Get();
				Expression size = null;
				
				NumericExpression(out size);
				command.CellSize = size;
				
				// Distance units are only accepted after a cell size, not after a cell minimum.
				if (lookahead.kind == 70) {
					Get();
					Expression units = null;
					
					StringExpression(out units);
					command.DistanceUnits = units;
				}
			} else if (lookahead.kind == 256) {
				Get();
				Expression min = null;
				
				NumericExpression(out min);
				command.CellMin = min;
			} else Error(674);
		}
		if (lookahead.kind == 146) {
			Get();
			Expression cells = null;
			
			NumericExpression(out cells);
			command.BorderCells = cells;
		}
		InterpolateClause(out interpolate);
		command.Interpolate = interpolate;
		statement = command;
	}

	/// <summary>
	/// Reads a table identifier after token 64 and exactly one column identifier between tokens 9
	/// and 10.
	/// </summary>
	void CreateIndexCommand(out Statement statement) {
		statement = null;
		Expect(292);
		Expression table;
		Expression column;
		
		Expect(64);
		IdentifierExpression(out table);
		Expect(9);
		IdentifierExpression(out column);
		Expect(10);
		statement = new CreateIndexCommand(table,column);
	}

	/// <summary>
	/// Reads an optional window id, then any number of show or hide tokens; both flags can end up
	/// true.
	/// </summary>
	void CreateLegendCommand(out Statement statement) {
		statement = null;
		
		Expect(261);
		CreateLegendCommand command = new CreateLegendCommand();
		Expression expr = null;
		
		if (lookahead.kind == 196) {
			Get();
			Expect(85);
			IntegerExpression(out expr);
			command.WindowID = expr;
		}
		while (lookahead.kind == 235 || lookahead.kind == 236) {
			if (lookahead.kind == 235) {
				Get();
				command.Show = true;
			} else {
				Get();
				command.Hide = true;
			}
		}
		statement = command;
	}

	/// <summary>
	/// Unlike the ellipse and frame commands, the target clause is passed to the constructor even
	/// when it is null, and at most one pen clause is read.
	/// </summary>
	void CreateLineCommand(out Statement statement) {
		statement = null;
		Expect(54);
		CreateLineCommand command = null;
		IntoWinOrVarClause var = null;
		CoordinateClause botClause = null;
		CoordinateClause topClause = null;
		
		if (lookahead.kind == 188) {
			IntoWinOrVarClause(out var);
		}
		// The first coordinate clause read goes to botClause and becomes the first constructor
		// argument.
		CoordinateClause(out botClause);
		CoordinateClause(out topClause);
		command = new CreateLineCommand(botClause,topClause , var);
		if (lookahead.kind == 53) {
			Expression pen = null;
			
			PenClause(out pen);
			command.Pen = pen;
		}
		statement = command;
	}

	/// <summary>
	/// Reads the table identifier after tokens 212 and 293. Then at most one of two exclusive parts
	/// may follow: a coordinate system clause, or a table identifier after token 63 stored as
	/// UsingTable.
	/// </summary>
	void CreateMapCommand(out Statement statement) {
		statement = null;
		Expect(212);
		CreateMapCommand cmd = null;
		Expression expr = null;
		
		Expect(293);
		IdentifierExpression(out expr);
		cmd = new CreateMapCommand(expr);
		if (lookahead.kind == 63 || lookahead.kind == 79) {
			if (lookahead.kind == 79) {
				CoordSysClause clause = null;
				
				CoordSysClause(out clause);
				cmd.CoordSys = clause;
			} else {
				Get();
				Expression exp = null;
				
				IdentifierExpression(out exp);
				cmd.UsingTable = exp;
			}
		}
		statement = cmd;
	}
}
}
