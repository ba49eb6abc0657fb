/*
 * Builds MapBasic command statements from the token stream for the Shade, StatusBar, Stop,
 * Terminate, Unlink, Update, Write, Add (cartographic frame, column, map) and Alter (button,
 * button pad, cartographic frame, control, menu) commands. Each method follows one pattern. It
 * consumes tokens through `Expect`, `Get` and the shared `lookahead`/`token` fields, calls other
 * grammar methods that return sub-expressions through out parameters, copies those into a command
 * object, and assigns that object to its out statement. After `Error(n)` no method returns early;
 * parsing continues with the next check. A method that starts with `statement = null` and reaches
 * an error branch before creating its command leaves the statement null.
 */
using System;
using System.Collections;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;


namespace TeltaTro.MapBasic {

public partial class MBParser : IParser {

  /// <summary>
  /// Reads a prefix common to all six variants: an optional window id, either the kind 252 flag or
  /// a source expression, an optional column list and an optional object-type filter. It then
  /// switches on the next token to pick the variant, and passes the same five prefix values to that
  /// variant's command constructor.
  /// </summary>
  private void ShadeCommand(out Statement statement) {
    Expect(452);
    // Stays null when no variant token matches and the switch reaches `Error(603)`.
    statement = null;
    Expression expr = null;
    // These locals are shared by all the switch branches. Each branch reads only the ones it
    // parses, and the rest keep their initial null or false values.
    bool fDistinct = false;
    Expression sqlExpression = null;
    Expression whereExpression = null;
    ArrayList columnList = new ArrayList();
    Expression forObjectsOfType = null;
    Expression floatArray = null;
    Expression styleArray = null;
    Expression mindata = null;
    Expression maxdata = null;
    Expression findata = null;
    Expression mDotValue = null;
    Expression mDotSize = null;
    Expression mColor = null;
    Expression mChartSize = null;
    Expression mUnitName = null;
    Expression mUnitNameForChart = null;
    Expression mMaxValue = null;
    Expression mVarySizeBy = null;
    Expression mWidth = null;
    Expression mUnitNameForWidth = null;
    bool half = false;
    bool normalized  = false;
    bool stacked     = false;
    bool fixedSize   = false;
    bool barSet      = false;
    Expression mAngle = null;
    Expression fPen= null;
    Expression fLine= null;
    Expression fBrush= null;
    Expression fSymbol= null;
    Expression mBarFrameBrush = null;
    RelativePositionClause fPosition = null;
    OnOffClause gbOnOffClause = null;
    HiddenShadeClause vsHiddenShadeClause = null;
    // The window id is optional; without token kind 85, `expr` stays null in the constructor call.
    if (lookahead.kind == 85) {
      Get();
      IntegerExpression(out expr);
    }
    // Either kind 252 sets `fDistinct`, or an expression fills `sqlExpression`, never both. After
    // `Error(598)` both keep their defaults.
    if (lookahead.kind == 252) {
      Get();
      fDistinct = true; 
    } else if (StartOf(7)) {
      Expression(out sqlExpression);
    } else Error(598);
    // The list is comma separated and each expression is appended in source order. Although the
    // variable is named `whereExpression`, each value is stored as a column entry. Without kind 97
    // the list passed to the constructor is empty.
    if (lookahead.kind == 97) {
      Get();
      Expression(out whereExpression);
      columnList.Add(whereExpression); 
      while (lookahead.kind == 11) {
        Get();
        Expression(out whereExpression);
        columnList.Add(whereExpression); 
      }
    }
    if (lookahead.kind == 290) {
      Get();
      Expression(out forObjectsOfType);
    }
    switch (lookahead.kind) {
    case 164: {
      Get();
      ShadeRangesCommand sr = new ShadeRangesCommand(expr, fDistinct, columnList, sqlExpression, forObjectsOfType); 
      // Kind 529 sets `ApplySet` before the setting is read. Kinds 93, 156 and 77 map to
      // `ShadeBoth`, `ShadeTemporary` and `ShadePermanent`. On `Error(599)` `ApplySet` is still
      // true while `ApplySetting` is left unassigned.
      if (lookahead.kind == 529) {
        Get();
        sr.ApplySet = true;
        if (lookahead.kind == 93) {
          Get();
          sr.ApplySetting = ShadingSetting.ShadeBoth ; 
        } else if (lookahead.kind == 156) {
          Get();
          sr.ApplySetting = ShadingSetting.ShadeTemporary ; 
        } else if (lookahead.kind == 77) {
          Get();
          sr.ApplySetting = ShadingSetting.ShadePermanent ; 
        } else Error(599);
      }
      // Follows the same three-way mapping as the apply clause, then reads a style clause. Only
      // its line, brush and symbol outputs are copied into the `Use` properties.
      if (lookahead.kind == 87) {
        Get();
        sr.UseSet = true;
        if (lookahead.kind == 93) {
          Get();
          sr.UseSetting = ShadingSetting.ShadeBoth ; 
        } else if (lookahead.kind == 156) {
          Get();
          sr.UseSetting = ShadingSetting.ShadeTemporary ; 
        } else if (lookahead.kind == 77) {
          Get();
          sr.UseSetting = ShadingSetting.ShadePermanent ; 
        } else Error(600);
        PenLineBrushSymbolClause(out fPen, out fLine, out fBrush, out fSymbol);
        sr.BrushClauseUse = fBrush;
        sr.LineClauseUse = fLine;
        sr.SymbolClauseUse = fSymbol;
      }
      // Needs kind 189 before each of the two named factors, with kind 155 between them. Both
      // arrays are stored only after the whole clause has been parsed.
      if (lookahead.kind == 196) {
        Get();
        Expect(189);
        NamedFactor(out floatArray);
        Expect(155);
        Expect(189);
        NamedFactor(out styleArray);
        sr.FloatArray = floatArray; 
        sr.StyleArray = styleArray; 
      }
      // One range entry per iteration while the lookahead is in set 17. A comma before an entry is
      // optional. Each entry's min/max pair from `ColonPair` and its styles are appended in order
      // through `AddRangeSettings`.
      while (StartOf(17)) {
        if (lookahead.kind == 11) {
          Get();
        }
        fPen = null; fBrush = null; fLine = null; fSymbol = null; 
        ColonPair(out mindata, out maxdata);
        PenLineBrushSymbolClause(out fPen, out fLine, out fBrush, out fSymbol);
        sr.AddRangeSettings(mindata, maxdata, fPen, fLine, fBrush, fSymbol ); 
      }
      // `DefaultSeen` marks that the default clause was present, so a consumer can tell it apart
      // from a clause whose style outputs came back null.
      if (lookahead.kind == 109) {
        Get();
        sr.DefaultSeen = true; 
        PenLineBrushSymbolClause(out fPen, out fLine, out fBrush, out fSymbol);
        sr.DefaultPen = fPen;
        sr.DefaultLine = fLine;
        sr.DefaultBrush = fBrush;
        sr.DefaultSymbol = fSymbol; 
      }
      // Kind 155 also appears inside the array clause above, but there it is consumed after kind
      // 196. So reaching this check means a style-replace clause, which needs kind 530 next.
      if (lookahead.kind == 155) {
        Get();
        Expect(530);
        OnOffClause(out  gbOnOffClause );
        sr.StyleReplace = gbOnOffClause; 
      }
      // Kind 86 is left as the lookahead, so `HiddenShadeClause` starts on it.
      if (lookahead.kind == 86) {
        HiddenShadeClause(out vsHiddenShadeClause);
        sr.HiddenClause = vsHiddenShadeClause; 
      }
      statement = sr; 
      break;
    }
    case 206: {
      Get();
      // Unlike ranges, each entry is a single value expression followed by its styles, appended
      // through `AddValuesSettings`.
      ShadeValuesCommand sv = new ShadeValuesCommand(expr, fDistinct, columnList, sqlExpression, forObjectsOfType); 
      if (lookahead.kind == 529) {
        Get();
        sv.ApplySet = true;
        if (lookahead.kind == 93) {
          Get();
          sv.ApplySetting = ShadingSetting.ShadeBoth ; 
        } else if (lookahead.kind == 156) {
          Get();
          sv.ApplySetting = ShadingSetting.ShadeTemporary ; 
        } else if (lookahead.kind == 77) {
          Get();
          sv.ApplySetting = ShadingSetting.ShadePermanent ; 
        } else Error(601);
      }
      while (StartOf(17)) {
        if (lookahead.kind == 11) {
          Get();
        }
        findata = null; fPen = null; fBrush = null; fLine = null; fSymbol = null; 
        Expression(out findata);
        PenLineBrushSymbolClause(out fPen, out fLine, out fBrush, out fSymbol);
        sv.AddValuesSettings(findata, fPen, fLine, fBrush, fSymbol ); 
      }
      if (lookahead.kind == 109) {
        Get();
        sv.DefaultSeen = true; 
        PenLineBrushSymbolClause(out fPen, out fLine, out fBrush, out fSymbol);
        sv.DefaultPen = fPen;
        sv.DefaultLine = fLine;
        sv.DefaultBrush = fBrush;
        sv.DefaultSymbol = fSymbol; 
      }
      if (lookahead.kind == 155) {
        Get();
        Expect(530);
        OnOffClause(out  gbOnOffClause );
        sv.StyleReplace = gbOnOffClause; 
      }
      // A second occurrence of the style-replace clause is accepted as well, and its result
      // replaces the `StyleReplace` value set just above.
      if (lookahead.kind == 155) {
        Get();
        Expect(530);
        OnOffClause(out  gbOnOffClause );
        sv.StyleReplace = gbOnOffClause; 
      }
      if (lookahead.kind == 86) {
        HiddenShadeClause(out vsHiddenShadeClause);
        sv.HiddenClause = vsHiddenShadeClause; 
      }
      statement = sv; 
      break;
    }
    case 531: {
      Get();
      // The dot value is required. The dot size follows either kind 51 directly, or kind 532 or
      // 533 (`IsCircle` true or false) and then kind 143. On the kind 51 path `IsCircle` is never
      // assigned.
      ShadeDensityCommand sd = new ShadeDensityCommand(expr, fDistinct, columnList, sqlExpression, forObjectsOfType); 
      Expression(out mDotValue);
      sd.DotValue = mDotValue; 
      if (lookahead.kind == 51) {
        Get();
        Expression(out mDotSize);
        sd.DotSize = mDotSize; 
      } else if (lookahead.kind == 532 || lookahead.kind == 533) {
        if (lookahead.kind == 532) {
          Get();
          sd.IsCircle = true; 
        } else {
          Get();
          sd.IsCircle = false; 
        }
        Expect(143);
        Expression(out mDotSize);
        sd.DotSize = mDotSize; 
      } else Error(602);
      // The color is optional and read only after kind 93.
      if (lookahead.kind == 93) {
        Get();
        Expression(out mColor);
        sd.Color = mColor; 
      }
      if (lookahead.kind == 86) {
        HiddenShadeClause(out vsHiddenShadeClause);
        sd.HiddenClause = vsHiddenShadeClause; 
      }
      statement = sd; 
      break;
    }
    case 534: {
      Get();
      // Requires min value, kind 51, min size, then max value, kind 51, max size. `findata`
      // carries both sizes, so `MinValueSymbolSize` must be stored before the second size is
      // parsed into the same variable.
      ShadeGraduatedCommand sg = new ShadeGraduatedCommand(expr, fDistinct, columnList, sqlExpression, forObjectsOfType); 
      Expression(out mindata);
      Expect(51);
      Expression(out findata);
      sg.MinValue = mindata;
      sg.MinValueSymbolSize = findata;
      Expression(out maxdata);
      Expect(51);
      Expression(out findata);
      // A symbol clause can follow the max size with no keyword of its own. Kind 56 is left for
      // `SymbolClause` to consume.
      if (lookahead.kind == 56) {
        SymbolClause(out fSymbol);
      }
      sg.MaxValue = maxdata;
      sg.MaxValueSymbolSize = findata;
      // `fSymbol` is still null from its declaration unless the `SymbolClause` call above ran, so
      // `Symbol` is assigned only when a clause was written.
      if (fSymbol != null) {
      
      	sg.Symbol = fSymbol;
      
      }
      // The `fSymbol` variable is reused for the kind 90 clause only after `Symbol` has already
      // taken the earlier value.
      if (lookahead.kind == 90) {
        Get();
        SymbolClause(out fSymbol);
        sg.InflectSymbol = fSymbol; 
      }
      // The vary-size option needs the fixed tokens 320, 156 and 92 before its expression.
      // `VarySet` records that the option was present.
      if (lookahead.kind == 320) {
        Get();
        Expect(156);
        Expect(92);
        Expression(out mVarySizeBy);
        sg.VarySet = true;
        sg.VarySizeBy = mVarySizeBy;
      }
      if (lookahead.kind == 86) {
        HiddenShadeClause(out vsHiddenShadeClause);
        sg.HiddenClause = vsHiddenShadeClause; 
      }
      statement = sg; 
      break;
    }
    case 535: 
    case 536: {
      // Both case labels enter here. Kind 535 sets `Half` and must be followed by kind 536, while
      // a bare 536 gives a full pie.
      if (lookahead.kind == 535) {
        Get();
        half = true; 
      }
      Expect(536);
      ShadePieCommand sp = new ShadePieCommand(expr, fDistinct, columnList, sqlExpression, forObjectsOfType); 
      sp.Half = half;
      // Angle (110), counter (537) and fixed (237) are each optional but accepted only in this
      // order and only once.
      if (lookahead.kind == 110) {
        Get();
        Expression(out mAngle);
        sp.Angle = mAngle; 
      }
      if (lookahead.kind == 537) {
        Get();
        sp.Counter = true; 
      }
      if (lookahead.kind == 237) {
        Get();
        sp.Fixed = true; 
      }
      // The remaining options may come in any order and may repeat. A repeated scalar option
      // overwrites the earlier one, while brush lists accumulate.
      while (StartOf(18)) {
        switch (lookahead.kind) {
        // The chart size needs kind 156 after 94. A unit (70), a max value (91 then 117) and a
        // vary-size option may follow, in that order only.
        case 94: {
          Get();
          Expect(156);
          Expression(out mChartSize);
          sp.ChartSize = mChartSize; 
          if (lookahead.kind == 70) {
            Get();
            Expression(out mUnitName);
            sp.UnitName = mUnitName; 
          }
          if (lookahead.kind == 91) {
            Get();
            Expect(117);
            Expression(out mMaxValue);
            sp.MaxValue = mMaxValue; 
          }
          if (lookahead.kind == 320) {
            Get();
            Expect(156);
            Expect(92);
            Expression(out mVarySizeBy);
            sp.VarySet = true;
            sp.VarySizeBy = mVarySizeBy;
          }
          break;
        }
        case 146: {
          Get();
          PenClause(out fPen);
          sp.BorderPen = fPen; 
          break;
        }
        case 130: {
          RelativePositionClause(out fPosition);
          sp.Position = fPosition; 
          break;
        }
        // Any other token in set 18 is consumed here as the start of a brush list. Every
        // comma-separated brush clause is appended through `AddBrush`, so two such lists add up
        // rather than replace each other.
        default: {
          Get();
          BrushClause(out fBrush);
          sp.AddBrush(fBrush); 
          while (lookahead.kind == 11) {
            Get();
            BrushClause(out fBrush);
            sp.AddBrush(fBrush); 
          }
          break;
        }
        }
      }
      if (lookahead.kind == 86) {
        HiddenShadeClause(out vsHiddenShadeClause);
        sp.HiddenClause = vsHiddenShadeClause; 
      }
      statement = sp; 
      break;
    }
    case 242: 
    case 539: {
      // Kind 242 alone sets `BarSet` and may be followed by 538 for `Normalized`. Kind 539 sets
      // `Stacked`, requires 242 next and may add 237 for `Fixed`. For example, 539 242 237 gives
      // Stacked and Fixed true while BarSet and Normalized stay false.
      if (lookahead.kind == 242) {
        Get();
        barSet = true; 
        if (lookahead.kind == 538) {
          Get();
          normalized = true; 
        }
      } else {
        Get();
        stacked = true; 
        Expect(242);
        if (lookahead.kind == 237) {
          Get();
          fixedSize = true; 
        }
      }
      ShadeBarCommand sb = new ShadeBarCommand(expr, fDistinct, columnList, sqlExpression, forObjectsOfType); 
      sb.Normalized = normalized;
      sb.Stacked = stacked;
      sb.Fixed = fixedSize;
      sb.BarSet = barSet;
      // Options in set 19 can appear in any order. Later scalar values overwrite earlier ones, and
      // brush lists after kind 155 accumulate through `AddBrush`.
      while (StartOf(19)) {
        switch (lookahead.kind) {
        case 94: {
          Get();
          Expect(156);
          Expression(out mChartSize);
          sb.ChartSize = mChartSize; 
          if (lookahead.kind == 70) {
            Get();
            Expression(out mUnitNameForChart);
            sb.UnitNameForChart = mUnitNameForChart; 
          }
          if (lookahead.kind == 91) {
            Get();
            Expect(117);
            Expression(out mMaxValue);
            sb.MaxValue = mMaxValue; 
          }
          if (lookahead.kind == 320) {
            Get();
            Expect(156);
            Expect(92);
            Expression(out mVarySizeBy);
            sb.VarySet = true;
            sb.VarySizeBy = mVarySizeBy;
          }
          break;
        }
        case 146: {
          Get();
          PenClause(out fPen);
          sb.BorderPen = fPen; 
          break;
        }
        // The frame brush goes into its own property and is not added to the brush list.
        case 195: {
          Get();
          BrushClause(out mBarFrameBrush);
          sb.FrameBrush = mBarFrameBrush; 
          break;
        }
        // The width has an optional unit (kind 70), stored apart from the chart-size unit.
        case 143: {
          Get();
          Expression(out mWidth);
          sb.Width = mWidth; 
          if (lookahead.kind == 70) {
            Get();
            Expression(out mUnitNameForWidth);
            sb.UnitNameForWidth = mUnitNameForWidth; 
          }
          break;
        }
        case 130: {
          RelativePositionClause(out fPosition);
          sb.Position = fPosition; 
          break;
        }
        case 155: {
          Get();
          BrushClause(out fBrush);
          sb.AddBrush(fBrush); 
          while (lookahead.kind == 11) {
            Get();
            BrushClause(out fBrush);
            sb.AddBrush(fBrush); 
          }
          break;
        }
        }
      }
      if (lookahead.kind == 86) {
        HiddenShadeClause(out vsHiddenShadeClause);
        sb.HiddenClause = vsHiddenShadeClause; 
      }
      statement = sb; 
      break;
    }
    default: Error(603); break;
    }
  }

  /// <summary>
  /// Parses any number of status bar options in any order. Every boolean flag has a matching
  /// `...Set` flag, so an option that was never written can be told apart from one written as
  /// false.
  /// </summary>
  private void StatusBarCommand(out Statement statement) {
    Expect(540);
    Expression eMessageExpression = null;
    // The type needs its full namespace name because inside this class the simple name
    // `StatusBarCommand` refers to this method. The same applies to the other command types
    // created under a method of the same name.
    TeltaTro.MapBasic.Program.StatusBarCommand statusBarCommand = new TeltaTro.MapBasic.Program.StatusBarCommand();
    while (StartOf(20)) {
      switch (lookahead.kind) {
      case 235: {
        Get();
        statusBarCommand.bShowStatusBarSet = true;  statusBarCommand.bShowStatusBar = true; 
        break;
      }
      case 236: {
        Get();
        statusBarCommand.bShowStatusBarSet = true;  statusBarCommand.bShowStatusBar = false;  
        break;
      }
      case 263: {
        Get();
        Expression(out eMessageExpression);
        statusBarCommand.Message = eMessageExpression; 
        break;
      }
      // Kind 541 selects the view-display popup. Any other token in set 20 is consumed as the
      // edit-layer keyword. Both then need kind 64 (true) or kind 74 (false).
      default: {
        if (lookahead.kind == 541) {
          Get();
          if (lookahead.kind == 64) {
            Get();
            statusBarCommand.bViewDisplayPopupSet = true;  statusBarCommand.bViewDisplayPopup = true;  
          } else if (lookahead.kind == 74) {
            Get();
            statusBarCommand.bViewDisplayPopupSet = true;  statusBarCommand.bViewDisplayPopup = false;  
          } else Error(604);
        } else {
          Get();
          if (lookahead.kind == 64) {
            Get();
            statusBarCommand.bEditLayerPopupSet = true;  statusBarCommand.bEditLayerPopup = true;  
          } else if (lookahead.kind == 74) {
            Get();
            statusBarCommand.bEditLayerPopupSet = true;  statusBarCommand.bEditLayerPopup = false;  
          } else Error(605);
        }
        break;
      }
      }
    }
    statement = statusBarCommand; 
  }

  private void StopCommand(out Statement statement) {
    Expect(543);
    statement = new TeltaTro.MapBasic.Program.StopCommand() ; 
  }

  /// <summary>
  /// Kind 459 must follow kind 544 before the id expression.
  /// </summary>
  private void TerminateCommand(out Statement statement) {
    Expect(544);
    Expect(459);
    Expression eTerminateId = null;
    Expression(out eTerminateId);
    statement = new TerminateApplicationCommand(eTerminateId) ; 
  }

  private void UnlinkCommand(out Statement statement) {
    Expect(545);
    Expression eTableAlias = null;
    Expression(out eTableAlias);
    statement = new TeltaTro.MapBasic.Program.UnlinkCommand(eTableAlias); 
  }

  /// <summary>
  /// Kind 85 selects the window form and a token in set 14 selects the table form. Each helper
  /// fills `statement` itself, so after `Error(606)` it stays null.
  /// </summary>
  private void UpdateCommand(out Statement statement) {
    Expect(546);
    statement = null;
    if (lookahead.kind == 85) {
      UpdateWindow(out statement);
    } else if (StartOf(14)) {
      UpdateTable(out statement);
    } else Error(606);
  }

  /// <summary>
  /// Kind 86 and the file expression are required. Each further comma-prefixed item is appended in
  /// order, and with no items the list passed on is empty.
  /// </summary>
  private void WriteCommand(out Statement statement) {
    Expect(427);
    Expression eFileExpression = null;
    ArrayList eArrayList = new ArrayList(); 
    Expression eDataItemExpression = null;
    Expect(86);
    Expression(out eFileExpression);
    while (lookahead.kind == 11) {
      Get();
      Expression(out eDataItemExpression);
      eArrayList.Add(eDataItemExpression); 
    }
    statement = new TeltaTro.MapBasic.Program.WriteCommand(eFileExpression, eArrayList ) ; 
  }


  /// <summary>
  /// Reads an optional window id and an optional custom flag, then any number of default clauses,
  /// then one or more frames. `Custom` must be parsed before the frames because every
  /// `FrameFromLayer` call receives it.
  /// </summary>
  private void AddCartographicFrameCommand(out Statement statement) 
  {
    statement = null; 
	Expression windowId = null;
    Expect(198);
    Expect(195);
    TeltaTro.MapBasic.Program.AddCartographicFrameCommand addCartographicFrameCommand = new TeltaTro.MapBasic.Program.AddCartographicFrameCommand(); 
    if (lookahead.kind == 85) {
      Get();
      IntegerExpression(out windowId );
      addCartographicFrameCommand.WindowId= windowId; 
    }
    if (lookahead.kind == 163) {
      Get();
      addCartographicFrameCommand.Custom = true; 
    }
    // Each default clause starts with 109 and 195 and sets exactly one of title (153), subtitle
    // (154), style (155) or border (146). A repeat of the same kind overwrites the earlier value.
    while (lookahead.kind == 109) {
      Get();
      Expect(195);
      StringWithFont vsStringWithFont = null;
      Expression borderPen = null;
      if (lookahead.kind == 153) {
        Get();
        StringWithFont(out vsStringWithFont);
        addCartographicFrameCommand.DefaultTitle = vsStringWithFont; 
      } else if (lookahead.kind == 154) {
        Get();
        StringWithFont(out vsStringWithFont);
        addCartographicFrameCommand.DefaultSubTitle = vsStringWithFont; 
      } else if (lookahead.kind == 155) {
        Get();
        StringWithFont(out vsStringWithFont);
        addCartographicFrameCommand.DefaultStyle = vsStringWithFont; 
      } else if (lookahead.kind == 146) {
        Get();
        PenClause(out borderPen);
        addCartographicFrameCommand.DefaultBorder = borderPen; 
      } else Error(607);
    }
    // The first frame is required. More are read while kind 195 follows, each appended through
    // `AddFrame` in order.
    FrameFromLayer mFrameFromLayer;
    FrameFromLayer(out mFrameFromLayer, addCartographicFrameCommand.Custom);
    addCartographicFrameCommand.AddFrame(mFrameFromLayer); 
    while (lookahead.kind == 195) {
      FrameFromLayer(out mFrameFromLayer, addCartographicFrameCommand.Custom);
      addCartographicFrameCommand.AddFrame(mFrameFromLayer); 
    }
    statement = addCartographicFrameCommand; 
  }


  /// <summary>
  /// Reads source, then column name and an optional data type inside tokens 9 and 10. After that it
  /// builds either a constant-values command (206) or a from-expression command (196). After
  /// `Error(609)` the statement stays null.
  /// </summary>
  private void AddColumnCommand(out Statement statement) {
    statement = null;
    // When no type is written, the column defaults to `FloatType.Ref`.
    TeltaTro.MapBasic.Symbols.DataType columnType = FloatType.Ref;
    Expression source;
    Expression columnName;
    Expect(193);
    IdentifierExpression(out source);
    Expect(9);
    IdentifierExpression(out columnName);
    if (StartOf(21)) {
      ColumnDataType(out columnType);
    }
    Expect(10);
    if (lookahead.kind == 206) {
      Get();
      Expression valExpr;
      AddColumnValuesCommand command = new AddColumnValuesCommand( source
                                                                  ,columnName
                                                                  ,columnType
                                                                 );
      
      // At least one constant is required. Every comma-separated constant is added in order.
      ConstantValue(out  valExpr);
      command.AddConstant(valExpr);
      while (lookahead.kind == 11) {
        Get();
        ConstantValue(out  valExpr);
        command.AddConstant(valExpr);
      }
      statement = command; 
    } else if (lookahead.kind == 196) {
      Expression fieldName;
      Expression expr = null;
      Expression sourceColumn = null;
      Expression destColumn = null;
      bool proportion = false;
      
      Get();
      IdentifierExpression(out fieldName);
      Expect(207);
      Expect(208);
      // The optional kind 209 after the fixed 207 208 pair sets `proportion`, but that flag
      // reaches the command only when the parsed expression turns out to be an `Aggregation`.
      if (lookahead.kind == 209) {
        Get();
        proportion = true; 
      }
      Expression(out expr);
      // The column type is stamped on the expression itself. For an `Aggregation` it is set again
      // through the cast, together with `Proportion`.
      expr.Type = columnType;
      if (expr is Aggregation)
      {
      	Aggregation agg =(Aggregation) expr;
      	agg.Type =  columnType;
      	agg.Proportion = proportion;
      }
      AddColumnFromCommand command = new AddColumnFromCommand( source
        ,columnName
        ,fieldName
        ,columnType
        ,expr);
       // `WhereSeen` is set as soon as kind 210 is read. The condition is then either a
       // destination/source column pair joined by kind 26, or one of the flags `Within` (38),
       // `Contains` (35) or `Intersects` (41). Kind 211 may add `Dynamic` to any of these.
       if (lookahead.kind == 210) {
        Get();
        command.WhereSeen = true; 
        if (StartOf(14)) {
          IdentifierExpression(out destColumn);
          command.DestinationColumn = destColumn;
          Expect(26);
          IdentifierExpression(out sourceColumn);
          command.SourceColumn = sourceColumn;
        } else if (lookahead.kind == 38) {
          Get();
          command.Within = true; 
        } else if (lookahead.kind == 35) {
          Get();
          command.Contains = true; 
        } else if (lookahead.kind == 41) {
          Get();
          command.Intersects = true; 
        } else Error(608);
        if (lookahead.kind == 211) {
          Get();
          command.Dynamic = true; 
        }
      }
      statement = command; 
    } else Error(609);
  }

  /// <summary>
  /// The animate flag can be set in two places: kind 98 before the tables goes to the constructor,
  /// and kind 213 after them sets `Animate` directly.
  /// </summary>
  private void AddMapCommand(out Statement statement) {
    statement = null;
    Expression eWindowIdExpression = null;
    Expression eTableAlias; 
    bool lbAnimate = false;
    Expect(212);
    if (lookahead.kind == 85) {
      Get();
      IntegerExpression(out eWindowIdExpression );
    }
    if (lookahead.kind == 98) {
      Get();
      lbAnimate = true; 
    }
    TeltaTro.MapBasic.Program.AddMapCommand eAcAddMap = new TeltaTro.MapBasic.Program.AddMapCommand(eWindowIdExpression, lbAnimate); 
    // Kind 113 must precede the list. At least one alias is required, and more follow after
    // commas.
    Expect(113);
    AliasExpression(out eTableAlias);
    eAcAddMap.AddTable(eTableAlias); 
    while (lookahead.kind == 11) {
      Get();
      AliasExpression(out eTableAlias);
      eAcAddMap.AddTable(eTableAlias); 
    }
    if (lookahead.kind == 213) {
      Get();
      eAcAddMap.Animate = true; 
    }
    statement = eAcAddMap ; 
  }

  private void AlterButtonCommand(out Statement statement) {
    statement = null;
    Expression eButtonIdExpression = null;
    Expression eCharIndex = null;
    Expect(214);
    // An identifier token (kind 1) becomes an `IdentifierConst` from the token text, and an
    // integer token (kind 2) becomes an `IntegerConst`. `Int32.Parse` throws an
    // `OverflowException` for digits beyond the `Int32` range. Kind 58 instead reads `eCharIndex`,
    // and on `Error(610)` both values stay null.
    if (lookahead.kind == 1 || lookahead.kind == 2) {
      if (lookahead.kind == 1) {
        Get();
        eButtonIdExpression = new IdentifierConst(token.val); 
      } else {
        Get();
        eButtonIdExpression = new IntegerConst(Int32.Parse(token.val)); 
      }
    } else if (lookahead.kind == 58) {
      Get();
      IntegerExpression(out eCharIndex);
    } else Error(610);
    TeltaTro.MapBasic.Program.AlterButtonCommand vsCmd = new TeltaTro.MapBasic.Program.AlterButtonCommand(eButtonIdExpression, eCharIndex); 
    // At most one of Enable or Disable and at most one of Check or Uncheck can be set, and the
    // enable pair must come before the check pair.
    if (lookahead.kind == 215 || lookahead.kind == 216) {
      if (lookahead.kind == 215) {
        Get();
        vsCmd.Enable = true; 
      } else {
        Get();
        vsCmd.Disable = true; 
      }
    }
    if (lookahead.kind == 217 || lookahead.kind == 218) {
      if (lookahead.kind == 217) {
        Get();
        vsCmd.Check = true; 
      } else {
        Get();
        vsCmd.Uncheck = true; 
      }
    }
    statement = vsCmd; 
  }

  /// <summary>
  /// Identifies the pad either by a string expression or, after kind 58, by an id expression
  /// (`ButtonPadId` true). It then loops over options in any order.
  /// </summary>
  private void AlterButtonPadCommand(out Statement statement) {
    statement = null;
    Expression padName = null;
    bool ButtonPadId = false; 
    TeltaTro.MapBasic.Program.AlterButtonPadCommand alterButtonPadCommand;
    Separator separatorDef;
    Expression handlerName =null;
    Expect(232);
    if (StartOf(14)) {
      StringExpression(out padName);
    } else if (lookahead.kind == 58) {
      Get();
      Expression(out padName);
      ButtonPadId = true; 
    } else Error(611);
    alterButtonPadCommand = new TeltaTro.MapBasic.Program.AlterButtonPadCommand(padName, ButtonPadId);
    while (StartOf(22)) {
      switch (lookahead.kind) {
      // The first button definition is required. Further definitions follow while the lookahead is
      // in set 23, with no separating commas.
      case 48: {
        Get();
        ButtonDefinition(out separatorDef);
        alterButtonPadCommand.AddButton(separatorDef); 
        while (StartOf(23)) {
          ButtonDefinition(out separatorDef);
          alterButtonPadCommand.AddButton(separatorDef); 
        }
        break;
      }
      case 233: {
        Get();
        // `ButtonPadId` is reused here and reset for each remove clause. One kind 58 right after
        // 233 makes every comma-separated item in that clause a removal by id; otherwise all are
        // removals by handler. For example, 233 58 a, b removes a and b by id.
        ButtonPadId = false; 
        if (lookahead.kind == 58) {
          Get();
          ButtonPadId = true; 
        }
        Expression(out handlerName);
        if (ButtonPadId) 
        {
	        alterButtonPadCommand.RemoveButtonById(handlerName);
        }
        else
        {
        	alterButtonPadCommand.RemoveButtonByHandler(handlerName);
		}
        while (lookahead.kind == 11) {
          Get();
          Expression(out handlerName);
          if (ButtonPadId) 
        	{
	        	alterButtonPadCommand.RemoveButtonById(handlerName);
        	}
        	else
       		{
        		alterButtonPadCommand.RemoveButtonByHandler(handlerName);
			}
        }
        break;
      }
      case 153: {
        Get();
        Expression newTitle;
        Expression(out newTitle);
        alterButtonPadCommand.NewTitle = newTitle; 
        break;
      }
      case 143: {
        Get();
        Expression mWidth;
        Expression(out mWidth);
        alterButtonPadCommand.Width = mWidth; 
        break;
      }
      case 130: {
        PositionClause critPosition;
        PositionClause(out critPosition);
        alterButtonPadCommand.Position = critPosition; 
        break;
      }
      // The position is written as `(row, column)` with tokens 9, 11 and 10, and both values are
      // stored together.
      case 234: {
        Get();
        Expect(9);
        Expression row;
        Expression(out row);
        Expect(11);
        Expression column;
        Expression(out column);
        Expect(10);
        alterButtonPadCommand.Row = row;
        alterButtonPadCommand.Column = column; 
        break;
      }
      case 235: 
      case 236: {
        if (lookahead.kind == 235) {
          Get();
          alterButtonPadCommand.Show = true; 
        } else if (lookahead.kind == 236) {
          Get();
          alterButtonPadCommand.Hide = true; 
        } else Error(612);
        break;
      }
      case 201: 
      case 237: {
        if (lookahead.kind == 237) {
          Get();
          alterButtonPadCommand.Fixed = true; 
        } else if (lookahead.kind == 201) {
          Get();
          alterButtonPadCommand.Float = true; 
        } else Error(613);
        break;
      }
      case 238: {
        Get();
        alterButtonPadCommand.Destroy = true; 
        break;
      }
      }
    }
    statement = alterButtonPadCommand; 
  }

  /// <summary>
  /// Unlike the add form, the optional window id here is read as a general expression. The frame id
  /// after kind 58 is required.
  /// </summary>
  private void AlterCartographicFrameCommand(out Statement statement) 
  {
    Expect(198);
    Expect(195);
    statement = null; 
	Expression windowId = null;
    if (lookahead.kind == 85) {
      Get();
      Expression(out windowId);
    }
    Expect(58);
    Expression frameId;
    Expression(out frameId);
    TeltaTro.MapBasic.Program.AlterCartographicFrameCommand alterCartographicFrameCommand = new TeltaTro.MapBasic.Program.AlterCartographicFrameCommand(windowId, frameId); 
    // Options in set 24 repeat in any order. Any token not matched by the explicit checks is
    // consumed as the style keyword, which sets `StyleSeen`, reads a font and then any number of
    // id text styles, each starting with kind 58.
    while (StartOf(24)) {
      if (lookahead.kind == 130) {
        PositionClause vsPositionClause;
        PositionClause(out vsPositionClause);
        alterCartographicFrameCommand.Position = vsPositionClause; 
      } else if (lookahead.kind == 153) {
        Get();
        StringWithFont vsStringWithFont;
        StringWithFont(out vsStringWithFont);
        alterCartographicFrameCommand.Title = vsStringWithFont; 
      } else if (lookahead.kind == 154) {
        Get();
        StringWithFont vsStringWithFont;
        StringWithFont(out vsStringWithFont);
        alterCartographicFrameCommand.SubTitle = vsStringWithFont; 
      } else if (lookahead.kind == 146) {
        Get();
        Expression border;
        PenClause(out border);
        alterCartographicFrameCommand.Border = border; 
      } else {
        Get();
        alterCartographicFrameCommand.StyleSeen = true; 
        Expression styleFont;
        FontClause(out styleFont);
        alterCartographicFrameCommand.StyleFont = styleFont; 
        if (lookahead.kind == 58) {
          TextStyle ts;
          IdTextStyleClause(out ts);
          alterCartographicFrameCommand.AddStyle(ts); 
          while (lookahead.kind == 58) {
            IdTextStyleClause(out ts);
            alterCartographicFrameCommand.AddStyle(ts); 
          }
        }
      }
    }
    statement = alterCartographicFrameCommand; 
  }

  /// <summary>
  /// Reads the control number, then loops over options. Title, value, enable/disable and show/hide
  /// each overwrite or set their flags, and any other token in set 25 is consumed as the activate
  /// option.
  /// </summary>
  private void AlterControlCommand(out Statement statement) {
    statement = null;
    Expression eText;
    Expect(239);
    Expression eCtrlNum;
    Expression(out eCtrlNum);
    TeltaTro.MapBasic.Program.AlterControlCommand vsAlterControlCommand = new TeltaTro.MapBasic.Program.AlterControlCommand(eCtrlNum); 
    while (StartOf(25)) {
      if (lookahead.kind == 153) {
        Get();
        // The title is either a string expression or, after the fixed 196 189 pair, a named
        // variable that goes into `TitleVariable`.
        if (StartOf(14)) {
          StringExpression(out eText);
          vsAlterControlCommand.Title = eText; 
        } else if (lookahead.kind == 196) {
          Get();
          Expect(189);
          Expression titleVariable;
          NamedFactor(out titleVariable);
          vsAlterControlCommand.TitleVariable = titleVariable; 
        } else Error(614);
      } else if (lookahead.kind == 117) {
        Get();
        Expression value;
        Expression(out value);
        vsAlterControlCommand.Value = value; 
      } else if (lookahead.kind == 215 || lookahead.kind == 216) {
        if (lookahead.kind == 215) {
          Get();
          vsAlterControlCommand.Enable = true; 
        } else if (lookahead.kind == 216) {
          Get();
          vsAlterControlCommand.Disable = true; 
        } else Error(615);
      } else if (lookahead.kind == 235 || lookahead.kind == 236) {
        if (lookahead.kind == 235) {
          Get();
          vsAlterControlCommand.Show = true; 
        } else if (lookahead.kind == 236) {
          Get();
          vsAlterControlCommand.Hide = true; 
        } else Error(616);
      } else {
        Get();
        vsAlterControlCommand.Active = true; 
      }
    }
    statement = vsAlterControlCommand; 
  }

  private void AlterMenuCommand(out Statement statement) {
    statement = null;
    bool MenuId = false; 
    MenuItemDef menuItemDefinition =null;
    Expression value = null;
    Expect(241);
    // Kinds 242 and 243 hand the whole statement to the menu-bar and menu-item parsers. Otherwise
    // a token in set 26 starts a menu named by a string expression, or by an id expression after
    // any other token in that set (`MenuId` true).
    if (lookahead.kind == 242) {
      AlterMenuBarCommand(out statement);
    } else if (lookahead.kind == 243) {
      AlterMenuItemCommand(out statement);
    } else if (StartOf(26)) {
      Expression handlerName = null;
      if (StartOf(14)) {
        StringExpression(out handlerName);
      } else {
        Get();
        Expression(out handlerName);
        MenuId = true; 
      }
      TeltaTro.MapBasic.Program.AlterMenuCommand eAlterMenuCommand = new TeltaTro.MapBasic.Program.AlterMenuCommand(handlerName, MenuId);
      // Kind 48 adds one or more comma-separated item definitions. Kind 233 removes items, and
      // anything else reaches `Error(619)` while the command is still returned.
      if (lookahead.kind == 48) {
        Get();
        MenuItemDefinition(out menuItemDefinition);
        eAlterMenuCommand.AddMenuItem(menuItemDefinition); 
        while (lookahead.kind == 11) {
          Get();
          MenuItemDefinition(out menuItemDefinition);
          eAlterMenuCommand.AddMenuItem(menuItemDefinition); 
        }
      } else if (lookahead.kind == 233) {
        Get();
        // The first token after 233 fixes the form for the whole list. Literal identifiers,
        // integers or strings are removed by handler, and a leading kind 58 makes every following
        // comma-separated expression a removal by id. For example, 233 58 x, y removes x and y by
        // id.
        if (lookahead.kind == 1 || lookahead.kind == 2 || lookahead.kind == 6) {
          if (lookahead.kind == 1) {
            Get();
            value = new IdentifierConst(token.val); 
          } else if (lookahead.kind == 2) {
            Get();
            value = new IntegerConst(Int32.Parse(token.val)); 
          } else {
            Get();
            value = new StringConst(token.val); 
          }
          eAlterMenuCommand.RemoveMenuItemByHandler(value); 
          while (lookahead.kind == 11) {
            Get();
            if (lookahead.kind == 1) {
              Get();
              value = new IdentifierConst(token.val); 
            } else if (lookahead.kind == 2) {
              Get();
              value = new IntegerConst(Int32.Parse(token.val)); 
            } else if (lookahead.kind == 6) {
              Get();
              value = new StringConst(token.val); 
            } else Error(617);
            eAlterMenuCommand.RemoveMenuItemByHandler(value); 
          }
        } else if (lookahead.kind == 58) {
          Get();
          Expression(out value);
          eAlterMenuCommand.RemoveMenuItemById(value); 
          while (lookahead.kind == 11) {
            Get();
            Expression(out value);
            eAlterMenuCommand.RemoveMenuItemById(value); 
          }
        } else Error(618);
      } else Error(619);
      // The command is assigned on every path through this branch, but after `Error(620)` the
      // statement stays null.
      statement = eAlterMenuCommand; 
    } else Error(620);
  }
}
}
