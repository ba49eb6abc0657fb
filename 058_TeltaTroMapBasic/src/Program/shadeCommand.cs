/*
 * Models the family of shade statements as syntax-tree nodes. An abstract base holds the parts
 * every variant shares: window id, selection flag, expression list, layer, ignore value, hidden
 * clause and style-replace clause. Five concrete classes add their own parts and each overrides
 * Gen to hand itself to the target's matching overload. The chart and range variants keep brushes
 * and per-range or per-value styles in ArrayLists created by their constructors, so those lists
 * are never null. Callers fill the lists only through the Add methods, which keep related lists
 * index-aligned. The node is then passed to a target.
 */
namespace TeltaTro.MapBasic.Program
{
    using System;
    using TeltaTro.MapBasic.Targets;
    using System.Collections;

    /// <summary>
    /// Not instantiable; each concrete subclass supplies Gen, so dispatch always reaches the target
    /// with the most specific node type.
    /// </summary>
    public abstract class ShadeCommand : Statement
    {
        /// <summary>
        /// Exposed as SetStatement; the constructor forces it to false, so it is true only after a
        /// caller sets it.
        /// </summary>
        private bool _set;
        private Expression _windowID;
        private bool _selection;
        /// <summary>
        /// Untyped ArrayList kept by reference as passed in. Later changes to the caller's list
        /// show through this property, and a null argument is stored as null.
        /// </summary>
        private System.Collections.ArrayList _exprList;
        private Expression _layer_id_or_name;
        private Expression _value_to_ignore;
        /// <summary>
        /// The hidden and style-replace clauses are not set by the constructor, so they start null
        /// and are filled only through their setters.
        /// </summary>
        private HiddenShadeClause _hiddenClause;
        private OnOffClause _stylereplace;

        public bool SetStatement
        {
            get { return _set; }
            set { _set = value; }
        }

        public Expression WindowID
        {
            get { return _windowID; }
            set { _windowID = value; }
        }

        public bool Selection
        {
            get { return _selection; }
            set { _selection = value; }
        }

        public System.Collections.ArrayList ExprList
        {
            get { return _exprList; }
            set { _exprList = value; }
        }

        public Expression Layer_id_or_name
        {
            get { return _layer_id_or_name; }
            set { _layer_id_or_name = value; }
        }

        public Expression Value_to_ignore
        {
            get { return _value_to_ignore; }
            set { _value_to_ignore = value; }
        }

        public HiddenShadeClause HiddenClause
        {
            get {return _hiddenClause;}
            set{ _hiddenClause = value;}
        }

        public OnOffClause StyleReplace
        {
            get {return _stylereplace;}
            set {_stylereplace = value;}
        }

        /// <summary>
        /// Every subclass constructor forwards these five values unchanged; the base stores them
        /// directly, with no validation or copying.
        /// </summary>
        public ShadeCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
        {
            _set = false; // default to false.
            _windowID = windowID;
            _selection = selection;
            _exprList = exprList;
            _layer_id_or_name = layer_id_or_name;
            _value_to_ignore = value_to_ignore;
        }
    }

    /// <summary>
    /// Variant with a dot size, dot value and color expression plus an IsCircle flag; the flag
    /// starts false from its initializer.
    /// </summary>
    public class ShadeDensityCommand : ShadeCommand
    {
        private Expression _dotSize;
        private Expression _dotValue;
        private Expression _color;
        private bool _isCircle = false;

        public Expression DotSize
        {
            get { return _dotSize; }
            set { _dotSize = value; }
        }

        public Expression DotValue
        {
            get { return _dotValue; }
            set { _dotValue = value; }
        }

        public Expression Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public bool IsCircle
        {
            get { return _isCircle; }
            set { _isCircle = value; }
        }

        /// <summary>
        /// Adds nothing beyond the base, so DotSize, DotValue and Color start null and IsCircle
        /// false.
        /// </summary>
        public ShadeDensityCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
            :
            base(windowID, selection, exprList, layer_id_or_name, value_to_ignore)
        {
        }

        /// <summary>
        /// Binds to the target's ShadeDensityCommand overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }

    /// <summary>
    /// Graduated variant: a min/max value pair, matching min/max symbol sizes, an optional
    /// vary-size expression and symbol expressions.
    /// </summary>
    public class ShadeGraduatedCommand : ShadeCommand
    {
        private Expression _min_value;
        private Expression _max_value;
        private Expression _min_value_symbol_size;
        private Expression _max_value_symbol_size;

        /// <summary>
        /// VarySet is a separate flag from VarySizeBy, so a target can check the flag without
        /// looking at the expression; the two are not kept in step here.
        /// </summary>
        private bool _varySet;
        private Expression _varySizeBy;
        private Expression _symbol;
        private Expression _inflectSymbol;

        public bool VarySet
        {
            get { return _varySet; }
            set { _varySet = value; }
        }

        public Expression Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public Expression InflectSymbol
        {
            get { return _inflectSymbol; }
            set { _inflectSymbol = value; }
        }

        public Expression MinValue
        {
            get { return _min_value; }
            set { _min_value = value; }
        }

        public Expression MaxValue
        {
            get { return _max_value; }
            set { _max_value = value; }
        }

        public Expression MinValueSymbolSize
        {
            get { return _min_value_symbol_size; }
            set { _min_value_symbol_size = value; }
        }

        public Expression MaxValueSymbolSize
        {
            get { return _max_value_symbol_size; }
            set { _max_value_symbol_size = value; }
        }

        public Expression VarySizeBy
        {
            get { return _varySizeBy; }
            set { _varySizeBy = value; }
        }

        /// <summary>
        /// Only VarySet and Symbol are reset explicitly; the min/max values, sizes, VarySizeBy and
        /// InflectSymbol keep the default null.
        /// </summary>
        public ShadeGraduatedCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
            :
            base(windowID, selection, exprList, layer_id_or_name, value_to_ignore)
        {
            _varySet = false;
            _symbol = null;
        }

        /// <summary>
        /// Binds to the target's ShadeGraduatedCommand overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }

    /// <summary>
    /// Bar-chart variant: layout flags (normalized, stacked, fixed), chart and width sizes with
    /// unit names, vary-size settings, border and frame styles, a list of per-bar brushes and a
    /// relative position.
    /// </summary>
    public class ShadeBarCommand : ShadeCommand
    {
        private bool _normalized;
        private bool _stacked;
        private bool _fixed;
        private Expression _chart_size;
        private Expression _unitnameForChart;
        private bool _varySet;
        private Expression _varySizeBy;
        private Expression _max_value;
        private Expression _borderPen;
        /// <summary>
        /// Created in the constructor and exposed only through a getter, so it is never null and
        /// cannot be replaced. Its contents can still be changed by anyone holding the list.
        /// </summary>
        private System.Collections.ArrayList _brush;
        private Expression _framebrush;
        private Expression _widthvalue;
        private Expression _unitnameForWidth;
        /// <summary>
        /// Flag that starts false; it is set only from outside and is not linked to any other field
        /// here.
        /// </summary>
        private bool _barSet;
        private RelativePositionClause _position;

        public bool Normalized
        {
            get { return _normalized; }
            set { _normalized = value; }
        }

        public bool Stacked
        {
            get { return _stacked; }
            set { _stacked = value; }
        }

        public bool Fixed
        {
            get { return _fixed; }
            set { _fixed = value; }
        }

        public Expression ChartSize
        {
            get { return _chart_size; }
            set { _chart_size = value; }
        }

        public Expression UnitNameForChart
        {
            get { return _unitnameForChart; }
            set { _unitnameForChart = value; }
        }

        public bool VarySet
        {
            get { return _varySet; }
            set { _varySet = value; }
        }

        public Expression VarySizeBy
        {
            get { return _varySizeBy; }
            set { _varySizeBy = value; }
        }

        public Expression MaxValue
        {
            get { return _max_value; }
            set { _max_value = value; }
        }

        public Expression BorderPen
        {
            get {return _borderPen;}
            set{_borderPen = value;}
        }

        public System.Collections.ArrayList Brush
        {
            get {return _brush;}
        }

        public Expression FrameBrush
        {
            get {return _framebrush;}
            set {_framebrush = value;}
        }

        public Expression Width
        {
            get {return _widthvalue;}
            set {_widthvalue = value;}
        }

        public Expression UnitNameForWidth
        {
            get {return _unitnameForWidth;}
            set { _unitnameForWidth = value;}
        }

        public bool BarSet
        {
            get {return _barSet;}
            set {_barSet = value;}
        }

        public RelativePositionClause Position
        {
            get {return _position;}
            set {_position = value;}
        }

        /// <summary>
        /// Resets most parts, but _borderPen, _varySizeBy and _unitnameForWidth are not assigned
        /// and so start null from their field defaults.
        /// </summary>
        public ShadeBarCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
            :
            base(windowID, selection, exprList, layer_id_or_name, value_to_ignore)
        {
            _normalized = false;
            _stacked = false;
            _fixed = false;
            _chart_size = null;
            _unitnameForChart = null;
            _max_value = null;
            _varySet = false;
            _brush = new System.Collections.ArrayList();
            _framebrush = null;
            _widthvalue = null;
            _barSet = false;
            _position = null;
        }

        /// <summary>
        /// Appends in call order, so brush i in the list follows the i-th AddBrush call; ArrayList
        /// accepts null, so a null brush is stored as an entry.
        /// </summary>
        public void AddBrush(Expression brush)
        {
            _brush.Add(brush);
        }

        /// <summary>
        /// Binds to the target's ShadeBarCommand overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }

    /// <summary>
    /// Pie-chart variant: half-pie, start angle and counter flags, fixed size with a unit name,
    /// vary-size settings, border pen, per-slice brush list and a relative position.
    /// </summary>
    public class ShadePieCommand : ShadeCommand
    {
        private bool _half;
        private Expression _angle;
        private bool _counter;
        private bool _fixed;
        private Expression _chart_size;
        private Expression _unitname;
        private Expression _max_value;
        private bool _varySet;
        private Expression _varySizeBy;

        private Expression _borderPen;
        /// <summary>
        /// Created by the constructor and read-only as a property, so it is never null; brushes go
        /// in only through AddBrush.
        /// </summary>
        private System.Collections.ArrayList _brush;

        private RelativePositionClause _position;

        public bool Half
        {
            get { return _half; }
            set { _half = value; }
        }

        public Expression Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public bool Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        public bool Fixed
        {
            get { return _fixed; }
            set { _fixed = value; }
        }

        public Expression ChartSize
        {
            get { return _chart_size; }
            set { _chart_size = value; }
        }

        public Expression UnitName
        {
            get { return _unitname; }
            set { _unitname = value; }
        }

        public Expression MaxValue
        {
            get { return _max_value; }
            set { _max_value = value; }
        }

        public bool VarySet
        {
            get { return _varySet; }
            set { _varySet = value; }
        }

        public Expression VarySizeBy
        {
            get { return _varySizeBy; }
            set { _varySizeBy = value; }
        }

        public Expression BorderPen
        {
            get { return _borderPen;}
            set {_borderPen = value;}
        }

        public RelativePositionClause Position
        {
            get {return _position;}
            set {_position = value;}
        }
        public System.Collections.ArrayList Brush
        {
            get { return _brush; }
        }

        /// <summary>
        /// _borderPen and _varySizeBy are not assigned here and start null; the brush list is the
        /// only object created.
        /// </summary>
        public ShadePieCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
            :
            base(windowID, selection, exprList, layer_id_or_name, value_to_ignore)
        {
            _half = false;
            _angle = null;
            _counter = false;
            _fixed = false;
            _chart_size = null;
            _unitname = null;
            _max_value = null;
            _varySet = false;
            _brush = new System.Collections.ArrayList();
            _position = null;
        }

        /// <summary>
        /// Appends in call order; the list grows by one each call, duplicates and nulls included.
        /// </summary>
        public void AddBrush(Expression brush)
        {
            _brush.Add(brush);
        }

        /// <summary>
        /// Binds to the target's ShadePieCommand overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }

    /// <summary>
    /// Ranges variant. Six parallel lists hold one entry per range: minimum, maximum, pen, line,
    /// brush and symbol. Index i across all six describes range i. Separate fields hold apply/use
    /// settings, array-based alternatives and a set of default styles.
    /// </summary>
    public class ShadeRangesCommand : ShadeCommand
    {
        /// <summary>
        /// Each setting has a companion flag. The setting starts at All, so the flag is what shows
        /// whether an apply or use clause was actually recorded.
        /// </summary>
        private bool _applySet = false;
        private ShadingSetting _apply_setting = ShadingSetting.All;
        private bool _useSet = false;
        private ShadingSetting _use_setting = ShadingSetting.All;
        /// <summary>
        /// Style expressions tied to the use clause; each stays null unless its setter is called.
        /// </summary>
        private Expression _brushClauseUse;
        private Expression _lineClauseUse;
        private Expression _symbolClauseUse;
        /// <summary>
        /// Array expressions kept separately from the per-range lists; nothing here stops both
        /// forms from being filled.
        /// </summary>
        private Expression _float_array;
        private Expression _style_array;
        /// <summary>
        /// Parallel lists that are filled only together by AddRangeSettings, so they have equal
        /// counts as long as no caller adds to one through its getter.
        /// </summary>
        private System.Collections.ArrayList _minimum;
        private System.Collections.ArrayList _maximum;
        private System.Collections.ArrayList _pen;
        private System.Collections.ArrayList _line;
        private System.Collections.ArrayList _brush;
        private System.Collections.ArrayList _symbol;

        /// <summary>
        /// Styles for the default entry; DefaultSeen is an independent flag that starts false and
        /// is not changed by setting any of these.
        /// </summary>
        private Expression _defaultpen;
        private Expression _defaultline;
        private Expression _defaultbrush;
        private Expression _defaultsymbol;
        private bool _defaultSeen = false;

        public bool ApplySet
        {
            get { return _applySet; }
            set { _applySet = value; }
        }

        public bool UseSet
        {
            get { return _useSet; }
            set { _useSet = value; }
        }

        public ShadingSetting ApplySetting
        {
            get { return _apply_setting; }
            set { _apply_setting = value; }
        }

        public ShadingSetting UseSetting
        {
            get { return _use_setting; }
            set { _use_setting = value; }
        }

        public Expression BrushClauseUse
        {
            get { return _brushClauseUse; }
            set { _brushClauseUse = value;}
        }

        public Expression LineClauseUse
        {
            get { return _lineClauseUse; }
            set { _lineClauseUse = value;}
        }

        public Expression SymbolClauseUse
        {
            get { return _symbolClauseUse;}
            set {_symbolClauseUse = value;}
        }

        public Expression FloatArray
        {
            get { return _float_array; }
            set { _float_array = value; }
        }

        public Expression StyleArray
        {
            get { return _style_array; }
            set { _style_array = value; }
        }

        /// <summary>
        /// The list getters have no setters, so each list object is fixed for the life of the node
        /// while its contents stay mutable.
        /// </summary>
        public System.Collections.ArrayList Minimum
        {
            get { return _minimum; }
        }

        public System.Collections.ArrayList Maximum
        {
            get { return _maximum; }
        }

        public System.Collections.ArrayList Pen
        {
            get { return _pen; }
        }

        public System.Collections.ArrayList Line
        {
            get { return _line;}
        }

        public System.Collections.ArrayList Brush
        {
            get { return _brush; }
        }

        public System.Collections.ArrayList Symbol
        {
            get { return _symbol; }
        }

        public Expression DefaultPen
        {
            get {return _defaultpen;}
            set {_defaultpen = value;}
        }

        public Expression DefaultLine
        {
            get {return _defaultline;}
            set {_defaultline = value;}
        }

        public Expression DefaultBrush
        {
            get {return this._defaultbrush;}
            set{this._defaultbrush = value;}
        }

        public Expression DefaultSymbol
        {
            get {return _defaultsymbol;}
            set {_defaultsymbol = value;}
        }

        public bool DefaultSeen
        {
            get {return _defaultSeen;}
            set {_defaultSeen = value;}
        }

        /// <summary>
        /// The four parallel-style lists and the two bound lists are all created empty here, so
        /// reading any of them never yields null.
        /// </summary>
        public ShadeRangesCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
            :
            base(windowID, selection, exprList, layer_id_or_name, value_to_ignore)
        {
            _applySet = false;
            _useSet = false;
            _apply_setting = ShadingSetting.All; // The default values must match TeltaTro.
            _use_setting = ShadingSetting.All; // The default values must match TeltaTro.

            _brushClauseUse = null;
            _lineClauseUse = null;
            _symbolClauseUse = null;

            _float_array = null;
            _style_array = null;

            _minimum = new System.Collections.ArrayList();
            _maximum = new System.Collections.ArrayList();
            _pen = new System.Collections.ArrayList();
            _line = new System.Collections.ArrayList();
            _brush = new System.Collections.ArrayList();
            _symbol = new System.Collections.ArrayList();

            _defaultbrush = null;
            _defaultline = null;
            _defaultpen = null;
            _defaultsymbol = null;
        }

        /// <summary>
        /// Adds one range by appending one entry to each of the six lists at the same index. For
        /// example, calls with (0, 10, p1, null, b1, null) then (10, 20, p2, null, b2, null) give
        /// Minimum[1] = 10, Maximum[1] = 20 and Pen[1] = p2, while Line stays aligned with two null
        /// entries. Null styles are kept as entries so the alignment holds.
        /// </summary>
        public void AddRangeSettings(Expression min, Expression max, Expression pen, Expression line,
            Expression brush, Expression symbol)
        {
            _minimum.Add(min);
            _maximum.Add(max);
            _pen.Add(pen);
            _line.Add(line);
            _brush.Add(brush);
            _symbol.Add(symbol);
        }

        /// <summary>
        /// Binds to the target's ShadeRangesCommand overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }

    /// <summary>
    /// Values variant: one entry per distinct value across five parallel lists (constant
    /// expression, pen, line, brush, symbol), plus an apply setting and default styles like the
    /// ranges variant.
    /// </summary>
    public class ShadeValuesCommand : ShadeCommand
    {
        private bool _applySet = false;
        private ShadingSetting _apply_setting = ShadingSetting.All;
        private Expression _defaultpen;
        private Expression _defaultline;
        private Expression _defaultbrush;
        private Expression _defaultsymbol;
        private bool _defaultSeen = false;
        /// <summary>
        /// Fed only by AddValuesSettings together with the four style lists, keeping index i of
        /// each list on the same value.
        /// </summary>
        private System.Collections.ArrayList _constExpr;
        private System.Collections.ArrayList _pen;
        private System.Collections.ArrayList _line;
        private System.Collections.ArrayList _brush;
        private System.Collections.ArrayList _symbol;

        public bool ApplySet
        {
            get { return _applySet; }
            set { _applySet = value; }
        }

        public ShadingSetting ApplySetting
        {
            get { return _apply_setting; }
            set { _apply_setting = value; }
        }

        public System.Collections.ArrayList ConstExpr
        {
            get { return _constExpr; }
        }

        public System.Collections.ArrayList Pen
        {
            get { return _pen; }
        }

        public System.Collections.ArrayList Line
        {
            get { return _line;}
        }

        public System.Collections.ArrayList Brush
        {
            get { return _brush; }
        }

        public System.Collections.ArrayList Symbol
        {
            get { return _symbol; }
        }

        public Expression DefaultPen
        {
            get {return _defaultpen;}
            set {_defaultpen = value;}
        }

        public Expression DefaultLine
        {
            get {return _defaultline;}
            set {_defaultline = value;}
        }

        public Expression DefaultBrush
        {
            get {return _defaultbrush;}
            set {_defaultbrush = value;}
        }

        public Expression DefaultSymbol
        {
            get {return _defaultsymbol;}
            set {_defaultsymbol = value;}
        }

        public bool DefaultSeen
        {
            get {return _defaultSeen;}
            set {_defaultSeen = value;}
        }

        /// <summary>
        /// Starts the apply setting at All with ApplySet false, and creates all five lists empty so
        /// they are never null.
        /// </summary>
        public ShadeValuesCommand(Expression windowID, bool selection, System.Collections.ArrayList exprList,
            Expression layer_id_or_name, Expression value_to_ignore)
            :
            base(windowID, selection, exprList, layer_id_or_name, value_to_ignore)
        {
            _applySet = false;
            _apply_setting = ShadingSetting.All; // The default values must match TeltaTro.

            _pen = new System.Collections.ArrayList();
            _line = new System.Collections.ArrayList();
            _brush = new System.Collections.ArrayList();
            _symbol = new System.Collections.ArrayList();
            _constExpr = new System.Collections.ArrayList();

            _defaultbrush = null;
            _defaultline = null;
            _defaultpen = null;
            _defaultsymbol = null;
        }

        /// <summary>
        /// Appends one entry to each of the five lists. For example, after two calls, ConstExpr[1]
        /// is the second value and Brush[1] its brush. Null styles still take a slot, which keeps
        /// the lists aligned.
        /// </summary>
        public void AddValuesSettings(Expression constExpr, Expression pen, Expression line,
            Expression brush, Expression symbol)
        {
            _constExpr.Add(constExpr);
            _pen.Add(pen);
            _line.Add(line);
            _brush.Add(brush);
            _symbol.Add(symbol);
        }

        /// <summary>
        /// Binds to the target's ShadeValuesCommand overload.
        /// </summary>
        public override void Gen(Target target)
        {
            target.Gen(this);
        }
    }
}
