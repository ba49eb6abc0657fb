/*
 * Holds the settings of a find-using statement. Table and column are fixed at construction.
 * Everything else starts as null or false and is set later: the refine table and column, four
 * on/off options, symbol style, and inset and offset with their units. OptionsSeen is a separate
 * flag set by callers; the class never derives it from the option properties.
 */
namespace TeltaTro.MapBasic.Program
{
	public class FindUsingCommand : Statement
	{
		private Expression _table;
		private Expression _column;
		private Expression _refineTable = null;  // Defaults to null.
		private Expression _refineColumn = null;  // Defaults to null.
		private bool _optionsSeen = false;
		/// <summary>
		/// Each on/off option stays null when not given, so a target can tell an absent option from
		/// an explicit setting.
		/// </summary>
		private OnOffClause _abbreviations = null; 
		private OnOffClause _closestAddress = null; 
		private OnOffClause _closestObject = null; 
		private OnOffClause _otherBounds = null; 
		private Expression _symbolStyle = null; 
		private Expression _inset = null; 
		private bool _insetPercent = false; 
		private Expression _insetUnits = null; 
		private Expression _offset = null; 
		private Expression _offsetUnits = null; 
		public Expression Table { get { return _table; } }
		public Expression Column { get { return _column; } }
		public Expression RefineTable {get{return _refineTable;} set{_refineTable = value;} }
		public Expression RefineColumn {get{return _refineColumn;} set{_refineColumn = value;} }
		public bool OptionsSeen {get{return _optionsSeen;} set{_optionsSeen = value;} }
		public OnOffClause Abbreviations {get{return _abbreviations;} set{_abbreviations = value;} }
		public OnOffClause ClosestAddress {get{return _closestAddress;} set{_closestAddress = value;} }
		public OnOffClause ClosestObject {get{return _closestObject;} set{_closestObject = value;} }
		public OnOffClause OtherBounds {get{return _otherBounds;} set{_otherBounds = value;} }

		public Expression SymbolStyle {get{return _symbolStyle;} set{_symbolStyle = value;} }
		public Expression Inset {get{return _inset;} set{_inset = value;} }
		public bool InsetPercent {get{return _insetPercent;} set{_insetPercent = value;} }
		public Expression InsetUnits {get{return _insetUnits;} set{_insetUnits = value;} }
		public Expression Offset {get{return _offset;} set{_offset = value;} }
		public Expression OffsetUnits {get{return _offsetUnits;} set{_offsetUnits = value;} }

		public FindUsingCommand(Expression table, Expression column) 
		{ 
			_table = table;
			_column = column;
		}
		public override void Gen(Targets.Target target) 
		{ 
			target.Gen(this);
		}
	}
}
