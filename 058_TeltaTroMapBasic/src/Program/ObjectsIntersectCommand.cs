/*
 * Statement node holding only a data-into-target clause, assigned through Data after construction;
 * Gen passes it to the target's matching overload.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsIntersectCommand.
	/// </summary>
	public class ObjectsIntersectCommand: Statement
	{
		private ObjectsDataIntoTargetClause _data;
		public ObjectsDataIntoTargetClause Data { get { return _data; } set { _data = value; } }
		
		public ObjectsIntersectCommand() {}
		public override void Gen(Target target) { target.Gen(this); }

	}
}
