/*
 * Parses the layer, label, legend, camera, light, export, printer, geometry and name-value clauses
 * of MapBasic statements, turning each run of tokens into a clause object from
 * TeltaTro.MapBasic.Program. Each routine checks lookahead.kind, consumes tokens with Get or
 * Expect, and returns its result through an out parameter; RedistricterWithClause instead writes
 * into the command it is given. Optional sub-clauses are read in loops guarded by StartOf sets, so
 * they may come in any order. A repeated sub-clause replaces the earlier value unless its result
 * is passed to an Add method. Geometry routines read an integer count from the token that
 * Expect(2) consumed and then parse exactly that many child clauses.
 */
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic {
public partial class MBParser : IParser {

		/// <summary>
		/// Parses a label object. After the required kind 73 it always reads one numeric expression
		/// and hands it to the constructor. It then reads optional sub-clauses in any order while
		/// the lookahead is in set 34.
		/// </summary>
		void LabelObjectClause(out LabelObjectClause clause) {
		Expect(73);
		RelativePositionClause posclause=null;
		OnOffClause visclause=null;
		Expression fontexpr=null;
		Expression penexpr=null;
		Expression offsetexpr=null;
		Expression angleexpr=null;
		Expression strexpr=null;
		Expression anchorXexpr=null;
		Expression anchorYexpr=null;
		Expression calloutXexpr=null;
		Expression calloutYexpr=null;
		// This leading expression is mandatory. A kind 108 sub-clause later in the loop assigns
		// clause.Offset again, so when both are present the later value is kept.
		NumericExpression(out offsetexpr);
		clause = new LabelObjectClause(offsetexpr);
		while (StartOf(34)) {
			switch (lookahead.kind) {
			case 54: {
				Get();
				// Kind 54 on its own records that a line type was given and sets it to none. Each
				// following 105, 106 or 107 token overwrites it, so 54 105 106 ends as arrow.
				clause.LineTypeSet = true; clause.LineType = LabelLineType.none;
				while (lookahead.kind == 105 || lookahead.kind == 106 || lookahead.kind == 107) {
					if (lookahead.kind == 105) {
						Get();
						clause.LineType = LabelLineType.simple;
					} else if (lookahead.kind == 106) {
						Get();
						clause.LineType = LabelLineType.arrow;
					} else {
						Get();
						clause.LineType = LabelLineType.fancy;
					}
				}
				break;
			}
			case 102: {
				Get();
				OnOffClause(out visclause);
				clause.Visibility=visclause;
				break;
			}
			case 130: {
				RelativePositionClause(out posclause);
				clause.Position=posclause;
				break;
			}
			case 57: {
				FontClause(out fontexpr);
				clause.Font=fontexpr;
				break;
			}
			case 53: {
				PenClause(out penexpr);
				clause.Pen=penexpr;
				break;
			}
			case 108: {
				Get();
				NumericExpression(out offsetexpr);
				clause.Offset=offsetexpr;
				break;
			}
			case 109: {
				Get();
				clause.Default = true;
				break;
			}
			case 110: {
				Get();
				NumericExpression(out angleexpr);
				clause.Angle=angleexpr;
				break;
			}
			case 59: {
				Get();
				StringExpression(out strexpr);
				clause.Text=strexpr;
				break;
			}
			case 111: {
				Get();
				// Kinds 9, 11 and 10 enclose and separate the two numbers. The callout pair below
				// and the positions in the light and camera clauses use the same framing.
				Expect(9);
				NumericExpression(out anchorXexpr);
				clause.AnchorX=anchorXexpr;
				Expect(11);
				NumericExpression(out anchorYexpr);
				clause.AnchorY=anchorYexpr;
				Expect(10);
				break;
			}
			case 112: {
				Get();
				Expect(9);
				NumericExpression(out calloutXexpr);
				clause.CalloutX=calloutXexpr;
				Expect(11);
				NumericExpression(out calloutYexpr);
				clause.CalloutY=calloutYexpr;
				Expect(10);
				break;
			}
			case 55: case 56: case 58: case 103: case 104: case 105: 
			case 106: case 107: {
				break;
			}
			}
		}
	}

	/// <summary>
	/// Parses a layer clause: kind 113, a required layer identifier expression, then any mix of
	/// settings while the lookahead is in set 35. All on/off settings share the onoffclause local,
	/// which works because each result is stored on clause before the next parse overwrites the
	/// local.
	/// </summary>
	void LayerClause(out LayerClause clause) {
		Expect(113);
		Expression layerID;
		LabelClause labelClause=null;
		clause = new LayerClause();
		OnOffClause onoffclause=null;
		Expression minZoom=null;
		Expression maxZoom=null;
		Expression zoomUnits=null;
		Expression contrast=null;
		Expression brightness=null;
		Expression alpha=null;
		Expression translucency=null;
		Expression globalPen;
		
		
		LabelObjectClause labelObjectClause=null;
		InflectClause inflect=null;
		
		Expression gexpr=null;
		Expression cexpr=null;
		Expression pexpr=null;
		Expression texpr=null;
		Expression colorexpr=null;
		ActivateClause clauseActivate=null;
		
		Expression(out layerID);
		clause.LayerID=layerID;
		while (StartOf(35)) {
			switch (lookahead.kind) {
			case 114: {
				Get();
				OnOffClause(out onoffclause);
				clause.Arrows=onoffclause;
				break;
			}
			case 115: {
				Get();
				OnOffClause(out onoffclause);
				clause.Centroids=onoffclause;
				break;
			}
			case 109: {
				Get();
				// Kind 109 is accepted only when kind 103 follows it. It sets DefaultZoom but
				// reads no zoom values.
				Expect(103);
				clause.DefaultZoom=true;
				break;
			}
			case 118: {
				Get();
				OnOffClause(out onoffclause);
				clause.Editable=onoffclause;
				break;
			}
			case 119: {
				Get();
				break;
			}
			case 120: {
				Get();
				OnOffClause(out onoffclause);
				clause.Nodes=onoffclause;
				break;
			}
			case 121: {
				Get();
				OnOffClause(out onoffclause);
				clause.Selectable=onoffclause;
				break;
			}
			// A zoom range is two numeric expressions in the 9/11/10 framing, then an optional
			// kind 70 string for units. After that comes an on/off clause, which is required here.
			case 103: {
				Get();
				Expect(9);
				NumericExpression(out minZoom);
				clause.MinZoom=minZoom;
				Expect(11);
				NumericExpression(out maxZoom);
				clause.MaxZoom=maxZoom;
				Expect(10);
				if (lookahead.kind == 70) {
					Get();
					StringExpression(out zoomUnits);
					clause.ZoomUnits=zoomUnits;
				}
				OnOffClause(out onoffclause);
				clause.ZoomLayering=onoffclause;
				break;
			}
			case 96: {
				LabelClause(out labelClause);
				clause.Label=labelClause;
				break;
			}
			case 90: {
				InflectClause(out inflect);
				clause.Inflect=inflect;
				break;
			}
			case 122: {
				Get();
				Expression(out contrast);
				clause.Contrast=contrast;
				break;
			}
			case 123: {
				Get();
				Expression(out brightness);
				clause.Brightness=brightness;
				break;
			}
			case 124: {
				Get();
				Expression(out alpha);
				clause.Alpha=alpha;
				break;
			}
			case 125: {
				Get();
				Expression(out translucency);
				clause.Translucency=translucency;
				break;
			}
			case 126: {
				Get();
				OnOffClause(out onoffclause);
				clause.Transparency=onoffclause;
				break;
			}
			case 93: {
				Get();
				Expression(out colorexpr);
				clause.Color=colorexpr;
				break;
			}
			case 127: {
				Get();
				OnOffClause(out onoffclause);
				clause.Grayscale=onoffclause;
				break;
			}
			case 128: {
				Get();
				OnOffClause(out onoffclause);
				clause.Relief=onoffclause;
				break;
			}
			case 75: {
				// Exactly one of four display modes must follow kind 75, and any other token
				// reports Error(636). These flags are only ever set to true, so repeated display
				// settings can leave more than one flag true.
				Get();
				if (lookahead.kind == 74) {
					Get();
					clause.DisplayOff = true;
				} else if (lookahead.kind == 116) {
					Get();
					clause.DisplayGraphic = true;
				} else if (lookahead.kind == 117) {
					Get();
					clause.DisplayValue = true;
				} else if (lookahead.kind == 19) {
					Get();
					clause.DisplayGlobal = true;
				} else Error(636);
				break;
			}
			case 19: {
				Get();
				// firstpass marks the first style read after each kind 19 token, and only that
				// style gets its GlobalFor...Seen flag set true. For tokens 19 53 55 the pen flag
				// is true and the brush flag false; for 19 53 19 55 both are true.
				bool firstpass=true; 
				while (StartOf(36)) {
					switch (lookahead.kind) {
					case 19: {
						Get();
						firstpass=true;
						break;
					}
					case 53: {
						PenClause(out globalPen);
						clause.GlobalPen=globalPen; 
						                 clause.GlobalForPenSeen = firstpass; firstpass=false;break;
					}
					case 54: {
						LineClause(out gexpr);
						clause.GlobalLine=gexpr; 
						                 clause.GlobalForLineSeen = firstpass; firstpass=false;break;
					}
					case 55: {
						BrushClause(out cexpr);
						clause.GlobalBrush=cexpr; 
						                 clause.GlobalForBrushSeen = firstpass; firstpass=false;break;
					}
					case 56: {
						SymbolClause(out pexpr);
						clause.GlobalSymbol=pexpr; 
						                 clause.GlobalForSymbolSeen = firstpass; firstpass=false;break;
					}
					case 57: {
						FontClause(out texpr);
						clause.GlobalFont=texpr; 
						                 clause.GlobalForFontSeen = firstpass; firstpass=false;break;
					}
					}
				}
				break;
			}
			case 73: {
				// Label objects are not overwritten: each kind 73 occurrence is passed to
				// AddLabelObject.
				LabelObjectClause(out labelObjectClause);
				clause.AddLabelObject(labelObjectClause);
				break;
			}
			case 62: {
				ActivateClause(out clauseActivate);
				clause.Activate=clauseActivate;
				break;
			}
			case 74: {
				break;
			}
			}
		}
	}

	/// <summary>
	/// Parses a light clause after kind 129. Color and position may each appear any number of times
	/// while the lookahead is 93 or 130, and the last value read is kept.
	/// </summary>
	void LightClause(out LightClause clause) {
		Expect(129);
		Expression colorexpr;
		clause = new LightClause();
		Expression x=null;
		Expression y=null;
		Expression z=null;
		while (lookahead.kind == 93 || lookahead.kind == 130) {
			if (lookahead.kind == 93) {
				Get();
				NumericExpression(out colorexpr);
				clause.Color=colorexpr;
			} else {
				Get();
				// Each position sub-clause creates a new three-element array, so a repeated
				// position replaces the whole array instead of mixing coordinates.
				clause.Position = new Expression[3];
				Expect(9);
				NumericExpression(out x);
				clause.Position[0]=x;
				Expect(11);
				NumericExpression(out y);
				clause.Position[1]=y;
				Expect(11);
				NumericExpression(out z);
				clause.Position[2]=z;
				Expect(10);
			}
		}
	}

	/// <summary>
	/// Parses a camera clause after kind 131. The scalar settings share nexpr and each is stored as
	/// soon as it is read; the vector settings each build a new array.
	/// </summary>
	void CameraClause(out CameraClause clause) {
		Expect(131);
		Expression nexpr;
		Expression posexpr;
		clause = new CameraClause();
		Expression x=null;
		Expression y=null;
		Expression z=null;
		while (StartOf(37)) {
			switch (lookahead.kind) {
			case 103: {
				Get();
				NumericExpression(out nexpr);
				clause.Zoom=nexpr;
				break;
			}
			case 132: {
				Get();
				NumericExpression(out nexpr);
				clause.Pitch=nexpr;
				break;
			}
			case 133: {
				Get();
				NumericExpression(out nexpr);
				clause.Roll=nexpr;
				break;
			}
			case 134: {
				Get();
				NumericExpression(out nexpr);
				clause.Yaw=nexpr;
				break;
			}
			case 135: {
				Get();
				NumericExpression(out nexpr);
				clause.Elevation=nexpr;
				break;
			}
			case 130: {
				Get();
				clause.Position = new Expression[3];
				Expect(9);
				NumericExpression(out x);
				clause.Position[0]=x;
				Expect(11);
				NumericExpression(out y);
				clause.Position[1]=y;
				Expect(11);
				NumericExpression(out z);
				clause.Position[2]=z;
				Expect(10);
				break;
			}
			case 136: {
				Get();
				clause.FocalPoint = new Expression[3];
				Expect(9);
				NumericExpression(out x);
				clause.FocalPoint[0]=x;
				Expect(11);
				NumericExpression(out y);
				clause.FocalPoint[1]=y;
				Expect(11);
				NumericExpression(out z);
				clause.FocalPoint[2]=z;
				Expect(10);
				break;
			}
			case 137: {
				Get();
				// Orientation takes exactly eight numeric expressions separated by kind 11. Any
				// other number of values breaks the fixed sequence of Expect(11) and Expect(10)
				// calls.
				clause.Orientation = new Expression[8];
				Expect(9);
				NumericExpression(out posexpr);
				clause.Orientation[0]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[1]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[2]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[3]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[4]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[5]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[6]=posexpr;
				Expect(11);
				NumericExpression(out posexpr);
				clause.Orientation[7]=posexpr;
				Expect(10);
				break;
			}
			case 131: {
				break;
			}
			}
		}
	}

	/// <summary>
	/// Reads x and then y between kinds 9 and 10 and passes them to the constructor in that order.
	/// These are general expressions, unlike PositionClause, which requires numeric ones.
	/// </summary>
	void CoordinateClause(out CoordinateClause clause) {
		Expect(9);
		Expression yExpr, xExpr;
		Expression(out xExpr);
		Expect(11);
		Expression(out yExpr);
		Expect(10);
		clause = new CoordinateClause(xExpr, yExpr);
	}

	/// <summary>
	/// After kind 130 it reads a numeric x, y pair, then a string expression for units if kind 70
	/// follows. When no units are given, unitExpr stays null and null reaches the constructor.
	/// </summary>
	void PositionClause(out PositionClause positionClause) {
		Expect(130);
		Expression xExpr, yExpr;
		Expression unitExpr=null;
		Expect(9);
		NumericExpression(out xExpr);
		Expect(11);
		NumericExpression(out yExpr);
		Expect(10);
		if (lookahead.kind == 70) {
			Get();
			StringExpression(out unitExpr);
		}
		positionClause = new PositionClause(xExpr, yExpr, unitExpr);
	}

	/// <summary>
	/// Width and height share one shape: a required value expression and an optional unit after
	/// kind 70. Here the unit is a general Expression, not a string expression as in
	/// PositionClause.
	/// </summary>
	void WidthClause(out WidthClause width) {
		Expression val=null;
		Expression unit=null;
		Expect(143);
		Expression(out val);
		if (lookahead.kind == 70) {
			Get();
			Expression(out unit);
		}
		width = new WidthClause(val, unit);
	}

	void HeightClause(out HeightClause height) {
		Expression val=null;
		Expression unit=null;
		Expect(144);
		Expression(out val);
		if (lookahead.kind == 70) {
			Get();
			Expression(out unit);
		}
		height = new HeightClause(val, unit);
	}

	/// <summary>
	/// Parses an export clause after kind 145. Kind 109 alone marks the defaults and ends the
	/// clause; otherwise any mix of border, true color, dither and transparency settings is read. A
	/// token in neither set reports Error(637).
	/// </summary>
	void ExportClause(out ExportClause export) {
		Expect(145);
		export = new ExportClause();
		OnOffClause onoffexpr=null;
		DitherClause ditherexpr=null;
		TransparencyClause transparencyexpr=null;
		if (lookahead.kind == 109) {
			Get();
			export.Default = true;
		} else if (StartOf(38)) {
			while (StartOf(39)) {
				if (lookahead.kind == 146) {
					Get();
					OnOffClause(out onoffexpr);
					export.Border=onoffexpr;
				} else if (lookahead.kind == 147) {
					Get();
					OnOffClause(out onoffexpr);
					export.TrueColor=onoffexpr;
				} else if (lookahead.kind == 173) {
					DitherClause(out ditherexpr);
					export.Dither=ditherexpr;
				} else {
					TransparencyClause(out transparencyexpr);
					export.Transparency=transparencyexpr;
				}
			}
		} else Error(637);
	}

	/// <summary>
	/// Dither must be one of two modes, and the two flags are always set as a complementary pair.
	/// On Error(638) neither flag is assigned.
	/// </summary>
	void DitherClause(out DitherClause clause) {
		Expect(173);
		clause = new DitherClause();
		if (lookahead.kind == 174) {
			Get();
			clause.Halftone = true; clause.ErrorDiffusion = false;
		} else if (lookahead.kind == 175) {
			Get();
			clause.Halftone = false; clause.ErrorDiffusion = true;
		} else Error(638);
	}

	/// <summary>
	/// Parses repeated raster (kind 168) and vector (kind 172) settings after a required kind 126.
	/// sawclause records that a kind 126 token was just read, so the matching ...TransparencySeen
	/// flag is set only for the first setting after each 126.
	/// </summary>
	void TransparencyClause(out TransparencyClause clause) {
		bool sawclause = false;
		Expect(126);
		clause = new TransparencyClause();
		sawclause=true;
		while (lookahead.kind == 126 || lookahead.kind == 168 || lookahead.kind == 172) {
			if (lookahead.kind == 126) {
				Get();
				sawclause=true;
			} else if (lookahead.kind == 168) {
				Get();
				// For tokens 126 168 169 172 171, RasterTransparencySeen is set but
				// VectorTransparencySeen is not. For 126 168 169 126 172 171, both are set.
				if(sawclause) { clause.RasterTransparencySeen = true; sawclause=false; }
				if (lookahead.kind == 169) {
					Get();
					// The three raster modes exclude each other: each choice sets one flag and
					// clears the other two, so the last mode read wins. The vector modes below
					// work the same way with two flags.
					clause.RasterDevice = true; clause.RasterROP = false; clause.RasterInternal = false;
				} else if (lookahead.kind == 170) {
					Get();
					clause.RasterDevice = false; clause.RasterROP = true; clause.RasterInternal = false;
				} else if (lookahead.kind == 171) {
					Get();
					clause.RasterDevice = false; clause.RasterROP = false; clause.RasterInternal = true;
				} else Error(639);
			} else {
				Get();
				if(sawclause) { clause.VectorTransparencySeen = true; sawclause=false; }
				if (lookahead.kind == 169) {
					Get();
					clause.VectorDevice = true; clause.VectorInternal = false;
				} else if (lookahead.kind == 171) {
					Get();
					clause.VectorDevice = false; clause.VectorInternal = true;
				} else Error(640);
			}
		}
	}

	/// <summary>
	/// Parses one legend layer. It must start with kind 148 (Prev) or a layer expression, else
	/// Error(641); optional settings then follow in any order while the lookahead is in set 40.
	/// </summary>
	void LegendLayerClause(out LegendLayerClause clause) {
		Expect(113);
		Expression layerid=null;
		OnOffClause onoffexpr=null;
		clause = new LegendLayerClause();
		Expression titleexpr=null;
		Expression subtitleexpr=null;
		Expression fontexpr=null;
		LegendLayerRangeClause rangeexpr;
		Expression exp=null;
		
		
		if (lookahead.kind == 148) {
			Get();
			clause.Prev = true; 
		} else if (StartOf(7)) {
			Expression(out layerid);
			clause.LayerIdOrName=layerid;
		} else Error(641);
		while (StartOf(40)) {
			switch (lookahead.kind) {
			case 75: {
				Get();
				OnOffClause(out onoffexpr);
				clause.Display=onoffexpr;
				break;
			}
			case 149: {
				Get();
				OnOffClause(out onoffexpr);
				clause.Shades=onoffexpr;
				break;
			}
			case 150: {
				Get();
				OnOffClause(out onoffexpr);
				clause.Lines=onoffexpr;
				break;
			}
			case 151: {
				Get();
				OnOffClause(out onoffexpr);
				clause.Symbols=onoffexpr;
				break;
			}
			case 152: {
				Get();
				OnOffClause(out onoffexpr);
				clause.Count=onoffexpr;
				break;
			}
			// Title and subtitle form one unit: kind 153, an auto marker (98) or a string, and an
			// optional font. Kind 154 is then required before the subtitle, which offers the same
			// choice. Both fonts reuse fontexpr, and each is stored as soon as it is read.
			case 153: {
				Get();
				if (lookahead.kind == 98) {
					Get();
					clause.TitleAuto = true; 
				} else if (StartOf(14)) {
					StringExpression(out titleexpr);
					clause.Title=titleexpr;
				} else Error(642);
				if (lookahead.kind == 57) {
					FontClause(out fontexpr);
					clause.TitleFont=fontexpr;
				}
				Expect(154);
				if (lookahead.kind == 98) {
					Get();
					clause.SubTitleAuto = true; 
				} else if (StartOf(14)) {
					StringExpression(out subtitleexpr);
					clause.SubTitle=subtitleexpr;
				} else Error(643);
				if (lookahead.kind == 57) {
					FontClause(out fontexpr);
					clause.SubTitleFont=fontexpr;
				}
				break;
			}
			case 155: {
				Get();
				Expect(156);
				if (lookahead.kind == 157) {
					Get();
					clause.StyleSize=StyleSize.CustomStyles;
				} else if (lookahead.kind == 158) {
					Get();
					clause.StyleSize=StyleSize.OriginalStyles;
				} else Error(644);
				break;
			}
			case 159: {
				Get();
				Expression(out exp);
				clause.Columns=exp;
				break;
			}
			case 160: {
				Get();
				OnOffClause(out onoffexpr);
				clause.Ascending=onoffexpr;
				break;
			}
			case 161: {
				Get();
				if (lookahead.kind == 160) {
					Get();
					clause.Order=OrderOption.ascending;
				} else if (lookahead.kind == 162) {
					Get();
					clause.Order=OrderOption.by_region;
				} else if (lookahead.kind == 163) {
					Get();
					clause.Order=OrderOption.by_site;
				} else Error(645);
				break;
			}
			// Ranges take an optional font, then at least one range clause, with further ranges
			// separated by kind 11. Each range is passed to AddRange instead of replacing earlier
			// ones.
			case 164: {
				Get();
				clause.Ranges = true;
				if (lookahead.kind == 57) {
					FontClause(out fontexpr);
					clause.RangesFont=fontexpr;
				}
				LegendLayerRangeClause(out rangeexpr);
				clause.AddRange(rangeexpr);
				while (lookahead.kind == 11) {
					Get();
					LegendLayerRangeClause(out rangeexpr);
					clause.AddRange(rangeexpr);
				}
				break;
			}
			case 154: case 156: case 157: case 158: case 162: case 163: {
				break;
			}
			}
		}
	}

	/// <summary>
	/// Parses a range entry, which has no leading keyword. It may read no settings at all and
	/// return an empty clause when the next token is outside set 41. Display and title keep their
	/// last value, and Auto stays true once set.
	/// </summary>
	void LegendLayerRangeClause(out LegendLayerRangeClause clause) {
		OnOffClause onoffexpr=null;
		clause = new LegendLayerRangeClause();
		Expression titleexpr=null;
		
		
		while (StartOf(41)) {
			if (lookahead.kind == 75) {
				Get();
				OnOffClause(out onoffexpr);
				clause.Display=onoffexpr;
			} else if (lookahead.kind == 98) {
				Get();
				clause.Auto = true; 
			} else if (StartOf(14)) {
				StringExpression(out titleexpr);
				clause.Title=titleexpr;
			} else Error(646);
		}
	}

	/// <summary>
	/// Parses margins after kind 165. The four sides take numeric expressions; any other token in
	/// set 42 is consumed, and the string expression after it is stored as Units.
	/// </summary>
	void MarginsClause(out MarginsClause margins) {
		Expect(165);
		Expression exp=null;
		margins = new MarginsClause();
		while (StartOf(42)) {
			if (lookahead.kind == 138) {
				Get();
				NumericExpression(out exp);
				margins.Left=exp;  
			} else if (lookahead.kind == 139) {
				Get();
				NumericExpression(out exp);
				margins.Right=exp;
			} else if (lookahead.kind == 166) {
				Get();
				NumericExpression(out exp);
				margins.Top=exp;
			} else if (lookahead.kind == 167) {
				Get();
				NumericExpression(out exp);
				margins.Bottom=exp;
			} else {
				Get();
				StringExpression(out exp);
				margins.Units=exp;
			}
		}
	}

	/// <summary>
	/// Parses printer settings after kind 176. Kind 109 alone selects the default printer and
	/// nothing else is read; otherwise settings are read in any order while the lookahead is in set
	/// 44. A token in neither branch reports Error(649).
	/// </summary>
	void PrinterClause(out PrinterClause printer) {
		Expect(176);
		Expression printerName=null;
		Expression copies=null;
		printer = new PrinterClause();
		Expression expr;
		OnOffClause onoffexpr=null;
		DitherClause dexpr=null;
		TransparencyClause trexpr=null;
		MarginsClause marginexpr=null;
		
		
		if (lookahead.kind == 109) {
			Get();
			printer.DefaultPrinter = true; 
		} else if (StartOf(43)) {
			while (StartOf(44)) {
				switch (lookahead.kind) {
				case 137: {
					Get();
					// Orientation flags are set as an exclusive pair, and so are the method flags
					// below. An unknown token here reports Error(647) and leaves both flags
					// unchanged.
					if (lookahead.kind == 178) {
						Get();
						printer.Portrait = true; printer.Landscape = false; 
					} else if (lookahead.kind == 179) {
						Get();
						printer.Portrait = false; printer.Landscape = true; 
					} else Error(647);
					break;
				}
				case 177: {
					Get();
					StringExpression(out printerName);
					printer.PrinterName=printerName; 
					break;
				}
				case 146: {
					Get();
					OnOffClause(out onoffexpr);
					printer.Border=onoffexpr; 
					break;
				}
				case 147: {
					Get();
					OnOffClause(out onoffexpr);
					printer.TrueColor =onoffexpr; 
					break;
				}
				case 180: {
					Get();
					NumericExpression(out copies);
					printer.Copies=copies;
					break;
				}
				case 181: {
					Get();
					NumericExpression(out expr);
					printer.Papersize=expr;
					break;
				}
				case 173: {
					DitherClause(out dexpr);
					printer.Dither=dexpr;
					break;
				}
				case 182: {
					Get();
					if (lookahead.kind == 169) {
						Get();
						printer.MethodDevice = true; printer.MethodEMF = false; 
					} else if (lookahead.kind == 183) {
						Get();
						printer.MethodDevice = false; printer.MethodEMF = true; 
					} else Error(648);
					break;
				}
				case 126: {
					TransparencyClause(out trexpr);
					printer.Transparency=trexpr;
					break;
				}
				case 165: {
					MarginsClause(out marginexpr);
					printer.Margins=marginexpr;
					break;
				}
				// Kind 184 must be followed by kind 185 before the on/off value.
				case 184: {
					Get();
					Expect(185);
					OnOffClause(out onoffexpr);
					printer.ScalePatterns=onoffexpr;
					break;
				}
				case 178: case 179: case 183: {
					break;
				}
				}
			}
		} else Error(649);
	}

	/// <summary>
	/// Both parts are optional and come in a fixed order: a point collection if the lookahead is
	/// kind 2, then a symbol if it is kind 56. With neither present the clause is returned empty.
	/// </summary>
	void MultipointClause(out MultipointClause clause) {
		clause = new MultipointClause();
		if (lookahead.kind == 2) {
			PointCollectionClause pointclause = null;
			PointCollectionClause(out pointclause);
			clause.Points=pointclause;
		}
		if (lookahead.kind == 56) {
			Expression exp=null;
			SymbolClause(out exp);
			clause.Symbol=exp;
		}
	}

	/// <summary>
	/// Reads a count from the kind 2 token, then exactly that many coordinates: a count of 3 reads
	/// three coordinate pairs, and 0 or a negative count reads none. int.Parse throws if the token
	/// text is not a valid Int32.
	/// </summary>
	void PointCollectionClause(out PointCollectionClause clause) {
		clause = new PointCollectionClause();
		Expect(2);
		int numPoints=int.Parse(token.val);
		CoordinateClause coordClause = null;
		// The count is kept as an IntegerConst alongside the points themselves.
		clause.NumPoints=new IntegerConst(numPoints);
		for (int i=0; i < numPoints; i++) {
			CoordinateClause(out coordClause);
			clause.AddPoint(coordClause);
		}
	}

	/// <summary>
	/// A region is a count N followed by N point collections, each with its own point count. For 2
	/// followed by collections of 4 and 3 points, it reads seven coordinates in total. Pen, brush
	/// and center may then follow in any order, and the last one read is kept.
	/// </summary>
	void RegionClause(out RegionClause clause) {
		clause = null;
		Expect(2);
		int numOfCollections=int.Parse(token.val);
		clause = new RegionClause(new IntegerConst(numOfCollections));
		PointCollectionClause pointCollClause = null;
		for (int i = 0; i < numOfCollections; i++) {
			PointCollectionClause(out pointCollClause);
			clause.AddPointCollection(pointCollClause);
		}
		while (lookahead.kind == 53 || lookahead.kind == 55 || lookahead.kind == 142) {
			if (lookahead.kind == 53) {
				Expression pen=null;
				PenClause(out pen);
				clause.Pen=pen;
			} else if (lookahead.kind == 55) {
				Expression brush;
				BrushClause(out brush);
				clause.Brush=brush;
			} else {
				CenterClause centerClause=null;
				CenterClause(out centerClause);
				clause.Center=centerClause;
			}
		}
	}

	/// <summary>
	/// Reads kind 142 followed by a single coordinate pair.
	/// </summary>
	void CenterClause(out CenterClause clause) {
		clause=null;
		CoordinateClause coordClause=null;
		Expect(142);
		CoordinateClause(out coordClause);
		clause = new CenterClause(coordClause);
	}

	/// <summary>
	/// A polyline either starts with kind 186 and a section count and reads that many point
	/// collections, or starts directly with one point collection (kind 2). Any other start reports
	/// Error(650). Pen settings and the smooth marker (187) may then follow in any order.
	/// </summary>
	void PlineClause(out PlineClause clause) {
		clause = new PlineClause();
		PointCollectionClause pointColl=null;
		Expression exp;
		
		if (lookahead.kind == 186) {
			Get();
			Expect(2);
			int numOfCollections=int.Parse(token.val);
			clause.NumSections=new IntegerConst(numOfCollections);
			for (int i = 0; i < numOfCollections; i++) {
				PointCollectionClause(out pointColl);
				clause.AddPointCollection(pointColl);
			}
		} else if (lookahead.kind == 2) {
			PointCollectionClause(out pointColl);
			clause.AddPointCollection(pointColl);
		} else Error(650);
		while (lookahead.kind == 53 || lookahead.kind == 187) {
			if (lookahead.kind == 53) {
				PenClause(out exp);
				clause.Pen=exp;
			} else {
				Get();
				clause.Smooth=true;
			}
		}
	}

	/// <summary>
	/// After kind 188 it reads either an integer expression after kind 85 or a variable name after
	/// kind 189, and calls the matching constructor. On Error(651) clause stays null and callers
	/// receive null.
	/// </summary>
	void IntoWinOrVarClause(out IntoWinOrVarClause clause) {
		clause = null;
		Expression exp=null;
		VariableRef var=null;
		Expect(188);
		if (lookahead.kind == 85) {
			Get();
			IntegerExpression(out exp);
			clause = new IntoWinOrVarClause(exp);
		} else if (lookahead.kind == 189) {
			Get();
			VariableName(out var);
			clause = new IntoWinOrVarClause(var);
		} else Error(651);
	}

	/// <summary>
	/// The sequence 190 97 string 191 string 63 must appear in full. A count from a kind 2 token
	/// then decides how many colon-separated name-value pairs are read.
	/// </summary>
	void InterpolateClause(out InterpolateClause clause) {
		clause = null;
		Expression fileExp=null,colExp=null;
		
		Expect(190);
		Expect(97);
		StringExpression(out fileExp);
		Expect(191);
		StringExpression(out colExp);
		Expect(63);
		Expect(2);
		int numOfClauses=int.Parse(token.val);
		clause = new InterpolateClause(fileExp, colExp, new IntegerConst(numOfClauses));
		NameValuePairColon nameValPr=null;
		for (int i=0; i<numOfClauses; i++) {
			NameValuePairColon(out nameValPr);
			clause.AddParameter(nameValPr);
		}
	}

	/// <summary>
	/// The name is a string expression, separated from a general value expression by kind 51.
	/// NameValuePair below uses kind 26 as the separator instead.
	/// </summary>
	void NameValuePairColon(out NameValuePairColon nameValuePair) {
		nameValuePair = null;
		Expression nameExp=null,valueExp=null;
		
		StringExpression(out nameExp);
		Expect(51);
		Expression(out valueExp);
		nameValuePair = new NameValuePairColon(nameExp, valueExp);
	}

	void NameValuePair(out NameValuePair nameValuePair) {
		nameValuePair = null; 
		Expression nameExp=null,valueExp=null;
		
		StringExpression(out nameExp);
		Expect(26);
		Expression(out valueExp);
		nameValuePair = new NameValuePair(nameExp, valueExp);
	}

	/// <summary>
	/// Same as NameValuePair except that the name is parsed as an identifier expression; both build
	/// a NameValuePair.
	/// </summary>
	void IdentifierNameValuePair(out NameValuePair nameValuePair) {
		nameValuePair = null; 
		Expression nameExp=null,valueExp=null;
		
		IdentifierExpression(out nameExp);
		Expect(26);
		Expression(out valueExp);
		nameValuePair = new NameValuePair(nameExp, valueExp);
	}

	/// <summary>
	/// Parses one option per call and writes it into the command passed in instead of returning a
	/// clause. Kinds 192 and 95 both read an expression, tagged Individual and Primary
	/// respectively. Any other token reports Error(652).
	/// </summary>
	void RedistricterWithClause(CreateRedistricterCommand s) {
		if (lookahead.kind == 152) {
			Get();
			s.Count = true;
		} else if (lookahead.kind == 55) {
			Get();
			s.Brush = true;
		} else if (lookahead.kind == 56) {
			Get();
			s.Symbol = true;
		} else if (lookahead.kind == 53) {
			Get();
			s.Pen = true;
		} else if (lookahead.kind == 95 || lookahead.kind == 192) {
			Expression exp = null;
			if (lookahead.kind == 192) {
				Get();
				Expression(out exp);
				s.AddColumnExpression(exp, RedistricterExpressionType.Individual);
			} else {
				Get();
				Expression(out exp);
				s.AddColumnExpression(exp, RedistricterExpressionType.Primary);
			}
		} else Error(652);
	}



} // end MBParser
}
