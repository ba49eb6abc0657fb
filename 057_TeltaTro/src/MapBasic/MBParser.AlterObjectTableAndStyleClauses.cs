/*
 * Parses the Alter Object and Alter Table statements and a family of style and map clauses into
 * program-model objects, returning each result through out parameters. Every method decides by the
 * kind of the lookahead token, consumes tokens with Get or Expect, and calls its siblings for
 * nested parts. Pen, line, brush, symbol and font clauses share one shape: a bracketed literal
 * built into a matching Const object, or any expression accepted by StartOf(7). Most clause
 * methods loop over sub-clauses in any order, so a repeated sub-clause overwrites the earlier
 * value. A token that fits no branch is reported through Error with a code specific to that
 * decision point.
 */
using System;
using TeltaTro.MapBasic.Program;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic { 
public partial class MBParser: IParser
{
	/// <summary>
	/// Reads the object variable name, then one of three sub-forms picked by token kind 244, 245 or
	/// 246. If the sub-form token is not recognised, statement is left null; if the name lookup
	/// fails, objectName stays null but the statement is still built with it.
	/// </summary>
	void AlterObjectCommand(out Statement statement) {
		statement = null; 
		Expect(73);
		VariableRef objectName = null; 
		Expect(1);
		// The name is looked up in the local scope and the scopes around it; an unknown name gets a
		// semantic error, yet parsing continues so later syntax errors are still reported.
		ISymbol symbol= _localSyms.SearchAll(token.val); 
		if( symbol != null )
		{
		   // A name that resolves to some other kind of symbol also leaves objectName null.
		   if( symbol is Variable == false )
		   {
		       SemErr( string.Format("{0} is not a declared variable.", token.val ) );
		   }
		   else
		   {
		       Variable variable = (Variable)symbol;
		       objectName = variable.NewReference(); 
		   }  
		} 
		else
		{
		   SemErr( string.Format("{0} is not a declared variable (or anything else).", token.val ) );
		}
		
		// Kinds 244 and 245 share the same two-expression shape, with a kind 11 token between the
		// expressions, and differ only in the command class they build.
		switch (lookahead.kind) {
		case 244: {
			Get();
			Expression infoCode;
			Expression(out infoCode);
			Expect(11);
			Expression newValue;
			Expression(out newValue);
			statement = new AlterObjectInfoCommand(objectName, infoCode, newValue); 
			break;
		}
		case 245: {
			Get();
			Expression geoCode;
			Expression(out geoCode);
			Expect(11);
			Expression newValue;
			Expression(out newValue);
			statement = new AlterObjectGeographyCommand(objectName, geoCode, newValue); 
			break;
		}
		// Node operations are chosen by the next token: kind 48 adds, kind 207 sets and kind 233
		// removes a node.
		case 246: {
			Get();
			// These start as null because the add and remove forms may omit the part and vertex
			// pair (introduced by kind 130); the command then receives null for both indices.
			Expression partIndex = null; 
			Expression vertexIndex = null; 
			Expression x = null; 
			Expression y = null; 
			// In the add form the part and vertex pair is optional but the coordinate pair is
			// required, so an add with no indices passes only x and y.
			if (lookahead.kind == 48) {
				Get();
				if (lookahead.kind == 130) {
					Get();
					Expression(out partIndex);
					Expect(11);
					Expression(out vertexIndex);
				}
				Expect(9);
				Expression(out x);
				Expect(11);
				Expression(out y);
				Expect(10);
				statement = new AlterObjectNodeAddCommand(objectName, partIndex, vertexIndex, x, y); 
			} else if (lookahead.kind == 207) {
				// Unlike add and remove, the set form requires the kind 130 part and vertex pair
				// before the coordinates.
				Get();
				Expect(130);
				Expression(out partIndex);
				Expect(11);
				Expression(out vertexIndex);
				Expect(9);
				Expression(out x);
				Expect(11);
				Expression(out y);
				Expect(10);
				statement = new AlterObjectNodeSetCommand(objectName, partIndex, vertexIndex, x, y); 
			} else if (lookahead.kind == 233) {
				Get();
				if (lookahead.kind == 130) {
					Get();
					Expression(out partIndex);
					Expect(11);
					Expression(out vertexIndex);
				}
				// The remove form carries no coordinates, and both indices are null when the kind
				// 130 part is absent.
				statement = new AlterObjectNodeRemoveCommand(objectName, partIndex, vertexIndex); 
			} else Error(621);
			break;
		}
		default: Error(622); break;
		}
	}

	/// <summary>
	/// Reads the table name, then a bracketed run of column operations, and finally an optional
	/// kind 250 token that marks the command interactive.
	/// </summary>
	void AlterTableCommand(out Statement statement) {
		statement = null; 
		Expect(84);
		Expression tableName; 
		IdentifierExpression(out tableName);
		// The command is created before the list so that each operation is appended to it in
		// source order. An empty list still yields a command, one with no operations.
		AlterTableCommand alterTableCommand = new AlterTableCommand(tableName); 
		Expect(9);
		// Each pass reads one operation keyword followed by a list whose items are joined by kind
		// 11 tokens. Operation groups can follow one another and repeat, for example an add group
		// and then a drop group.
		while (StartOf(27)) {
			if (lookahead.kind == 48) {
				Get();
				Expression columnName; 
				DataType type; 
				IdentifierExpression(out columnName);
				ColumnDataType(out type);
				alterTableCommand.Add(columnName, type); 
				while (lookahead.kind == 11) {
					Get();
					IdentifierExpression(out columnName);
					ColumnDataType(out type);
					alterTableCommand.Add(columnName, type); 
				}
			} else if (lookahead.kind == 247) {
				Get();
				Expression columnName; 
				DataType type; 
				IdentifierExpression(out columnName);
				ColumnDataType(out type);
				alterTableCommand.Modify(columnName, type); 
				while (lookahead.kind == 11) {
					Get();
					IdentifierExpression(out columnName);
					ColumnDataType(out type);
					alterTableCommand.Modify(columnName, type); 
				}
			} else if (lookahead.kind == 248) {
				Get();
				Expression columnName; 
				IdentifierExpression(out columnName);
				alterTableCommand.Drop(columnName); 
				while (lookahead.kind == 11) {
					Get();
					IdentifierExpression(out columnName);
					alterTableCommand.Drop(columnName); 
				}
			} else if (lookahead.kind == 249) {
				Get();
				Expression oldColumnName; 
				Expression newColumnName; 
				IdentifierExpression(out oldColumnName);
				// A rename item is two identifiers back to back with no token between them, read
				// as the old name and then the new name.
				IdentifierExpression(out newColumnName);
				alterTableCommand.Rename(oldColumnName, newColumnName); 
				while (lookahead.kind == 11) {
					Get();
					IdentifierExpression(out oldColumnName);
					IdentifierExpression(out newColumnName);
					alterTableCommand.Rename(oldColumnName, newColumnName); 
				}
			} else {
				// Any other token accepted by StartOf(27) lands here and is consumed without a
				// kind check, so that set alone decides which token reaches the ordering form.
				Get();
				Expression columnName; 
				IdentifierExpression(out columnName);
				alterTableCommand.Order(columnName); 
				while (lookahead.kind == 11) {
					Get();
					IdentifierExpression(out columnName);
					alterTableCommand.Order(columnName); 
				}
			}
		}
		Expect(10);
		// The interactive flag is set only when kind 250 follows the closing token; otherwise it
		// keeps whatever value the command was constructed with.
		if (lookahead.kind == 250) {
			Get();
			alterTableCommand.Interactive = true; 
		}
		statement = alterTableCommand; 
	}

	/// <summary>
	/// Each output starts as null and stays null unless its clause appears.
	/// </summary>
	void PenLineBrushSymbolClause(out Expression pen, out Expression line, out Expression brush, out Expression symbol) {
		pen = null; 
		line = null; 
		brush = null; 
		symbol = null; 
		// Clauses may appear in any order and more than once; a repeat replaces the earlier value,
		// so the last pen, line, brush or symbol wins.
		while (StartOf(28)) {
			if (lookahead.kind == 53) {
				PenClause(out pen);
			} else if (lookahead.kind == 54) {
				LineClause(out line);
			} else if (lookahead.kind == 55) {
				BrushClause(out brush);
			} else {
				// Any other token in set 28 is handed to SymbolClause, which then requires kind 56
				// itself.
				SymbolClause(out symbol);
			}
		}
	}

	/// <summary>
	/// In the literal form the three integers are width, pattern and color, in that order.
	/// Otherwise any expression starting in set 7 is taken as the pen value.
	/// </summary>
	void PenClause(out Expression pen) {
		pen = null; 
		Expect(53);
		if (lookahead.kind == 9) {
			Get();
			Expression penWidth; 
			Expression penPattern; 
			Expression penColor; 
			IntegerExpression(out penWidth);
			Expect(11);
			IntegerExpression(out penPattern);
			Expect(11);
			IntegerExpression(out penColor);
			// The constant is assigned before the closing token is checked, so pen is already set
			// when that Expect runs.
			pen = new PenConst(penWidth, penPattern, penColor); 
			Expect(10);
		} else if (StartOf(7)) {
			Expression(out pen);
		} else Error(623);
	}

	/// <summary>
	/// Same shape as PenClause, but it is introduced by kind 54, builds a LineConst, and reports
	/// its own error code.
	/// </summary>
	void LineClause(out Expression line) {
		line = null; 
		Expect(54);
		if (lookahead.kind == 9) {
			Get();
			Expression penWidth; 
			Expression penPattern; 
			Expression penColor; 
			IntegerExpression(out penWidth);
			Expect(11);
			IntegerExpression(out penPattern);
			Expect(11);
			IntegerExpression(out penColor);
			line = new LineConst(penWidth, penPattern, penColor); 
			Expect(10);
		} else if (StartOf(7)) {
			Expression(out line);
		} else Error(624);
	}

	/// <summary>
	/// The literal lists pattern first, then foreground, then an optional background. For example,
	/// two integers 2 and 255 give pattern 2, foreground 255 and a null background.
	/// </summary>
	void BrushClause(out Expression brush) {
		brush = null; 
		Expect(55);
		if (lookahead.kind == 9) {
			Get();
			Expression fgColor; 
			Expression bgColor = null; 
			Expression pattern; 
			IntegerExpression(out pattern);
			Expect(11);
			IntegerExpression(out fgColor);
			if (lookahead.kind == 11) {
				Get();
				IntegerExpression(out bgColor);
			}
			brush = new BrushConst(pattern, fgColor, bgColor); 
			Expect(10);
		} else if (StartOf(7)) {
			Expression(out brush);
		} else Error(625);
	}

	/// <summary>
	/// The literal has three shapes, told apart only by what follows the third item. A closing
	/// token gives a SymbolConst; a fourth item gives a bitmap symbol; fourth, fifth and sixth
	/// items give a TrueType symbol. Five items followed by the closing token fail the Expect
	/// before the sixth.
	/// </summary>
	void SymbolClause(out Expression symbol) {
		symbol = null; 
		Expect(56);
		if (lookahead.kind == 9) {
			Get();
			Expression symbolCode; 
			Expression(out symbolCode);
			// Every item is read with the general Expression parser, because the roles of the
			// first and fourth items are not known until the tokens after them are seen. The first
			// item is therefore kept under both roles.
			Expression symbolFileName = symbolCode; 
			Expect(11);
			Expression symbolColor; 
			Expression(out symbolColor);
			Expect(11);
			Expression symbolPointsize; 
			Expression(out symbolPointsize);
			if (lookahead.kind == 10) {
				Get();
				symbol = new SymbolConst(symbolCode, symbolColor, symbolPointsize); 
			} else if (lookahead.kind == 11) {
				Get();
				Expression customStyle; 
				Expression(out customStyle);
				Expression symbolFontname = customStyle; 
				// In the bitmap shape, the first item serves as the file name and the fourth as
				// the custom style.
				if (lookahead.kind == 10) {
					Get();
					symbol = new SymbolBitmapConst(symbolFileName, symbolColor, 
					    symbolPointsize, customStyle); 
				} else if (lookahead.kind == 11) {
					Get();
					Expression symbolFontStyle; 
					Expression(out symbolFontStyle);
					Expect(11);
					Expression symbolRotation; 
					Expression(out symbolRotation);
					Expect(10);
					// In the TrueType shape, the fourth item serves as the font name and is
					// followed by font style and rotation. Unlike the other style clauses, symbol
					// is assigned only after the closing token.
					symbol = new SymbolTrueTypeConst(symbolCode, symbolColor, 
					    symbolPointsize, symbolFontname, symbolFontStyle, 
					    symbolRotation); 
				} else Error(626);
			} else Error(627);
		} else if (StartOf(7)) {
			Expression(out symbol);
		} else Error(628);
	}

	/// <summary>
	/// Works like PenLineBrushSymbolClause, with a font output added and the same last-wins rule
	/// for repeats.
	/// </summary>
	void PenLineBrushSymbolFontClause(out Expression pen, out Expression line, out Expression brush, out Expression symbol, out Expression font) {
		pen = null; 
		line = null; 
		brush = null; 
		symbol = null; 
		font = null; 
		while (StartOf(29)) {
			if (lookahead.kind == 53) {
				PenClause(out pen);
			} else if (lookahead.kind == 54) {
				LineClause(out line);
			} else if (lookahead.kind == 55) {
				BrushClause(out brush);
			} else if (lookahead.kind == 56) {
				SymbolClause(out symbol);
			} else {
				// Here the symbol clause is matched explicitly by kind 56, so FontClause receives
				// every other token in set 29 and checks for kind 57 itself.
				FontClause(out font);
			}
		}
	}

	/// <summary>
	/// The literal is a string name followed by integer style, point size and color, plus an
	/// optional integer background; fontBgColor is null when only four items are given.
	/// </summary>
	void FontClause(out Expression font) {
		font = null; 
		Expect(57);
		if (lookahead.kind == 9) {
			Get();
			Expression fontName; 
			Expression fontStyle; 
			Expression fontPointSize; 
			Expression fontColor; 
			Expression fontBgColor = null; 
			StringExpression(out fontName);
			Expect(11);
			IntegerExpression(out fontStyle);
			Expect(11);
			IntegerExpression(out fontPointSize);
			Expect(11);
			IntegerExpression(out fontColor);
			if (lookahead.kind == 11) {
				Get();
				IntegerExpression(out fontBgColor);
			}
			font = new FontConst(fontName, fontStyle, 
			    fontPointSize, fontColor, fontBgColor); 
			Expect(10);
		} else if (StartOf(7)) {
			Expression(out font);
		} else Error(629);
	}

	/// <summary>
	/// Identical in shape to PenClause but introduced by kind 50 and reporting code 630; the result
	/// is still a PenConst.
	/// </summary>
	void BorderPenClause(out Expression pen) {
		pen = null; 
		Expect(50);
		if (lookahead.kind == 9) {
			Get();
			Expression penWidth; 
			Expression penPattern; 
			Expression penColor; 
			IntegerExpression(out penWidth);
			Expect(11);
			IntegerExpression(out penPattern);
			Expect(11);
			IntegerExpression(out penColor);
			pen = new PenConst(penWidth, penPattern, penColor); 
			Expect(10);
		} else if (StartOf(7)) {
			Expression(out pen);
		} else Error(630);
	}

	/// <summary>
	/// Both outputs are cleared first so they are definitely assigned before the nested parsers
	/// fill them.
	/// </summary>
	void ColonPair(out Expression first, out Expression second) {
		first = second = null; 
		Expression(out first);
		Expect(51);
		Expression(out second);
	}

	/// <summary>
	/// Another pen form, introduced by kind 52 and reporting code 631; it also produces a PenConst.
	/// </summary>
	void LinePenClause(out Expression pen) {
		pen = null; 
		Expect(52);
		if (lookahead.kind == 9) {
			Get();
			Expression penWidth; 
			Expression penPattern; 
			Expression penColor; 
			IntegerExpression(out penWidth);
			Expect(11);
			IntegerExpression(out penPattern);
			Expect(11);
			IntegerExpression(out penColor);
			pen = new PenConst(penWidth, penPattern, penColor); 
			Expect(10);
		} else if (StartOf(7)) {
			Expression(out pen);
		} else Error(631);
	}

	/// <summary>
	/// Reads an id expression, then an optional style name string introduced by kind 59, and hands
	/// both to StyleClause, which fills textStyle.
	/// </summary>
	void IdTextStyleClause(out TextStyle textStyle) {
		Expression id; 
		Expression style = null; 
		Expect(58);
		Expression(out id);
		if (lookahead.kind == 59) {
			Get();
			StringExpression(out style);
		}
		StyleClause(out textStyle, id, style); 
	}

	/// <summary>
	/// The next token selects line (54), region (60), symbol (56) or collection (61); none of these
	/// branches consumes the token itself.
	/// </summary>
	void StyleClause(out TextStyle textStyle, Expression styleId, Expression styleName) {
		textStyle = null; 
		if (lookahead.kind == 54) {
			StyleClauseLine(out textStyle, styleId, styleName);
		} else if (lookahead.kind == 60) {
			StyleClauseRegion(out textStyle, styleId, styleName);
		} else if (lookahead.kind == 56) {
			StyleClauseSymbol(out textStyle, styleId, styleName);
		} else if (lookahead.kind == 61) {
			StyleClauseCollection(out textStyle, null, styleName);
		} else Error(632);
	}

	/// <summary>
	/// This is the name-only form, so the style is built with a null id.
	/// </summary>
	void TextStyleClause(out TextStyle textStyle) {
		textStyle = null; 
		Expect(59);
		Expression styleName; 
		StringExpression(out styleName);
		StyleClause(out textStyle, null, styleName); 
	}

	/// <summary>
	/// After kind 54, PenClause requires its own kind 53 token, so this form needs both tokens in
	/// sequence.
	/// </summary>
	void StyleClauseLine(out TextStyle textStyle, Expression styleId, Expression styleName) {
		textStyle = null; 
		Expect(54);
		Expression pen; 
		PenClause(out pen);
		textStyle = new TextStyleLine(styleId, styleName, pen); 
	}

	/// <summary>
	/// After kind 60, both a pen clause and a brush clause are required, in that order.
	/// </summary>
	void StyleClauseRegion(out TextStyle textStyle, Expression styleId, Expression styleName) {
		textStyle = null; 
		Expect(60);
		Expression pen = null; 
		Expression brush = null; 
		PenClause(out pen);
		BrushClause(out brush);
		textStyle = new TextStyleRegion(styleId, styleName, pen, brush); 
	}

	/// <summary>
	/// No keyword is consumed here, because SymbolClause expects the same kind 56 token that
	/// StyleClause already checked.
	/// </summary>
	void StyleClauseSymbol(out TextStyle textStyle, Expression styleId, Expression styleName) {
		textStyle = null; 
		Expression symbol = null; 
		SymbolClause(out symbol);
		textStyle = new TextStyleSymbol(styleId, styleName, symbol); 
	}

	/// <summary>
	/// Reads zero or more line, region or symbol elements in any order after kind 61; an empty
	/// collection is allowed.
	/// </summary>
	void StyleClauseCollection(out TextStyle textStyle, Expression styleId, Expression styleName) {
		textStyle = null;
		TextStyle style = null;
		TextStyleCollectionElement collection = 
		    new TextStyleCollectionElement(styleId, styleName);
		
		Expect(61);
		// Each element is built with the collection's own id and name and marked InCollection. The
		// loop ends at the first token that is not kind 54, 56 or 60.
		while (lookahead.kind == 54 || lookahead.kind == 56 || lookahead.kind == 60) {
			if (lookahead.kind == 54) {
				StyleClauseLine(out style, styleId, styleName);
				style.InCollection = true; 
				collection.Add(style); 
			} else if (lookahead.kind == 60) {
				StyleClauseRegion(out style, styleId, styleName);
				style.InCollection = true; 
				collection.Add(style); 
			} else {
				StyleClauseSymbol(out style, styleId, styleName);
				style.InCollection = true; 
				collection.Add(style); 
			}
		}
		textStyle = collection; 
	}

	/// <summary>
	/// The font is optional and is read only when kind 57 follows the string; otherwise it is null.
	/// </summary>
	void StringWithFont(out StringWithFont swf) {
		Expression str; 
		Expression font = null; 
		StringExpression(out str);
		if (lookahead.kind == 57) {
			FontClause(out font);
		}
		swf = new StringWithFont(str, font); 
	}

	/// <summary>
	/// Sub-clauses may repeat in any order; a later launch expression or relative path replaces an
	/// earlier one.
	/// </summary>
	void ActivateClause(out ActivateClause clause) {
		Expect(62);
		Expression launchExpr = null; 
		OnOffClause relativePath = null; 
		clause = new ActivateClause(); 
		while (lookahead.kind == 63 || lookahead.kind == 64 || lookahead.kind == 67) {
			if (lookahead.kind == 63) {
				Get();
				Expression(out launchExpr);
				clause.LaunchExpression = launchExpr; 
			} else if (lookahead.kind == 64) {
				Get();
				// Kind 64 can be followed by any number of kind 65 or 66 tokens, and the flags
				// they set are never cleared here. A bare kind 64 is consumed without setting
				// either flag.
				while (lookahead.kind == 65 || lookahead.kind == 66) {
					if (lookahead.kind == 65) {
						Get();
						clause.OnLabels = true; 
					} else {
						Get();
						clause.OnObjects = true; 
					}
				}
			} else {
				// The on/off reader greedily takes every kind 64 and kind 74 token, so a kind 64
				// after the relative path is absorbed by it rather than starting another
				// sub-clause of this loop.
				Get();
				Expect(68);
				OnOffClause(out relativePath);
				clause.RelativePath = relativePath; 
			}
		}
	}

	/// <summary>
	/// Always returns a new clause object, even when no kind 64 or kind 74 token follows; in that
	/// case neither flag is touched here.
	/// </summary>
	void OnOffClause(out OnOffClause clause) {
		clause = new OnOffClause(); 
		// Each token sets one flag and clears the other, so the last token wins. For example, kind
		// 64 then kind 74 leaves OffSet true and OnSet false.
		while (lookahead.kind == 64 || lookahead.kind == 74) {
			if (lookahead.kind == 64) {
				Get();
				clause.OnSet = true; 
				clause.OffSet = false; 
			} else {
				Get();
				clause.OnSet = false; 
				clause.OffSet = true; 
			}
		}
	}

	/// <summary>
	/// The layout is fixed with no optional parts: a units string, then six numeric coefficients
	/// stored as A through F, each preceded by a kind 11 token.
	/// </summary>
	void AffineClause(out AffineClause clause) {
		Expect(69);
		Expression exp = null; 
		clause = new AffineClause(); 
		Expression coefficient = null; 
		Expect(70);
		StringExpression(out exp);
		clause.Unitname = exp; 
		Expect(11);
		NumericExpression(out coefficient);
		clause.A = coefficient; 
		Expect(11);
		NumericExpression(out coefficient);
		clause.B = coefficient; 
		Expect(11);
		NumericExpression(out coefficient);
		clause.C = coefficient; 
		Expect(11);
		NumericExpression(out coefficient);
		clause.D = coefficient; 
		Expect(11);
		NumericExpression(out coefficient);
		clause.E = coefficient; 
		Expect(11);
		NumericExpression(out coefficient);
		clause.F = coefficient; 
	}

	/// <summary>
	/// Reads two bracketed pairs, minimum X and Y first and then maximum X and Y. The values are
	/// stored as parsed, without comparing them.
	/// </summary>
	void BoundsClause(out BoundsClause clause) {
		Expect(71);
		clause = new BoundsClause(); 
		Expression value = null; 
		Expect(9);
		NumericExpression(out value);
		clause.MinX = value; 
		Expect(11);
		NumericExpression(out value);
		clause.MinY = value; 
		Expect(10);
		Expect(9);
		NumericExpression(out value);
		clause.MaxX = value; 
		Expect(11);
		NumericExpression(out value);
		clause.MaxY = value; 
		Expect(10);
	}

	/// <summary>
	/// Sub-clauses repeat in any order; on and off follow the same last-wins rule as OnOffClause.
	/// </summary>
	void ClippingClause(out ClippingClause clause) {
		Expect(72);
		Expression numExpr = null; 
		clause = new ClippingClause(); 
		while (StartOf(30)) {
			if (lookahead.kind == 73) {
				Get();
				Expression(out numExpr);
				clause.Clipper = numExpr; 
			} else if (lookahead.kind == 64) {
				Get();
				clause.OnSet = true; 
				clause.OffSet = false; 
			} else if (lookahead.kind == 74) {
				Get();
				clause.OnSet = false; 
				clause.OffSet = true; 
			} else {
				// All three flags are reset before one is set, so a repeated using part replaces
				// the earlier choice instead of adding to it.
				Get();
				clause.UsingDisplayPolyobj = false; 
				clause.UsingDisplayAll = false; 
				clause.UsingOverlay = false; 
				if (lookahead.kind == 75) {
					Get();
					if (lookahead.kind == 76) {
						Get();
						clause.UsingDisplayPolyobj = true; 
					} else if (lookahead.kind == 77) {
						Get();
						clause.UsingDisplayAll = true; 
					} else Error(633);
				} else if (lookahead.kind == 78) {
					Get();
					clause.UsingOverlay = true; 
				} else Error(634);
			}
		}
	}

	/// <summary>
	/// The token after kind 79 picks one of five forms, and each form records its ClauseType before
	/// reading its own fields.
	/// </summary>
	void CoordSysClause(out CoordSysClause clause) {
		Expect(79);
		AffineClause affineClause = null; 
		BoundsClause boundsClause = null; 
		Expression parameter = null; 
		Expression strExpr = null; 
		clause = new CoordSysClause(); 
		
		Expression strPaperUnitName = null; 
		Expression strTableName = null; 
		Expression strWindowID = null; 
		Expression projectionType = null; 
		Expression datum = null; 
		if (lookahead.kind == 80) {
			Get();
			clause.ClauseType = CoordSysClauseType.Earth; 
			// The projection part is optional; without kind 81, an earth clause gets no type,
			// datum, parameters, affine or bounds from this method.
			if (lookahead.kind == 81) {
				Get();
				clause.Projection = true; 
				IntegerExpression(out projectionType);
				clause.Type = projectionType;						
				Expect(11);
				IntegerExpression(out datum);
				clause.Datum = datum;
				
				// Any number of extra projection parameters may follow the datum, each preceded by
				// kind 11, and they are added in source order.
				while (lookahead.kind == 11) {
					Get();
					ArithmeticExpression(out parameter);
					clause.AddParameter(parameter); 
				}
				// When both appear, the affine part must come before the bounds part, because each
				// is checked only once, in this order.
				if (lookahead.kind == 69) {
					AffineClause(out affineClause);
					clause.Affine = affineClause; 
				}
				if (lookahead.kind == 71) {
					BoundsClause(out boundsClause);
					clause.Bounds = boundsClause; 
				}
			}
		} else if (lookahead.kind == 82) {
			Get();
			clause.ClauseType = CoordSysClauseType.Nonearth; 
			Expect(70);
			StringExpression(out strExpr);
			clause.Unitname = strExpr; 
			if (lookahead.kind == 69) {
				AffineClause(out affineClause);
				clause.Affine = affineClause; 
			}
			if (lookahead.kind == 71) {
				BoundsClause(out boundsClause);
				clause.Bounds = boundsClause; 
			}
		} else if (lookahead.kind == 83) {
			Get();
			clause.ClauseType = CoordSysClauseType.Layout; 
			Expect(70);
			StringExpression(out strPaperUnitName);
			clause.PaperUnitName = strPaperUnitName; 
		} else if (lookahead.kind == 84) {
			// The table form accepts a general expression rather than only an identifier.
			Get();
			clause.ClauseType = CoordSysClauseType.Table; 
			Expression(out strTableName);
			clause.TableName = strTableName; 
		} else if (lookahead.kind == 85) {
			Get();
			clause.ClauseType = CoordSysClauseType.DisplayWindow; 
			IntegerExpression(out strWindowID);
			clause.WindowID = strWindowID; 
		} else Error(635);
	}

	/// <summary>
	/// The clause is wrapped in kind 86 tokens at both ends, with its sub-clauses between them in
	/// any order; a repeated sub-clause overwrites its earlier value.
	/// </summary>
	void HiddenShadeClause(out HiddenShadeClause clause) {
		Expect(86);
		Expression value = null; 
		clause = new HiddenShadeClause(); 
		while (StartOf(31)) {
			switch (lookahead.kind) {
			case 87: {
				Get();
				Expression(out value);
				clause.Use = value; 
				// The quantile is optional and is read only right after the use expression.
				if (lookahead.kind == 88) {
					Get();
					Expression(out value);
					clause.Quantile = value; 
				}
				break;
			}
			case 89: {
				Get();
				Expression(out value);
				clause.Round = value; 
				break;
			}
			// This part reads an on/off clause, then any mix of pen, line, brush, symbol and font
			// clauses, then an optional at expression; styles that are not given become null.
			case 90: {
				Get();
				OnOffClause inflect; 
				OnOffClause(out inflect);
				clause.Inflect = inflect; 
				Expression pen; 
				Expression line; 
				Expression brush; 
				Expression symbol; 
				Expression font; 
				PenLineBrushSymbolFontClause( out pen, 
				    out line, out brush, out symbol, out font);
				clause.Pen = pen; 
				clause.Line = line; 
				clause.Brush = brush; 
				clause.Symbol = symbol; 
				clause.Font = font; 
				if (lookahead.kind == 91) {
					Get();
					Expression(out value);
					clause.At = value; 
				}
				break;
			}
			case 92: {
				Get();
				Expression(out value);
				clause.By = value; 
				break;
			}
			case 93: {
				Get();
				Expression(out value);
				clause.Color = value; 
				break;
			}
			case 94: {
				Get();
				Expression(out value);
				clause.Max = value; 
				break;
			}
			}
		}
		// The closing kind 86 is required, so a missing end token is reported here.
		Expect(86);
	}

	/// <summary>
	/// The count must be a literal token of kind 2, not an expression, because it fixes how many
	/// pairs are read later.
	/// </summary>
	void InflectClause(out InflectClause clause) {
		Expect(90);
		clause = new InflectClause(); 
		Expression countConst = null; 
		Expression color; 
		Expression inflectionValue; 
		Expression round; 
		Expression command; 
		Expect(2);
		// int.Parse throws an OverflowException if the token text exceeds the int range, instead
		// of reporting a parse error.
		int count = int.Parse(token.val); 
		countConst = new IntegerConst( count ); 
		clause.Count = countConst; 
		if (lookahead.kind == 92) {
			Get();
			Expect(95);
			clause.ByPercent = true; 
		}
		Expect(91);
		// Exactly count colon pairs are read, with no separator between them. For example, a count
		// of 3 reads three color and value pairs, and a count of 0 reads none.
		for( int i = 0; i < count; i++ ) {
		ColonPair(out color, out inflectionValue);
		clause.AddInflection( color, inflectionValue); 
		}
		if (lookahead.kind == 89) {
			Get();
			NumericExpression(out round);
			clause.Round = round; 
		}
		if (lookahead.kind == 86) {
			Get();
			Expect(87);
			Expression(out command);
			clause.Command = command; 
			// The second kind 86 is optional, and CommandEndSeen records whether it was present.
			if (lookahead.kind == 86) {
				Get();
				clause.CommandEndSeen = true; 
			}
		}
	}

	/// <summary>
	/// Sub-clauses repeat in any order until StartOf(32) fails, and each one overwrites its
	/// property.
	/// </summary>
	void LabelClause(out LabelClause clause) {
		Expect(96);
		Expression labelExpr = null; 
		OnOffClause onOffClause = null; 
		Expression numLabels = null; 
		Expression minZoom = null; 
		Expression maxZoom = null; 
		Expression zoomUnits = null; 
		RelativePositionClause position = null; 
		Expression pen = null; 
		Expression font = null; 
		Expression offset = null; 
		clause = new LabelClause(); 
		while (StartOf(32)) {
			switch (lookahead.kind) {
			case 97: {
				Get();
				Expression(out labelExpr);
				clause.LabelExpression = labelExpr; 
				break;
			}
			case 98: {
				Get();
				OnOffClause(out onOffClause);
				clause.Auto = onOffClause; 
				break;
			}
			case 99: {
				Get();
				OnOffClause(out onOffClause);
				clause.Overlap = onOffClause; 
				break;
			}
			case 100: {
				Get();
				OnOffClause(out onOffClause);
				clause.Duplicates = onOffClause; 
				break;
			}
			case 101: {
				Get();
				OnOffClause(out onOffClause);
				clause.PartialSegments = onOffClause; 
				break;
			}
			// MaxSeen records the keyword itself, because the label count after it is optional and
			// MaxNumberOflabels stays unset without it.
			case 94: {
				Get();
				clause.MaxSeen = true; 
				if (StartOf(14)) {
					IntegerExpression(out numLabels);
					clause.MaxNumberOflabels = numLabels; 
				}
				break;
			}
			case 102: {
				Get();
				OnOffClause(out onOffClause);
				clause.Visibility = onOffClause; 
				if (lookahead.kind == 103) {
					Get();
					Expect(9);
					NumericExpression(out minZoom);
					clause.MinZoom = minZoom; 
					Expect(11);
					NumericExpression(out maxZoom);
					clause.MaxZoom = maxZoom; 
					Expect(10);
					if (lookahead.kind == 70) {
						Get();
						StringExpression(out zoomUnits);
						clause.ZoomUnits = zoomUnits; 
					}
				}
				break;
			}
			case 104: {
				Get();
				OnOffClause(out onOffClause);
				clause.Parallel = onOffClause; 
				break;
			}
			// The line type is reset to None first, then each kind 105, 106 or 107 token replaces
			// it, so the last one wins.
			case 54: {
				Get();
				clause.LineTypeSet = true; 
				clause.LineType = LabelLineType.None;		
				while (lookahead.kind == 105 || lookahead.kind == 106 || 
				    lookahead.kind == 107) {
					if (lookahead.kind == 105) {
						Get();
						clause.LineType = LabelLineType.Arrow; 
					} else if (lookahead.kind == 106) {
						Get();
						clause.LineType = LabelLineType.Simple; 
					} else {
						Get();
						clause.LineType = LabelLineType.Zigzag; 
					}
				}
				break;
			}
			// The position, font and pen branches do not call Get, because the delegated methods
			// consume their own leading keyword.
			case 130: {
				RelativePositionClause(out position);
				clause.Position = position; 
				break;
			}
			case 57: {
				FontClause(out font);
				clause.Font = font; 
				break;
			}
			case 53: {
				PenClause(out pen);
				clause.Pen = pen; 
				break;
			}
			case 108: {
				Get();
				NumericExpression(out offset);
				clause.Offset = offset; 
				break;
			}
			case 109: {
				Get();
				clause.Default = true; 
				break;
			}
			}
		}
	}

	/// <summary>
	/// Any number of position tokens may follow kind 130, and each one is passed to AddPosition in
	/// source order.
	/// </summary>
	void RelativePositionClause(out RelativePositionClause relativePositionClause) {
		Expect(130);
		relativePositionClause = new RelativePositionClause(); 
		while (StartOf(33)) {
			if (lookahead.kind == 138) {
				Get();
				relativePositionClause.AddPosition( RelativePosition.TopLeft );                   
			} else if (lookahead.kind == 139) {
				Get();
				relativePositionClause.AddPosition( RelativePosition.TopRight );                   
			} else if (lookahead.kind == 140) {
				Get();
				relativePositionClause.AddPosition( RelativePosition.BottomLeft );   
			} else if (lookahead.kind == 141) {
				Get();
				relativePositionClause.AddPosition( RelativePosition.BottomRight );  
			} else {
				Get();
				relativePositionClause.AddPosition( RelativePosition.Center );                   
			}
		}
	}
}
}
