/*
 * Statement node that holds a file specification expression; Gen passes it to the target's
 * matching overload.
 */
namespace TeltaTro.MapBasic.Program
{
	public class KillCommand : Statement
	{
		public KillCommand(Expression fileSpec)
		{
			_fileSpec = fileSpec;
		}

		private Expression _fileSpec;

		public Expression FileSpec
		{
			get {return _fileSpec;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
