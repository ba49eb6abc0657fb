/*
 * Statement node holding the file spec expression of an open report command, fixed at construction
 * and read-only; Gen dispatches it to the target.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OpenReportCommand.
	/// </summary>
	public class OpenReportCommand: Statement
	{
		private Expression _fileSpec;
		public Expression FileSpec { get { return _fileSpec; } }
		
		public OpenReportCommand(Expression fileSpec)
		{
			_fileSpec = fileSpec;
		}

		public override void Gen(Target target) { target.Gen(this); }
	}
}
