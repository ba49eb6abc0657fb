/*
 * Turns the Set statements of MapBasic source into command objects for the program tree. Most
 * methods consume their leading keyword tokens with Expect and create an empty command. They then
 * read clauses from the shared lookahead token, advancing it with Get and Expect, store each
 * parsed piece on the command, and hand the command back through the out statement parameter at
 * the end. Methods with option lists loop while StartOf accepts the current token and switch on
 * its kind, so options may come in any order; a repeated option overwrites the earlier value,
 * except where an Add method collects a list. A token that fits none of a required alternative's
 * branches goes to Error with its own number.
 */
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic
{
	public partial class MBParser : IParser
	{

		/// <summary>
		/// The window target is read first and is either a window name or a general expression.
		/// Every option after it is optional and repeatable, and the loop ends at the first token
		/// outside set 80.
		/// </summary>
		void SetWindowCommand(out Statement statement) {
			Expect(85);
			Expression windowId = null;
			PositionClause pClause = null;
			Expression width = null;
			Expression height = null;
			Expression widthUnits = null;
			Expression heightUnits = null;
			Expression font = null;
			Expression newTitle = null;
			Expression helpFile = null;
			Expression helpContextId = null;
			PrinterClause printer = null;
			SetWindowCommand cmd;
			MIWindowName wname = MIWindowName.None;
			ExportClause export = null;
			OnOffClause onoff = null;
			Expression parent = null;
			Expression table = null;
			Expression record;
			Expression pixelTolerance = null;
			
			statement = null;
			// The two alternatives are tried in order, so a token that starts a window name is
			// never parsed as an expression.
			if (StartOf(75)) {
				WindowName(out wname);
			} else if (StartOf(7)) {
				Expression(out windowId);
			} else Error(720);
			cmd = new SetWindowCommand();
			// MIWindowName.None marks that no name was read, so the expression branch, or the
			// Error branch with windowId still null, falls through to WindowID.
			if (wname != MIWindowName.None)
			    cmd.WindowName = wname;
			else
			    cmd.WindowID = windowId;
			
			// Cases 130, 57, 176 and 145 call their clause helper without Get because the helper
			// consumes the clause's own leading token; the other cases skip the keyword here
			// first.
			while (StartOf(80)) {
				switch (lookahead.kind) {
				case 130: {
					PositionClause(out pClause);
					cmd.Position = pClause;
					break;
				}
				case 143: {
					Get();
					Expression(out width);
					cmd.Width = width;
					// A kind 70 token right after the width starts an optional units expression;
					// without it WidthUnits stays unset.
					if (lookahead.kind == 70) {
						Get();
						Expression(out widthUnits);
						cmd.WidthUnits = widthUnits;
					}
					break;
				}
				case 144: {
					Get();
					Expression(out height);
					cmd.Height = height;
					if (lookahead.kind == 70) {
						Get();
						Expression(out heightUnits);
						cmd.HeightUnits = heightUnits;
					}
					break;
				}
				case 57: {
					FontClause(out font);
					cmd.Font = font;
					break;
				}
				case 256: case 94: case 386: {
					// Each branch sets all three flags, so only one of Min, Max and Restore is
					// true and the last one written wins.
					if (lookahead.kind == 256) {
						Get();
						cmd.Min = true;
						cmd.Max = false;
						cmd.Restore = false;
					} else if (lookahead.kind == 94) {
						Get();
						cmd.Min = false;
						cmd.Max = true;
						cmd.Restore = false;
					} else if (lookahead.kind == 386) {
						Get();
						cmd.Min = false;
						cmd.Max = false;
						cmd.Restore = true;
					} else Error(721);
					break;
				}
				case 153: {
					Get();
					// Kind 109 selects the default title and clears NewTitle, so DefaultTitle and
					// NewTitle never both carry a value after this option.
					if (lookahead.kind == 109) {
						Get();
						cmd.DefaultTitle = true;
						cmd.NewTitle = null;
					} else if (StartOf(7)) {
						Expression(out newTitle);
						cmd.DefaultTitle = false;
						cmd.NewTitle = newTitle;
					} else Error(722);
					break;
				}
				case 220: {
					Get();
					// Same pattern as the title: kind 109 chooses the default help file and nulls
					// HelpFile, otherwise the expression becomes the file.
					if (lookahead.kind == 109) {
						Get();
						cmd.DefaultHelpFile = true;
						cmd.HelpFile = null;
					} else if (StartOf(7)) {
						Expression(out helpFile);
						cmd.DefaultHelpFile = false;
						cmd.HelpFile = helpFile;
					} else Error(723);
					break;
				}
				case 74: {
					Get();
					cmd.HelpOff = true;
					break;
				}
				case 58: {
					Get();
					Expression(out helpContextId);
					cmd.HelpContextID = helpContextId;
					break;
				}
				case 176: {
					PrinterClause(out printer);
					cmd.Printer = printer;
					break;
				}
				case 145: {
					ExportClause(out export);
					cmd.Export = export;
					break;
				}
				case 282: {
					Get();
					OnOffClause(out onoff);
					cmd.ScrollBars = onoff;
					break;
				}
				// Kind 109 at option position must be followed by kind 268; here it sets
				// DefaultAccess, unlike its meaning after kind 153 or 220.
				case 109: {
					Get();
					Expect(268);
					cmd.DefaultAccess = true;
					break;
				}
				// Both table and record expressions are required, with kind 375 between them, and
				// both are stored only after the record is parsed.
				case 84: {
					Get();
					Expression(out table);
					Expect(375);
					Expression(out record);
					cmd.TableName = table;
					cmd.RecordNumber = record;
					break;
				}
				case 235: {
					// Show and Hide are set as a pair, so a later Show or Hide replaces the
					// earlier one.
					Get();
					cmd.Show = true;
					cmd.Hide = false;
					break;
				}
				case 236: {
					Get();
					cmd.Show = false;
					cmd.Hide = true;
					break;
				}
				// Snap becomes true even with no sub-parts; the optional kind 486 part is checked
				// before the optional kind 488 part, so within one pass they are read only in that
				// order.
				case 416: {
					Get();
					cmd.Snap = true;
					if (lookahead.kind == 486) {
						Get();
						OnOffClause(out onoff);
						cmd.SnapMode = onoff;
					}
					if (lookahead.kind == 488) {
						Get();
						// As with the title, kind 109 means default tolerance and clears
						// PixelTolerance.
						if (lookahead.kind == 109) {
							Get();
							cmd.DefaultPixelTolerance = true;
							cmd.PixelTolerance = null;
						} else if (StartOf(7)) {
							Expression(out pixelTolerance);
							cmd.DefaultPixelTolerance = false;
							cmd.PixelTolerance = pixelTolerance;
						} else Error(724);
					}
					break;
				}
				case 525: {
					Get();
					cmd.Front = true;
					break;
				}
				case 526: {
					Get();
					cmd.HelpPermanent = true;
					break;
				}
				case 500: {
					Get();
					cmd.HelpContents = true;
					break;
				}
				case 527: {
					Get();
					OnOffClause(out onoff);
					cmd.Autoscroll = onoff;
					break;
				}
				case 512: {
					Get();
					Expression(out parent);
					cmd.Parent = parent;
					break;
				}
				case 434: {
					Get();
					cmd.ReadOnly = true;
					break;
				}
				case 503: {
					Get();
					Expect(504);
					OnOffClause(out onoff);
					cmd.SmartPan = onoff;
					break;
				}
				case 528: {
					Get();
					OnOffClause(out onoff);
					cmd.SysMenuClose = onoff;
					break;
				}
				}
			}
			// statement stays null until the whole option list has been consumed.
			statement = cmd;
		}

		/// <summary>
		/// Exactly one on/off clause follows the leading token; there are no other options.
		/// </summary>
		void SetTargetCommand(out Statement statement) {
			Expect(286);
			OnOffClause onoff = null;
			statement = null;
			SetTargetCommand cmd = new SetTargetCommand();
			
			OnOffClause(out onoff);
			cmd.Target = onoff;
			statement = cmd;
			
		}

		/// <summary>
		/// The table expression is required before the option loop, which stops at the first token
		/// outside set 81.
		/// </summary>
		void SetTableCommand(out Statement statement) {
			Expect(84);
			OnOffClause onoff = null;
			statement = null;
			SetTableCommand cmd = new SetTableCommand();
			Expression table = null;
			
			Expression(out table);
			cmd.TableName = table;
			
			while (StartOf(81)) {
				switch (lookahead.kind) {
				case 516: {
					Get();
					OnOffClause(out onoff);
					cmd.FastEdit = onoff;
					break;
				}
				case 517: {
					Get();
					OnOffClause(out onoff);
					cmd.Undo = onoff;
					break;
				}
				case 434: {
					Get();
					cmd.ReadOnly = true;
					break;
				}
				case 518: {
					Get();
					OnOffClause(out onoff);
					cmd.Seamless = onoff;
					// SeamlessPreserve is only ever set to true, so a later Seamless option
					// without kind 340 does not clear it.
					if (lookahead.kind == 340) {
						Get();
						cmd.SeamlessPreserve = true;
					}
					break;
				}
				case 519: {
					Get();
					OnOffClause(out onoff);
					cmd.UserMap = onoff;
					break;
				}
				case 520: {
					Get();
					OnOffClause(out onoff);
					cmd.UserBrowse = onoff;
					break;
				}
				case 521: {
					Get();
					OnOffClause(out onoff);
					cmd.UserClose = onoff;
					break;
				}
				case 522: {
					Get();
					OnOffClause(out onoff);
					cmd.UserEdit = onoff;
					break;
				}
				case 523: {
					Get();
					OnOffClause(out onoff);
					cmd.UserRemoveMap = onoff;
					break;
				}
				case 524: {
					Get();
					OnOffClause(out onoff);
					cmd.UserDisplayMap = onoff;
					break;
				}
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// Style clauses are all optional; each helper consumes its own leading token, so no case
		/// calls Get, and an empty list yields a command with every style unset.
		/// </summary>
		void SetStyleCommand(out Statement statement) {
			Expect(155);
			statement = null;
			SetStyleCommand cmd = new SetStyleCommand();
			Expression pattern = null;
			Expression font = null;
			Expression pen = null;
			Expression borderPen = null;
			Expression linePen = null;
			Expression symbol = null;
			
			while (StartOf(82)) {
				switch (lookahead.kind) {
				case 55: {
					BrushClause(out pattern);
					cmd.Brush = pattern;
					break;
				}
				case 57: {
					FontClause(out font);
					cmd.Font = font;
					break;
				}
				case 53: {
					PenClause(out pen);
					cmd.Pen = pen;
					break;
				}
				case 50: {
					BorderPenClause(out borderPen);
					cmd.BorderPen = borderPen;
					break;
				}
				case 52: {
					LinePenClause(out linePen);
					cmd.LinePen = linePen;
					break;
				}
				case 56: {
					SymbolClause(out symbol);
					cmd.Symbol = symbol;
					break;
				}
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// The resolution is the single expression after the keyword, passed to the constructor.
		/// </summary>
		void SetResolutionCommand(out Statement statement) {
			Expect(296);
			statement = null;
			Expression res = null;
			
			Expression(out res);
			statement = new SetResolutionCommand(res);
		}

		/// <summary>
		/// After the required district table, each loop pass picks one mode; Mode ends as the last
		/// one given, while fields set by earlier passes stay on the command.
		/// </summary>
		void SetRedistricterCommand(out Statement statement) {
			Expect(316);
			statement = null;
			Expression tableExpr = null;
			Expression distNameExpr = null;
			Expression newDistNameExpr = null;
			SetRedistricterCommand cmd = new SetRedistricterCommand();
			Expression pen = null;
			Expression brush = null;
			Expression symbol = null;
			Expression ord = null;
			
			Expression(out tableExpr);
			cmd.DistrictTable = tableExpr;
			
			while (StartOf(83)) {
				// Append reads a district name, and an optional kind 208 part adds a new name plus
				// pen, brush and symbol from the shared helper.
				if (lookahead.kind == 515) {
					Get();
					cmd.Mode = SetRedistricterMode.Append;
					Expression(out distNameExpr);
					cmd.DistrictName = distNameExpr;
					
					if (lookahead.kind == 208) {
						Get();
						Expression(out newDistNameExpr);
						cmd.NewDistrictName = newDistNameExpr;
						Expression penExpr = null;
						PenLineBrushSymbolClause(out pen, out penExpr, out brush, out symbol);
						cmd.Pen = pen;
						cmd.Brush = brush;
						cmd.Symbol = symbol;
						
					}
				} else if (lookahead.kind == 48) {
					Get();
					cmd.Mode = SetRedistricterMode.Create;
					Expression(out newDistNameExpr);
					cmd.NewDistrictName = newDistNameExpr;
					Expression penExpr = null;
					PenLineBrushSymbolClause(out pen, out penExpr, out brush, out symbol);
					cmd.Pen = pen;
					cmd.Brush = brush;
					cmd.Symbol = symbol;
					
				} else if (lookahead.kind == 233) {
					Get();
					cmd.Mode = SetRedistricterMode.Order;
					Expression(out distNameExpr);
					cmd.DistrictName = distNameExpr;
					
				} else {
					Get();
					cmd.Mode = SetRedistricterMode.Remove;
					Expression(out ord);
					cmd.Order = ord;
					
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// One on/off clause after the keyword is passed straight to the constructor.
		/// </summary>
		void SetProgressBarsCommand(out Statement statement) {
			Expect(514);
			statement = null;
			OnOffClause onoff = null;
			
			OnOffClause(out onoff);
			statement = new SetProgressBarsCommand(onoff);
		}

		/// <summary>
		/// This method has no Expect; the first token itself chooses a prism map (kind 294) or a 3D
		/// map (kind 309).
		/// </summary>
		void SetPrismOr3DMapCommand(out Statement statement) {
			statement = null;
			bool	prism	= false;
			Expression wid = null;
			CameraClause camera = null;
			LightClause light = null;
			Expression resX = null;
			Expression resY = null;
			Expression scale = null;
			Expression background = null;
			Expression label = null;
			
			if (lookahead.kind == 294) {
				Get();
				prism = true;
			} else if (lookahead.kind == 309) {
				Get();
				prism = false;
			} else Error(725);
			SetPrismOr3DMapCommand cmd = new SetPrismOr3DMapCommand(prism);
			
			// The window id is optional and, if present, comes before all other options.
			if (lookahead.kind == 85) {
				Get();
				Expression(out wid);
				cmd.WindowID = wid;
				
			}
			while (StartOf(84)) {
				if (lookahead.kind == 131) {
					CameraClause(out camera);
					cmd.Camera = camera;
					
				} else if (lookahead.kind == 129) {
					LightClause(out light);
					cmd.Light = light;
					
				} else if (lookahead.kind == 296) {
					Get();
					Expect(9);
					Expression(out resX);
					cmd.ResolutionX = resX;
					Expect(11);
					Expression(out resY);
					cmd.ResolutionY = resY;
					Expect(10);
				} else if (lookahead.kind == 96) {
					Get();
					Expect(97);
					Expression(out label);
					cmd.Label = label;
					
				} else if (lookahead.kind == 184) {
					Get();
					Expression(out scale);
					cmd.Scale = scale;
					
				} else if (lookahead.kind == 297) {
					Get();
					Expression(out background);
					cmd.Background = background;
					
				} else if (lookahead.kind == 482) {
					Get();
					cmd.Refresh = true; 
				}
			}
			statement = cmd; 
		}

		/// <summary>
		/// Two fixed tokens precede the unit expression, which goes to the constructor.
		/// </summary>
		void SetPaperUnitsCommand(out Statement statement) {
			Expect(513);
			Expect(70);
			statement = null;
			Expression unit = null;
			
			Expression(out unit);
			statement = new SetPaperUnitsCommand(unit);
		}

		/// <summary>
		/// After the two fixed tokens, kind 512 sets Parent and kind 155 sets Style, in any order
		/// and any number of times.
		/// </summary>
		void SetNextDocumentCommand(out Statement statement) {
			Expect(354);
			Expect(511);
			statement = null;
			SetNextDocumentCommand cmd = new SetNextDocumentCommand();
			Expression style = null;
			Expression parent = null;
			
			while (lookahead.kind == 155 || lookahead.kind == 512) {
				if (lookahead.kind == 512) {
					Get();
					Expression(out parent);
					cmd.Parent = parent;
					
				} else {
					Get();
					Expression(out style);
					cmd.Style = style;
					
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// No leading token is expected here because CoordSysClause reads the whole clause
		/// including its keyword.
		/// </summary>
		void SetCoordSysCommand(out Statement statement) {
			statement = null;
			CoordSysClause coordSys = null;
			
			CoordSysClause(out coordSys);
			statement = new SetCoordSysCommand(coordSys);
		}

		/// <summary>
		/// The optional window id uses IntegerExpression, unlike the other Set commands, which take
		/// a general expression for it.
		/// </summary>
		void SetMapCommand(out Statement statement) {
			Expect(212);
			statement = null;
			CoordSysClause coordSys = null;
			Expression windowId = null;
			SetMapCommand cmd = new SetMapCommand();
			OnOffClause onoff = null;
			LayerClause layer  = null;
			Expression order = null;
			Expression centerX = null;
			Expression centerY = null;
			ClippingClause clip = null;
			Expression zoom = null;
			Expression dist = null;
			Expression panDist = null;
			Expression mapX = null;
			OnOffClause oxy = null;
			
			if (lookahead.kind == 85) {
				Get();
				IntegerExpression(out windowId);
				cmd.WindowID = windowId;
				
			}
			while (StartOf(85)) {
				switch (lookahead.kind) {
				case 483: {
					Get();
					OnOffClause(out onoff);
					cmd.Redraw = onoff;
					break;
				}
				// Order expressions accumulate: e.g. three expressions separated by two kind 11
				// tokens make three AddOrder calls in source order.
				case 161: {
					Get();
					Expression(out order);
					cmd.AddOrder(order); 
					while (lookahead.kind == 11) {
						Get();
						Expression(out order);
						cmd.AddOrder(order); 
					}
					break;
				}
				case 142: {
					// The center needs both coordinates with tokens 9, 11 and 10; the optional 503
					// 483 pair then sets CenterSmartRedraw.
					Get();
					Expect(9);
					NumericExpression(out centerX);
					cmd.CenterX = centerX;
					Expect(11);
					NumericExpression(out centerY);
					cmd.CenterY = centerY;
					Expect(10);
					if (lookahead.kind == 503) {
						Get();
						Expect(483);
						cmd.CenterSmartRedraw = true;
						
					}
					break;
				}
				case 72: {
					ClippingClause(out clip);
					cmd.Clipping = clip;
					break;
				}
				case 103: {
					Get();
					// Kind 37 sets ZoomEntire; if a kind 113 layer expression follows, ZoomEntire
					// is set back to false and the layer id is stored instead.
					if (lookahead.kind == 37) {
						Get();
						cmd.ZoomEntire = true;
						cmd.ZoomValue = null;
						
						if (lookahead.kind == 113) {
							Get();
							Expression(out zoom);
							cmd.ZoomEntireLayerID = zoom;
							cmd.ZoomEntire = false;
							
						}
					} else if (StartOf(14)) {
						NumericExpression(out dist);
						cmd.ZoomValue = dist;
						
						if (lookahead.kind == 70) {
							Get();
							Expression(out dist);
							cmd.ZoomUnits = dist;
							
						}
					} else Error(726);
					break;
				}
				// The dist local is reused for four values, which is harmless because each is
				// stored on cmd before the next parse; kind 293 must separate screen and map
				// distances.
				case 184: {
					Get();
					NumericExpression(out dist);
					cmd.ScaleScreenDistance = dist;
					
					if (lookahead.kind == 70) {
						Get();
						StringExpression(out dist);
						cmd.ScaleScreenDistanceUnits = dist;
						
					}
					Expect(293);
					NumericExpression(out dist);
					cmd.ScaleMapDistance = dist;
					
					if (lookahead.kind == 70) {
						Get();
						StringExpression(out dist);
						cmd.ScaleMapDistanceUnits = dist;
						
					}
					break;
				}
				case 340: {
					// Preserve is set even without a sub-option, in which case PreserveScale and
					// PreserveZoom stay unset.
					Get();
					cmd.Preserve = true;
					
					if (lookahead.kind == 103 || lookahead.kind == 184) {
						if (lookahead.kind == 184) {
							Get();
							cmd.PreserveScale = true;
							cmd.PreserveZoom = false;
							
						} else {
							Get();
							cmd.PreserveScale = false;
							cmd.PreserveZoom = true;
							
						}
					}
					break;
				}
				// Layer clauses are collected through AddLayer, so several may appear.
				case 113: {
					LayerClause(out layer);
					cmd.AddLayer(layer); 
					break;
				}
				// Display alone is allowed; kind 184 picks scale, 103 zoom, and the remaining kind
				// 130 position, each clearing the other two.
				case 75: {
					Get();
					cmd.Display = true;
					
					if (lookahead.kind == 103 || lookahead.kind == 130 || lookahead.kind == 184) {
						if (lookahead.kind == 184) {
							Get();
							cmd.DisplayScale = true;
							cmd.DisplayZoom = false;
							cmd.DisplayPosition = false;
							
						} else if (lookahead.kind == 103) {
							Get();
							cmd.DisplayScale = false;
							cmd.DisplayZoom = true;
							cmd.DisplayPosition = false;
							
						} else {
							Get();
							cmd.DisplayScale = false;
							cmd.DisplayZoom = false;
							cmd.DisplayPosition = true;
							
						}
					}
					break;
				}
				case 79: {
					CoordSysClause(out coordSys);
					cmd.Csys = coordSys; 
					break;
				}
				case 384: {
					// Distance takes either units after kind 70 or, after kind 12, a spherical or
					// cartesian choice; any other token is an error.
					Get();
					if (lookahead.kind == 70) {
						Get();
						StringExpression(out dist);
						cmd.DistanceUnits = dist;
						
					} else if (lookahead.kind == 12) {
						Get();
						if (lookahead.kind == 304) {
							Get();
							cmd.DistanceSpherical = true;
							cmd.DistanceCartesian = false;
							
						} else if (lookahead.kind == 305) {
							Get();
							cmd.DistanceSpherical = false;
							cmd.DistanceCartesian = true;
							
						} else Error(729);
					} else Error(730);
					break;
				}
				case 421: {
					Get();
					Expect(70);
					StringExpression(out dist);
					cmd.AreaUnits = dist;
					
					break;
				}
				// The pan direction is required after the distance and optional units; the 503 483
				// pair afterwards sets PanSmartRedraw.
				case 504: {
					Get();
					NumericExpression(out panDist);
					cmd.PanDistance = panDist;
					
					if (lookahead.kind == 70) {
						Get();
						Expression(out dist);
						cmd.PanUnits = dist;
						
					}
					if (lookahead.kind == 505) {
						Get();
						cmd.PanDirection = MapDirection.Left;
						
					} else if (lookahead.kind == 506) {
						Get();
						cmd.PanDirection = MapDirection.Right;
						
					} else if (lookahead.kind == 507) {
						Get();
						cmd.PanDirection = MapDirection.Up;
						
					} else if (lookahead.kind == 508) {
						Get();
						cmd.PanDirection = MapDirection.Down;
						
					} else Error(727);
					if (lookahead.kind == 503) {
						Get();
						Expect(483);
						cmd.PanSmartRedraw = true;
						
					}
					break;
				}
				case 509: {
					// XY units are required; an optional kind 75 part then needs either a decimal
					// on/off clause or the grid flag.
					Get();
					Expect(70);
					StringExpression(out mapX);
					cmd.XYUnits = mapX;
					
					if (lookahead.kind == 75) {
						Get();
						if (lookahead.kind == 205) {
							Get();
							OnOffClause(out oxy);
							cmd.XYDisplayDecimal = oxy;
							
						} else if (lookahead.kind == 289) {
							Get();
							cmd.XYDisplayGrid = true;
							
						} else Error(728);
					}
					break;
				}
				case 510: {
					// After the fixed kind 120 token, kind 109 selects the default node value,
					// otherwise an integer expression is required.
					Get();
					Expect(120);
					if (lookahead.kind == 109) {
						Get();
						cmd.MoveNodesDefault = true;
						cmd.MoveNodesValue = null;
						
					} else if (StartOf(14)) {
						IntegerExpression(out mapX);
						cmd.MoveNodesDefault = false;
						cmd.MoveNodesValue = mapX;
						
					} else Error(731);
					break;
				}
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// The window id is optional and comes first; then zero or more legend layer clauses are
		/// added in source order.
		/// </summary>
		void SetLegendCommand(out Statement statement) {
			Expect(261);
			statement = null;
			SetLegendCommand cmd = new SetLegendCommand();
			Expression winid = null;
			LegendLayerClause llc = null;
			
			if (lookahead.kind == 85) {
				Get();
				Expression(out winid);
				cmd.WindowID = winid;
				
			}
			while (lookahead.kind == 113) {
				LegendLayerClause(out llc);
				cmd.AddLegendLayer(llc); 
			}
			statement = cmd;
		}

		/// <summary>
		/// Layout options follow the optional window id, and the loop stops at the first token
		/// outside set 86.
		/// </summary>
		void SetLayoutCommand(out Statement statement) {
			Expect(83);
			statement = null;
			SetLayoutCommand cmd = new SetLayoutCommand();
			Expression winId = null;
			OnOffClause onOff = null;
			Expression numeric = null;
			Expression numeric2 = null;
			
			if (lookahead.kind == 85) {
				Get();
				Expression(out winId);
				cmd.WindowID = winId;
				
			}
			while (StartOf(86)) {
				switch (lookahead.kind) {
				case 262: {
					Get();
					OnOffClause(out onOff);
					cmd.Ruler = onOff;
					break;
				}
				case 499: {
					Get();
					OnOffClause(out onOff);
					cmd.Pagebreaks = onOff;
					break;
				}
				case 195: {
					Get();
					Expect(500);
					// The three frame-content flags are written together, so exactly one is true
					// after this option.
					if (lookahead.kind == 240) {
						Get();
						cmd.FrameContentsActive = true;
						cmd.FrameContentsOn = false;
						cmd.FrameContentsOff = false;
						
					} else if (lookahead.kind == 64) {
						Get();
						cmd.FrameContentsActive = false;
						cmd.FrameContentsOn = true;
						cmd.FrameContentsOff = false;
						
					} else if (lookahead.kind == 74) {
						Get();
						cmd.FrameContentsActive = false;
						cmd.FrameContentsOn = false;
						cmd.FrameContentsOff = true;
						
					} else Error(732);
					break;
				}
				case 103: {
					Get();
					// Zoom is either the fit form, kind 208 followed by 501, or a percent
					// expression.
					if (lookahead.kind == 208) {
						Get();
						Expect(501);
						cmd.ZoomToFit = true;
						
					} else if (StartOf(7)) {
						Expression(out numeric);
						cmd.ZoomPercent = numeric;
						
					} else Error(733);
					break;
				}
				case 502: {
					Get();
					// Extents are either the fit form or a pages-across and pages-down pair
					// wrapped in tokens 9, 11 and 10.
					if (lookahead.kind == 208) {
						Get();
						Expect(501);
						cmd.ExtentsToFit = true;
						
					} else if (lookahead.kind == 9) {
						Get();
						Expression(out numeric);
						cmd.PagesAcross = numeric;
						
						Expect(11);
						Expression(out numeric2);
						cmd.PagesDown = numeric2;
						
						Expect(10);
					} else Error(734);
					break;
				}
				case 142: {
					Get();
					Expect(9);
					Expression(out numeric);
					cmd.CenterX = numeric;
					
					Expect(11);
					Expression(out numeric2);
					cmd.CenterY = numeric2;
					
					Expect(10);
					break;
				}
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// The handler name must be an identifier expression and is followed by a required on/off
		/// clause.
		/// </summary>
		void SetHandlerCommand(out Statement statement) {
			Expect(498);
			Expression expr = null;
			OnOffClause onOff;
			SetHandlerCommand cmd = new SetHandlerCommand();
			
			IdentifierExpression(out expr);
			cmd.Name = expr;
			
			OnOffClause(out onOff);
			cmd.HandlerStatus = onOff;
			
			statement = cmd;
		}

		/// <summary>
		/// Unlike the other window commands, the window id here sits inside the option loop, so it
		/// may appear among the titles in any order.
		/// </summary>
		void SetGraphCommand(out Statement statement) {
			Expect(385);
			Expression expr = null;
			SetGraphCommand cmd = new SetGraphCommand();
			
			while (StartOf(87)) {
				switch (lookahead.kind) {
				case 85: {
					Get();
					Expression(out expr);
					cmd.WindowID = expr;
					break;
				}
				case 153: {
					Get();
					StringExpression(out expr);
					cmd.Title = expr;
					break;
				}
				case 154: {
					Get();
					StringExpression(out expr);
					cmd.SubTitle = expr;
					break;
				}
				case 493: {
					Get();
					StringExpression(out expr);
					cmd.Footnote = expr;
					break;
				}
				case 494: {
					Get();
					StringExpression(out expr);
					cmd.TitleSeries = expr;
					break;
				}
				case 495: {
					Get();
					StringExpression(out expr);
					cmd.TitleGroup = expr;
					break;
				}
				case 496: {
					Get();
					StringExpression(out expr);
					cmd.TitleAxisY1 = expr;
					break;
				}
				case 497: {
					Get();
					StringExpression(out expr);
					cmd.TitleAxisY2 = expr;
					break;
				}
				}
			}
			statement = cmd;
		}

		/// <summary>
		/// Exactly one of date or number format is read, with no loop; any other token reaches
		/// Error(735) and leaves both unset.
		/// </summary>
		void SetFormatCommand(out Statement statement) {
			Expect(492);
			Expression expr = null;
			SetFormatCommand cmd = new SetFormatCommand();
			
			if (lookahead.kind == 204) {
				Get();
				StringExpression(out expr);
				cmd.Date = expr;
				
			} else if (lookahead.kind == 310) {
				Get();
				StringExpression(out expr);
				cmd.Number = expr;
				
			} else Error(735);
			statement = cmd;
		}

		/// <summary>
		/// Two fixed tokens, then one expression given to the constructor; the event, drag and
		/// distance unit commands below share this shape.
		/// </summary>
		void SetFileTimeoutCommand(out Statement statement) {
			Expect(220);
			Expect(491);
			Expression numexpr = null;
			
			Expression(out numexpr);
			statement = new SetFileTimeoutCommand(numexpr);
		}

		void SetEventProcessingCommand(out Statement statement) {
			Expect(489);
			Expect(490);
			OnOffClause onoff = null;
			
			OnOffClause(out onoff);
			statement = new SetEventProcessingCommand(onoff);
		}

		void SetDragThresholdCommand(out Statement statement) {
			Expect(487);
			Expect(488);
			Expression expr;
			
			Expression(out expr);
			statement = new SetDragThresholdCommand(expr);
		}

		void SetDistanceUnitsCommand(out Statement statement) {
			Expect(384);
			Expect(70);
			Expression expr = null;
			
			Expression(out expr);
			statement = new SetDistanceUnitsCommand(expr);
		}


	}
}
