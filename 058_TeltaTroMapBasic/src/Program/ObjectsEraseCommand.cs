/*
 * Statement node holding only the data-into-target clause set after construction through Data; Gen
 * passes it to the target's matching overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsEraseCommand.
	/// </summary>
	public class ObjectsEraseCommand: Statement
	{
		private ObjectsDataIntoTargetClause _data;
		public ObjectsDataIntoTargetClause Data { get { return _data; } set { _data = value; } }

		public ObjectsEraseCommand()
		{
		}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
