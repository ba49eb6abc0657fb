/*
 * Statement node holding a plain data clause, not the into-target form, set through Data after
 * construction; Gen dispatches it to the target.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsSplitCommand.
	/// </summary>
	public class ObjectsSplitCommand: Statement
	{
		private ObjectsDataClause _data;
		public ObjectsDataClause Data { get { return _data; } set { _data = value; } }

		public ObjectsSplitCommand()
		{
		}
		public override void Gen(Target target) { target.Gen(this); }

	}
}
