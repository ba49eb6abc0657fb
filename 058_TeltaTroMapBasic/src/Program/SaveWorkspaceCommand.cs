/*
 * Statement node holding the file expression given at construction, read-only afterwards, and
 * passing itself to a Target through Gen.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for SaveWorkspaceCommand.
	/// </summary>
	public class SaveWorkspaceCommand : Statement
	{
		private Expression _file;
		public Expression File { get {return _file;} }

		public SaveWorkspaceCommand(Expression file)
		{
			_file = file;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
