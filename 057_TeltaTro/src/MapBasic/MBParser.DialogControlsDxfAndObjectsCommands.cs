/*
 * Parses dialog control clauses, DXF import and export options, select clauses, layout clauses,
 * and metadata and object-editing commands into Program tree nodes, one lookahead token at a time.
 * Each method tests lookahead.kind and consumes tokens with Get or Expect. It hands nested parts
 * to sibling methods such as Expression, VariableName or CoordinateClause, then stores each result
 * on the node it builds. ControlClause chooses the control parser, and every control parser hands
 * the shared position, size, id and visibility options to ControlProperty. Most option loops run
 * while StartOf reports the lookahead is in a set, so options may come in any order, and a
 * repeated scalar option replaces the earlier value.
 */
using System;
namespace TeltaTro.MapBasic {


public partial class MBParser: IParser {
	/// <summary>
	/// Reads exactly one shared option and writes it onto the control passed in. Every caller
	/// reaches this only when StartOf(61) holds and calls it inside a loop, so the same option can
	/// appear twice and the later value wins.
	/// </summary>
	void ControlProperty(Program.Control control) {
		Program.Expression c;
		switch (lookahead.kind) {
		case 58: {
			Get();
			IntegerExpression(out c);
			control.Id = c; 
			break;
		}
		// The position option reads two arithmetic expressions split by the kind-11 separator, the
		// first stored as X and the second as Y; leaving out the separator makes Expect report an
		// error between them.
		case 130: {
			Get();
			ArithmeticExpression(out c);
			control.X = c; 
			Expect(11);
			ArithmeticExpression(out c);
			control.Y = c; 
			break;
		}
		case 143: {
			Get();
			ArithmeticExpression(out c);
			control.Width = c; 
			break;
		}
		case 144: {
			Get();
			ArithmeticExpression(out c);
			control.Height = c; 
			break;
		}
		// The disable and hide options take no argument and only set a flag, so repeating them
		// changes nothing.
		case 216: {
			Get();
			control.Disable = true; 
			break;
		}
		case 236: {
			Get();
			control.Hide = true; 
			break;
		}
		default: Error(690); break;
		}
	}

	/// <summary>
	/// The leading kind picks one of three button node types before any option is read, because
	/// ControlProperty and the handler and title branches write onto that node.
	/// </summary>
	void Button(out Program.Control control) {
		control=null; 
		if (lookahead.kind == 214) {
			Get();
			control = new Program.Button(); 
		} else if (lookahead.kind == 324) {
			Get();
			control = new Program.OkButton(); 
		} else if (lookahead.kind == 325) {
			Get();
			control = new Program.CancelButton(); 
		} else Error(691);
		// Inside StartOf(60), anything that is neither a shared property nor the handler kind is
		// treated as the title option: the keyword is dropped with Get and the expression after it
		// becomes Title.
		while (StartOf(60)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				// The handler is kept as the expression ProcedureName yields, not as a variable
				// reference, and a later handler option overwrites it.
				ProcedureName(out c);
				control.Handler = c; 
			} else {
				Program.Expression c; 
				Get();
				Expression(out c);
				control.Title = c; 
			}
		}
	}

	/// <summary>
	/// Check boxes add a title, an initial value and a target variable to the shared options, each
	/// option being introduced by its own keyword.
	/// </summary>
	void CheckBox(out Program.Control control) {
		Expect(326);
		control = new Program.CheckBox(); 
		while (StartOf(62)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				ProcedureName(out c);
				control.Handler = c; 
			} else if (lookahead.kind == 153) {
				Get();
				Program.Expression c; 
				Expression(out c);
				control.Title = c; 
			} else if (lookahead.kind == 117) {
				Get();
				Program.Expression c; 
				ArithmeticExpression(out c);
				control.Value = c; 
			} else {
				Get();
				Program.VariableRef c; 
				VariableName(out c);
				control.Into = c; 
			}
		}
	}

	/// <summary>
	/// Document windows accept only the shared properties, so a handler, title or value option ends
	/// the loop and is left to the caller.
	/// </summary>
	void DocumentWindow(out Program.Control control) {
		Expect(327);
		control = new Program.DocumentWindow(); 
		while (StartOf(61)) {
			ControlProperty(control);
		}
	}

	void EditText(out Program.Control control) {
		Expect(328);
		control = new Program.EditText(); 
		while (StartOf(63)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				ProcedureName(out c);
				control.Handler = c; 
			} else if (lookahead.kind == 117) {
				Get();
				Program.Expression c; 
				ArithmeticExpression(out c);
				control.Value = c; 
			} else if (lookahead.kind == 188) {
				Get();
				Program.VariableRef c; 
				VariableName(out c);
				control.Into = c; 
			} else {
				Get();
				control.Password = true; 
			}
		}
	}

	/// <summary>
	/// Group boxes and static text share one shape: the shared properties plus a title expression
	/// introduced by any other member of StartOf(64).
	/// </summary>
	void GroupBox(out Program.Control control) {
		Expect(329);
		control = new Program.GroupBox(); 
		while (StartOf(64)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else {
				Program.Expression c; 
				Get();
				Expression(out c);
				control.Title = c; 
			}
		}
	}

	/// <summary>
	/// The leading kind chooses a single-select or multi-select list box, and both then take the
	/// same option set.
	/// </summary>
	void ListBox(out Program.Control control) {
		control=null; 
		if (lookahead.kind == 330) {
			Get();
			control = new Program.ListBox(); 
		} else if (lookahead.kind == 331) {
			Get();
			control = new Program.MultiListBox(); 
		} else Error(692);
		while (StartOf(62)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				ProcedureName(out c);
				control.Handler = c; 
			} else if (lookahead.kind == 153) {
				Get();
				if (StartOf(7)) {
					Program.Expression c; 
					Expression(out c);
					control.Title = c; 
				} else if (lookahead.kind == 196) {
					Get();
					Expect(189);
					Program.VariableRef c; 
					VariableName(out c);
					control.From = c; 
				} else Error(693);
			} else if (lookahead.kind == 117) {
				Get();
				Program.Expression c; 
				ArithmeticExpression(out c);
				control.Value = c; 
			} else {
				Get();
				Program.VariableRef c; 
				VariableName(out c);
				control.Into = c; 
			}
		}
	}

	/// <summary>
	/// Four leading kinds map to four picker node types, which share handler, value and Into
	/// options but have no title.
	/// </summary>
	void Picker(out Program.Control control) {
		control=null; 
		if (lookahead.kind == 332) {
			Get();
			control = new Program.PenPicker(); 
		} else if (lookahead.kind == 333) {
			Get();
			control = new Program.BrushPicker(); 
		} else if (lookahead.kind == 334) {
			Get();
			control = new Program.SymbolPicker(); 
		} else if (lookahead.kind == 335) {
			Get();
			control = new Program.FontPicker(); 
		} else Error(694);
		while (StartOf(65)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				ProcedureName(out c);
				control.Handler = c; 
			} else if (lookahead.kind == 117) {
				Get();
				Program.Expression c; 
				ArithmeticExpression(out c);
				control.Value = c; 
			} else {
				Get();
				Program.VariableRef c; 
				VariableName(out c);
				control.Into = c; 
			}
		}
	}

	/// <summary>
	/// Popup menus take the same options as list boxes, including the choice between a title
	/// expression and a From variable, but report a different error number.
	/// </summary>
	void PopupMenu(out Program.Control control) {
		Expect(336);
		control = new Program.PopupMenu(); 
		while (StartOf(62)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				ProcedureName(out c);
				control.Handler = c; 
			} else if (lookahead.kind == 153) {
				Get();
				if (StartOf(7)) {
					Program.Expression c; 
					Expression(out c);
					control.Title = c; 
				} else if (lookahead.kind == 196) {
					Get();
					Expect(189);
					Program.VariableRef c; 
					VariableName(out c);
					control.From = c; 
				} else Error(695);
			} else if (lookahead.kind == 117) {
				Get();
				Program.Expression c; 
				ArithmeticExpression(out c);
				control.Value = c; 
			} else {
				Get();
				Program.VariableRef c; 
				VariableName(out c);
				control.Into = c; 
			}
		}
	}

	void RadioGroup(out Program.Control control) {
		Expect(337);
		control = new Program.RadioGroup(); 
		while (StartOf(66)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else if (lookahead.kind == 153 || lookahead.kind == 196) {
				// As for list boxes, the title is an expression or From Variable names an array.
				if (lookahead.kind == 153) {
					Get();
				}
				// Because the title keyword is optional, a bare kind-196 token reaches this point
				// directly and takes the From branch.
				if (StartOf(7)) {
					Program.Expression c; 
					Expression(out c);
					control.Title = c; 
				} else if (lookahead.kind == 196) {
					Get();
					Expect(189);
					Program.VariableRef c; 
					VariableName(out c);
					control.From = c; 
				} else Error(696);
			} else if (lookahead.kind == 223) {
				Get();
				Program.Expression c; 
				ProcedureName(out c);
				control.Handler = c; 
			} else if (lookahead.kind == 117) {
				Get();
				Program.Expression c; 
				ArithmeticExpression(out c);
				control.Value = c; 
			} else {
				Get();
				Program.VariableRef c; 
				VariableName(out c);
				control.Into = c; 
			}
		}
	}

	void StaticText(out Program.Control control) {
		Expect(338);
		control = new Program.StaticText(); 
		while (StartOf(64)) {
			if (StartOf(61)) {
				ControlProperty(control);
			} else {
				Program.Expression c; 
				Get();
				Expression(out c);
				control.Title = c; 
			}
		}
	}

	/// <summary>
	/// Chooses the control parser from the first token, and several kinds map to the same parser,
	/// which then looks at the token again to decide the node type.
	/// </summary>
	void ControlClause(out Program.Control control) {
		control=null; 
		switch (lookahead.kind) {
		case 214: case 324: case 325: {
			Button(out control);
			break;
		}
		case 326: {
			CheckBox(out control);
			break;
		}
		case 327: {
			DocumentWindow(out control);
			break;
		}
		case 328: {
			EditText(out control);
			break;
		}
		case 329: {
			GroupBox(out control);
			break;
		}
		case 330: case 331: {
			ListBox(out control);
			break;
		}
		case 332: case 333: case 334: case 335: {
			Picker(out control);
			break;
		}
		case 336: {
			PopupMenu(out control);
			break;
		}
		case 337: {
			RadioGroup(out control);
			break;
		}
		case 338: {
			StaticText(out control);
			break;
		}
		default: Error(697); break;
		}
	}

	/// <summary>
	/// Consumes a single keyword and builds a statement node with no arguments; the remove command
	/// below follows the same shape.
	/// </summary>
	void DialogPreserveCommand(out Program.Statement statement) {
		Expect(340);
		statement = new Program.DialogPreserveCommand(); 
	}

	void DialogRemoveCommand(out Program.Statement statement) {
		Expect(233);
		statement = new Program.DialogRemoveCommand(); 
	}

	/// <summary>
	/// Appends statements to the caller's block in source order until the lookahead leaves
	/// StartOf(67); an empty block is allowed because the loop may run zero times.
	/// </summary>
	void Block(Program.Block block) {
		while (StartOf(67)) {
			Program.Statement c; 
			Statement(out c);
			block.Add(c); 
		}
	}

	/// <summary>
	/// Options may come in any order and any number of times; format, version and transform
	/// overwrite earlier values, while preserve items accumulate through AddPreserve.
	/// </summary>
	void ExportDXFClause(out Program.ExportDXFClause s) {
		s = new Program.ExportDXFClause(); 
		Program.DXFTransformClause             transform=null; 
		Program.Expression                     expression=null; 
		Program.ExportDXFPreserveClause        preserve=null; 
		// optionalPreserves lives outside the loop. Once a second preserve keyword sets it true,
		// every later preserve item in this clause is built with PreserveSeen true.
		bool                                   optionalPreserves=false; 
		
		while (StartOf(68)) {
			if (lookahead.kind == 340) {
				Get();
				// One preserve keyword allows at most two items. For 'preserve A preserve B', A
				// gets false and B gets true. For 'preserve A B', both get false, since only a
				// repeated keyword sets the flag.
				ExportDXFPreserveClause(out preserve, optionalPreserves); s.AddPreserve(preserve);
				if (lookahead.kind == 340 || lookahead.kind == 369 || lookahead.kind == 370) {
					if (lookahead.kind == 340) {
						Get();
						optionalPreserves = true; 
					}
					ExportDXFPreserveClause(out preserve, optionalPreserves); s.AddPreserve(preserve);
				}
			} else if (lookahead.kind == 366 || lookahead.kind == 367) {
				if (lookahead.kind == 366) {
					Get();
					s.Format = Program.DXFExportFormat.DXFBinary; 
				} else if (lookahead.kind == 367) {
					Get();
					s.Format = Program.DXFExportFormat.DXFText; 
					// Decimal places are only read after the text format, so the binary format
					// never sets DecimalPlaces.
					if (lookahead.kind == 368) {
						Get();
						NumericExpression(out expression);
						s.DecimalPlaces = expression; 
					}
				} else Error(698);
			} else if (lookahead.kind == 191) {
				Get();
				IntegerExpression(out expression);
				s.Version = expression; 
			} else {
				// The rest of StartOf(68) is treated as the transform, and DXFTransformClause
				// itself expects kind 396 first.
				DXFTransformClause(out transform);
				s.Transform = transform; 
			}
		}
	}

	/// <summary>
	/// Reads one export preserve item. Kind 369 sets Attributes; kind 370 sets Polygons and, when
	/// kind 7 and kind 371 follow, Blocks too. Any other kind reports an error and returns an item
	/// with no flags set.
	/// </summary>
	void ExportDXFPreserveClause(out Program.ExportDXFPreserveClause preserve, bool optionalPreserve ) {
		preserve = new Program.ExportDXFPreserveClause(); 
		preserve.PreserveSeen = optionalPreserve; 
		
		if (lookahead.kind == 369) {
			Get();
			preserve.Attributes = true; 
		} else if (lookahead.kind == 370) {
			Get();
			preserve.Polygons = true; 
			if (lookahead.kind == 7) {
				Get();
				Expect(371);
				preserve.Blocks = true; 
			}
		} else Error(699);
	}

	/// <summary>
	/// Reads four coordinate clauses in a fixed order and passes them to the constructor in that
	/// order: the first two as the mi bounds, the last two as the dxf bounds. Reordering the calls
	/// would swap the bounds without any error.
	/// </summary>
	void DXFTransformClause(out Program.DXFTransformClause s) {
		s = null; 
		Program.CoordinateClause miBound1= null; Program.CoordinateClause miBound2 = null; 
		Program.CoordinateClause dxfBound1= null; Program.CoordinateClause dxfBound2 = null; 
		
		Expect(396);
		CoordinateClause(out miBound1);
		CoordinateClause(out miBound2);
		CoordinateClause(out dxfBound1);
		CoordinateClause(out dxfBound2);
		s = new Program.DXFTransformClause(miBound1, miBound2, dxfBound1, dxfBound2); 
	}

	/// <summary>
	/// Import options may come in any order. Warnings, CoordSys, Transform and the read flags
	/// overwrite earlier values, while preserve items and layer clauses accumulate.
	/// </summary>
	void ImportDXFClause(out Program.ImportDXFClause s) {
		s = new Program.ImportDXFClause(); 
		Program.ImportDXFLayerClause        importDXFLayerClause=null; 
		Program.CoordSysClause              coordSys = null; 
		Program.DXFTransformClause          transform=null; 
		Program.DXFPreserveClause           preserve=null;
		Program.OnOffClause                 onOff=null; 
		bool                                optionalPreserves=false; 
		
		while (StartOf(69)) {
			switch (lookahead.kind) {
			case 390: {
				Get();
				OnOffClause(out onOff);
				s.Warnings = onOff; 
				break;
			}
			case 340: {
				Get();
				DXFPreserveClause(out preserve, optionalPreserves); s.AddPreserve(preserve);
				// Unlike export, a second import preserve item may start with kind 371, which
				// matches what DXFPreserveClause accepts.
				if (lookahead.kind == 340 || lookahead.kind == 369 || lookahead.kind == 371) {
					if (lookahead.kind == 340) {
						Get();
						optionalPreserves = true; 
					}
					DXFPreserveClause(out preserve, optionalPreserves); s.AddPreserve(preserve);
				}
				break;
			}
			case 79: {
				CoordSysClause(out coordSys);
				s.CoordSys = coordSys; 
				break;
			}
			case 391: {
				Get();
				s.Autoflip = true; 
				break;
			}
			case 396: {
				DXFTransformClause(out transform);
				s.Transform = transform; 
				break;
			}
			case 392: {
				Get();
				// After kind 392, kind 200 sets ReadIntegerAsDecimal, and kind 201 sets
				// ReadFloatAsDecimal with ReadWithFloat true. The standalone kind-201 case below
				// sets ReadFloatAsDecimal but clears ReadWithFloat.
				if (lookahead.kind == 200) {
					Get();
					Expect(7);
					Expect(205);
					s.ReadIntegerAsDecimal = true; 
				} else if (lookahead.kind == 201) {
					Get();
					Expect(7);
					Expect(205);
					s.ReadFloatAsDecimal = true; s.ReadWithFloat = true; 
				} else Error(700);
				break;
			}
			case 201: {
				Get();
				Expect(7);
				Expect(205);
				s.ReadFloatAsDecimal = true; s.ReadWithFloat = false; 
				break;
			}
			case 393: {
				Get();
				// Any number of the three store flags may follow in any order, and each only sets
				// its own flag.
				while (lookahead.kind == 135 || 
				       lookahead.kind == 394 || lookahead.kind == 395) {
					if (lookahead.kind == 394) {
						Get();
						s.StoreHandles = true; 
					} else if (lookahead.kind == 135) {
						Get();
						s.StoreElevation = true; 
					} else {
						Get();
						s.StoreVisibleOnly = true; 
					}
				}
				break;
			}
			case 113: {
				// Consecutive layer clauses are collected by the inner loop in source order, and
				// the outer loop can add more layers after other options.
				ImportDXFLayerClause(out importDXFLayerClause);
				s.AddDXFLayer(importDXFLayerClause); 
				while (lookahead.kind == 113) {
					ImportDXFLayerClause(out importDXFLayerClause);
					s.AddDXFLayer(importDXFLayerClause); 
				}
				break;
			}
			}
		}
	}

	/// <summary>
	/// The import preserve item differs from the export one: Blocks needs kind 371, then 7, then
	/// 370, and there is no Polygons flag.
	/// </summary>
	void DXFPreserveClause(out Program.DXFPreserveClause s, bool optionalPreserve ) {
		s = new Program.DXFPreserveClause(); 
		
		s.PreserveSeen = optionalPreserve; 
		if (lookahead.kind == 369) {
			Get();
			s.Attributes = true; 
		} else if (lookahead.kind == 371) {
			Get();
			Expect(7);
			Expect(370);
			s.Blocks = true; 
		} else Error(701);
	}

	void ImportDXFLayerClause(out Program.ImportDXFLayerClause s) {
		s = null; 
		Program.Expression layer=null;
		Program.Expression table=null;
		// This flag is local, so it starts false for each layer and is separate from the flag of
		// the enclosing import clause.
		bool optionalPreserves = false;
		
		Expect(113);
		IdentifierExpression(out layer);
		// The node is created as soon as the layer name is read, and the optional Table and
		// preserve items are then attached to it.
		s = new Program.ImportDXFLayerClause(layer); 
		
		if (lookahead.kind == 188) {
			Get();
			IdentifierExpression(out table);
			s.Table = table; 
		}
		if (lookahead.kind == 340) {
			Get();
			Program.DXFPreserveClause preserve; 
			DXFPreserveClause(out preserve, optionalPreserves); s.AddPreserve(preserve);
			if (lookahead.kind == 340 || lookahead.kind == 369 || lookahead.kind == 371) {
				if (lookahead.kind == 340) {
					Get();
					optionalPreserves = true; 
				}
				DXFPreserveClause(out preserve, optionalPreserves); s.AddPreserve(preserve);
			}
		}
	}

	void SelectClause(out Program.SelectClause select) {
		select = new Program.SelectClause(); 
		Program.Expression item; Program.Expression alias=null; 
		Program.Expression from; Program.Expression where; 
		Program.Expression into;
		// Applied to the first token before the star and column tests, so those tests see the
		// token as this call leaves it.
		ChangeKeywordToIdentifier(lookahead);
		
		// A star and an explicit column list exclude each other; with neither present an error is
		// reported and parsing goes on to the from list.
		if (lookahead.kind == 8) {
			Get();
			select.Star = true; 
		} else if (StartOf(7)) {
			Expression(out item);
			// alias is reset for each column, so a column without one records null instead of the
			// previous column's alias. An alias is any expression that follows the column
			// directly.
			alias = null; 
			if (StartOf(7)) {
				Expression(out alias);
			}
			select.AddColumnExpression(item, alias); 
			while (lookahead.kind == 11) {
				Get();
				Expression(out item);
				alias = null; 
				if (StartOf(7)) {
					Expression(out alias);
				}
				select.AddColumnExpression(item, alias); 
			}
		} else Error(702);
		// At least one from table is required, and more follow after kind-11 separators.
		Expect(196);
		Expression(out from);
		select.AddFromTable(from); 
		while (lookahead.kind == 11) {
			Get();
			Expression(out from);
			select.AddFromTable(from); 
		}
		// Where and Into overwrite earlier values if they are repeated, while group-by and
		// order-by items keep accumulating across repeats.
		while (StartOf(70)) {
			if (lookahead.kind == 210) {
				Get();
				Expression(out where);
				select.Where = where; 
			} else if (lookahead.kind == 188) {
				Get();
				Expression(out into);
				select.Into = into; 
			} else if (lookahead.kind == 464) {
				Get();
				select.NoSelect = true; 
			} else if (lookahead.kind == 307) {
				Get();
				Expect(92);
				Expression(out item);
				select.AddGroupByExpression(item); 
				while (lookahead.kind == 11) {
					Get();
					Expression(out item);
					select.AddGroupByExpression(item); 
				}
			} else {
				// The flag is reset for each order item, so kind 465 affects only the item it
				// follows: for 'a, b 465' item a is added with false and b with true.
				bool BooleanExpression=false; 
				
				Get();
				Expect(92);
				Expression(out item);
				BooleanExpression=false; 
				if (lookahead.kind == 465) {
					Get();
					BooleanExpression = true; 
				}
				select.AddOrderByExpression(item, BooleanExpression); 
				while (lookahead.kind == 11) {
					Get();
					Expression(out item);
					BooleanExpression=false; 
					if (lookahead.kind == 465) {
						Get();
						BooleanExpression = true; 
					}
					select.AddOrderByExpression(item, BooleanExpression); 
				}
			}
		}
	}

	void LayoutClause(out Program.LayoutClause clause) {
		clause = new Program.LayoutClause(); 
		Program.PositionClause      positionClause =null;
		Program.WidthClause         widthClause=null; 
		Program.HeightClause        heightClause=null;
		Program.Expression          units = null;
		
		while (StartOf(71)) {
			if (lookahead.kind == 130) {
				PositionClause(out positionClause);
				clause.PositionClause = positionClause; 
				// Units can only follow a position clause and are stored on that PositionClause,
				// so a later position clause without units drops the earlier ones.
				if (lookahead.kind == 70) {
					Get();
					StringExpression(out units);
					clause.PositionClause.Units = units; 
				}
			} else if (lookahead.kind == 143) {
				WidthClause(out widthClause);
				clause.WidthClause = widthClause; 
			} else if (lookahead.kind == 144) {
				HeightClause(out heightClause);
				clause.HeightClause = heightClause; 
			} else if (lookahead.kind == 256) {
				Get();
				clause.Min = true; 
			} else if (lookahead.kind == 94) {
				Get();
				clause.Max = true; 
			} else Error(703);
		}
	}

	/// <summary>
	/// statement stays null if none of the three form keywords follows the table name.
	/// </summary>
	void MetadataTableCommand(out Program.Statement statement ) {
		statement = null; 
		Program.VariableRef TableVariable;
		Program.Expression DefinitionString, SQLClause;
		Program.Expression TableName;
		
		Expect(84);
		IdentifierExpression(out TableName);
		// The kind after the table name picks the overload. One form takes a definition string
		// and, after kind 208, an SQL string. Another takes a definition with an optional kind-404
		// read-only flag. The third adds a variable read after kinds 188 and 58.
		if (lookahead.kind == 402) {
			Get();
			StringExpression(out DefinitionString);
			Expect(208);
			StringExpression(out SQLClause);
			statement = new Program.MetadataTableCommand(TableName, DefinitionString, SQLClause); 
		} else if (lookahead.kind == 403) {
			Get();
			bool ReadOnly1=false; 
			StringExpression(out DefinitionString);
			if (lookahead.kind == 404) {
				Get();
				ReadOnly1 = true; 
			}
			statement = new Program.MetadataTableCommand(TableName, DefinitionString, ReadOnly1); 
		} else if (lookahead.kind == 405) {
			Get();
			bool ReadOnly2=false; 
			StringExpression(out DefinitionString);
			if (lookahead.kind == 404) {
				Get();
				ReadOnly2 = true; 
			}
			Expect(188);
			Expect(58);
			VariableName(out TableVariable);
			statement = new Program.MetadataTableCommand(TableName, DefinitionString,ReadOnly2, TableVariable); 
		} else Error(704);
	}

	/// <summary>
	/// Reads a depth. Then either two variables follow, each introduced by kind 188 and a marker,
	/// or kind 238 selects the overload that takes true.
	/// </summary>
	void MetadataTraverseCommand(out Program.Statement statement ) {
		statement = null; 
		Program.Expression TraverseDepth;
		Program.VariableRef TableNameVar;
		Program.VariableRef IDVar;
		
		Expect(406);
		IntegerExpression(out TraverseDepth);
		if (lookahead.kind == 354) {
			Get();
			Expect(188);
			Expect(407);
			VariableName(out TableNameVar);
			Expect(188);
			Expect(117);
			VariableName(out IDVar);
			statement = new Program.MetadataTraverseCommand(TraverseDepth, TableNameVar, IDVar); 
		} else if (lookahead.kind == 238) {
			Get();
			statement = new Program.MetadataTraverseCommand(TraverseDepth, true); 
		} else Error(705);
	}

	void ObjectsCheckCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsCheckCommand obj = null; 
		Program.Expression expr;
		
		Expect(217);
		Expect(196);
		IdentifierExpression(out expr);
		obj = new Program.ObjectsCheckCommand(expr); 
		// Options loop while StartOf(72) holds; the flags stay true once set, and each expression
		// option overwrites its earlier value.
		while (StartOf(72)) {
			if (lookahead.kind == 188) {
				Get();
				Expect(84);
				IdentifierExpression(out expr);
				obj.IntoTable = expr; 
			} else if (lookahead.kind == 408) {
				Get();
				obj.SelfIntersection = true; 
				// A symbol clause is read only when kind 56 follows at once; otherwise
				// SelfIntersectionSym keeps its earlier value.
				if (lookahead.kind == 56) {
					Program.Expression symbolClause = null; 
					SymbolClause(out symbolClause);
					obj.SelfIntersectionSym = symbolClause;
				}
			} else if (lookahead.kind == 99) {
				Get();
				obj.Overlap = true; 
				Program.Expression penClause = null; Program.Expression brushClause = null; 
				if (lookahead.kind == 53) {
					PenClause(out penClause);
					obj.OverlapPen = penClause; 
				}
				if (lookahead.kind == 55) {
					BrushClause(out brushClause);
					obj.OverlapBrush = brushClause; 
				}
			} else {
				// The rest of StartOf(72) is the gap option: a numeric area, then an optional
				// units string after kind 70, an optional pen and an optional brush, accepted only
				// in that order.
				Program.Expression gapArea = null; Program.Expression penClause = null; 
				Program.Expression brushClause = null; Program.Expression units = null; 
				
				Get();
				NumericExpression(out gapArea);
				obj.GapArea = gapArea; 
				if (lookahead.kind == 70) {
					Get();
					StringExpression(out units);
					obj.GapUnits = units; 
				}
				if (lookahead.kind == 53) {
					PenClause(out penClause);
					obj.GapPen = penClause; 
				}
				if (lookahead.kind == 55) {
					BrushClause(out brushClause);
					obj.GapBrush = brushClause; 
				}
			}
		}
		// The node is handed to the caller only after every option is read, so statement is never
		// seen half-built.
		statement = obj; 
	}

	void ObjectsCleanCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsCleanCommand obj=null;
		
		Program.Expression expr=null;
		
		Expect(410);
		Expect(196);
		IdentifierExpression(out expr);
		obj = new Program.ObjectsCleanCommand(expr); 
		// Clean takes only the overlap flag and a gap area with optional units, without the pen
		// and brush that the check command allows.
		while (lookahead.kind == 99 || lookahead.kind == 409) {
			if (lookahead.kind == 99) {
				Get();
				obj.Overlap = true; 
			} else {
				Program.Expression gapArea=null;
				Program.Expression units=null;
				
				Get();
				NumericExpression(out gapArea);
				obj.GapArea = gapArea; 
				if (lookahead.kind == 70) {
					Get();
					StringExpression(out units);
					obj.GapUnits = units; 
				}
			}
		}
		statement = obj; 
	}

	void ObjectsCombineCommand(out Program.Statement statement ) {
		statement = null; 
		// Combine, erase and intersect share one shape: a leading keyword followed by an
		// ObjectsDataIntoTargetClause stored as Data.
		Program.ObjectsCombineCommand obj = new Program.ObjectsCombineCommand(); 
		Program.ObjectsDataIntoTargetClause objects=null;
		
		Expect(411);
		ObjectsDataIntoTargetClause(out objects);
		obj.Data = objects; 
		statement = obj; 
	}

	void ObjectsDisaggregateCommand(out Program.Statement statement ) {
		statement = null; 
		bool polygon=false; 
		Program.ObjectsDataClause objects=null; 
		Program.Expression table = null;
		
		// Kind 412 passes polygon true to the constructor, while kind 413 leaves it false.
		if (lookahead.kind == 412) {
			Get();
			polygon = true; 
		} else if (lookahead.kind == 413) {
			Get();
		} else Error(706);
		Program.ObjectsDisaggregateCommand obj = 
		             new Program.ObjectsDisaggregateCommand(polygon); 
		
		while (StartOf(73)) {
			if (lookahead.kind == 196) {
				Get();
				IdentifierExpression(out table);
				obj.Table = table; 
			} else if (lookahead.kind == 188) {
				Get();
				Expect(84);
				IdentifierExpression(out table);
				obj.IntoTable = table; 
			} else if (lookahead.kind == 61 || lookahead.kind == 77) {
				if (lookahead.kind == 77) {
					Get();
					obj.All = true; 
				} else if (lookahead.kind == 61) {
					Get();
					obj.Collection = true; 
				} else Error(707);
			} else {
				ObjectsDataClause(out objects);
				obj.Data = objects; 
			}
		}
		statement = obj; 
	}

	void ObjectsEncloseCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsEncloseCommand obj = new Program.ObjectsEncloseCommand(); 
		
		Expect(414);
		// Any number of into-table and region options may follow; a later into-table replaces the
		// earlier one.
		while (lookahead.kind == 60 || lookahead.kind == 188) {
			if (lookahead.kind == 188) {
				Get();
				Expect(84);
				Program.Expression table=null;
				
				IdentifierExpression(out table);
				obj.IntoTable = table; 
			} else {
				Get();
				obj.Region = true; 
			}
		}
		statement = obj; 
	}

	void ObjectsEraseCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsEraseCommand obj = new Program.ObjectsEraseCommand(); 
		Program.ObjectsDataIntoTargetClause objects=null;
		
		Expect(415);
		ObjectsDataIntoTargetClause(out objects);
		obj.Data = objects; 
		statement = obj; 
	}

	void ObjectsIntersectCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsIntersectCommand obj = new Program.ObjectsIntersectCommand(); 
		Program.ObjectsDataIntoTargetClause objects=null;
		
		Expect(300);
		ObjectsDataIntoTargetClause(out objects);
		obj.Data = objects; 
		statement = obj; 
	}

	/// <summary>
	/// Expects exactly three tokens in a fixed order and builds a node without fields.
	/// </summary>
	void ObjectsOverlayCommand(out Program.Statement statement ) {
		statement = null; 
		
		Expect(78);
		Expect(188);
		Expect(286);
		statement = new Program.ObjectsOverlayCommand(); 
	}

	void ObjectsSnapCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsSnapCommand obj = null;
		
		Program.Expression expr=null;
		Program.Expression distanceUnits=null;
		// distanceX and distanceUnits are reused for every sub-option, and each value is assigned
		// to its own property right after it is parsed.
		Program.Expression distanceX=null;
		
		Expect(416);
		Expect(196);
		IdentifierExpression(out expr);
		obj = new Program.ObjectsSnapCommand(expr); 
		while (lookahead.kind == 417 || 
		       lookahead.kind == 418 || lookahead.kind == 420) {
			if (lookahead.kind == 417) {
				Get();
				obj.Tolerance = true; 
				// Tolerance and thin each open an inner loop of their own distance and units
				// options, so units after kind 70 apply to the group just opened.
				while (lookahead.kind == 70 || lookahead.kind == 172 || lookahead.kind == 246) {
					if (lookahead.kind == 246) {
						Get();
						NumericExpression(out distanceX);
						obj.NodeDistance = distanceX; 
					} else if (lookahead.kind == 172) {
						Get();
						NumericExpression(out distanceX);
						obj.VectorDistance = distanceX; 
					} else {
						Get();
						StringExpression(out distanceUnits);
						obj.ToleranceUnits = distanceUnits; 
					}
				}
			} else if (lookahead.kind == 418) {
				Get();
				obj.Thin = true; 
				while (lookahead.kind == 70 || lookahead.kind == 384 || lookahead.kind == 419) {
					if (lookahead.kind == 419) {
						Get();
						NumericExpression(out distanceX);
						obj.BendDistance = distanceX; 
					} else if (lookahead.kind == 384) {
						Get();
						NumericExpression(out distanceX);
						obj.SpacingDistance = distanceX; 
					} else {
						Get();
						StringExpression(out distanceUnits);
						obj.ThinUnits = distanceUnits; 
					}
				}
			} else {
				// The remaining kind, 420, must be followed by kind 421 before the cull area, with
				// optional units after kind 70.
				Get();
				Expect(421);
				NumericExpression(out distanceX);
				obj.CullArea=distanceX; 
				if (lookahead.kind == 70) {
					Get();
					StringExpression(out distanceUnits);
					obj.CullUnits = distanceUnits; 
				}
			}
		}
		statement = obj; 
	}

	void ObjectsSplitCommand(out Program.Statement statement ) {
		statement = null; 
		Program.ObjectsSplitCommand obj = new Program.ObjectsSplitCommand(); 
		Program.ObjectsDataClause objects=null; 
		
		Expect(422);
		Expect(188);
		Expect(286);
		// The data clause is optional and is parsed only when kind 306 comes next.
		if (lookahead.kind == 306) {
			ObjectsDataClause(out objects);
			obj.Data = objects; 
		}
		statement = obj; 
	}
}
} // ns
