/*
 * Statement node for packing a table, with the table expression and the Graphic, Data and
 * Interactive flags all settable after construction and the flags defaulting to false; Gen
 * dispatches it to the target.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PackTableCommand.
	/// </summary>
	public class PackTableCommand: Statement
	{
		private Expression _table;
		public Expression Table { get { return _table; } set { _table = value; } }
		
		private bool _graphic;
		public bool Graphic { get { return _graphic; } set { _graphic = value; } }
		private bool _data;
		public bool Data { get { return _data; } set { _data = value; } }
		private bool _interactive;
		public bool Interactive { get { return _interactive; } set { _interactive = value; } }

		public PackTableCommand(Expression table)
		{
			_table = table;
		}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
