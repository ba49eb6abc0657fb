/*
 * Statement node for cleaning objects in Table, with an Overlap flag and optional gap area and
 * units set after construction; Gen dispatches it to the target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsCleanCommand.
	/// </summary>
	public class ObjectsCleanCommand: Statement
	{
		private Expression _table;
		public Expression Table { get { return _table; } }

		private bool _overlap;
		public bool Overlap { get { return _overlap; } set { _overlap = value; } }

		private Expression _gapArea;
		public Expression GapArea { get { return _gapArea; } set { _gapArea = value; } }
		private Expression _gapUnits;
		public Expression GapUnits { get { return _gapUnits; } set { _gapUnits = value; } }
		
		public ObjectsCleanCommand(Expression table)
		{
			_table = table;
		}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
