/*
 * Statement node for an objects check on Table, with optional parts set through properties after
 * construction. The options fall into three groups: self-intersection with its symbol, overlap
 * with pen and brush, and gaps with area, units, pen and brush. Unset expressions stay null and
 * flags stay false, so a target can treat them as absent.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsCheckCommand.
	/// </summary>
	public class ObjectsCheckCommand: Statement
	{
		private Expression _table;
		public Expression Table { get { return _table; } }
		
		private Expression _intoTable;
		public Expression IntoTable { get { return _intoTable; } set { _intoTable = value; } }

		/// <summary>
		/// Set true when the self-intersection part is present; SelfIntersectionSym carries its
		/// symbol expression if one was given.
		/// </summary>
		private bool _selfIntersection;
		public bool SelfIntersection { get { return _selfIntersection; } set { _selfIntersection = value; }}
		private Expression _selfIntersectionSym;
		public Expression SelfIntersectionSym { get { return _selfIntersectionSym; } set { _selfIntersectionSym = value; } }

		private bool _overlap;
		public bool Overlap { get { return _overlap; } set { _overlap = value; } }
		private Expression _overlapPen;
		public Expression OverlapPen { get { return _overlapPen; } set { _overlapPen = value; } }
		private Expression _overlapBrush;
		public Expression OverlapBrush { get { return _overlapBrush; } set { _overlapBrush = value; } }
		
		/// <summary>
		/// There is no gap flag, so whether the gap part was given can only be read from these
		/// expressions being non-null.
		/// </summary>
		private Expression _gapArea;
		public Expression GapArea { get { return _gapArea; } set { _gapArea = value; } }
		private Expression _gapUnits;
		public Expression GapUnits { get { return _gapUnits; } set { _gapUnits = value; } }
		private Expression _gapPen;
		public Expression GapPen { get { return _gapPen; } set { _gapPen = value; } }
		private Expression _gapBrush;
		public Expression GapBrush { get { return _gapBrush; } set { _gapBrush = value; } }

		public ObjectsCheckCommand(Expression table)
		{
			_table = table;
		}

		public override void Gen(Target target) { target.Gen(this); }


	}
}
