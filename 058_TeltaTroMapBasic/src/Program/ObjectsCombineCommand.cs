/*
 * Statement node whose only content is a data-into-target clause, assigned after construction
 * through Data; Gen dispatches it to the target.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ObjectsCombineCommand.
	/// </summary>
	public class ObjectsCombineCommand: Statement
	{
		private ObjectsDataIntoTargetClause _data;
		public ObjectsDataIntoTargetClause Data { get { return _data;} set { _data = value; } }
		
		public ObjectsCombineCommand()
		{
		}

		public override void Gen(Target target) { target.Gen(this); }

	}
}
