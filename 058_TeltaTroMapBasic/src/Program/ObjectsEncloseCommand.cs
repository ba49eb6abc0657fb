/*
 * Statement node with an optional into-table expression and a Region flag, both set after
 * construction and defaulting to null and false; Gen dispatches it to the target.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsEncloseCommand.
	/// </summary>
	public class ObjectsEncloseCommand: Statement
	{
		private Expression _intoTable;
		public Expression IntoTable { get { return _intoTable; } set { _intoTable = value; } }
		private bool _region = false;
		public bool Region { get { return _region; } set { _region = value; } }

		public ObjectsEncloseCommand()
		{
		}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
