/*
 * Statement node holding a file expression and the SharpSeen flag, both set once by the
 * constructor; Gen dispatches to the Target overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class CloseFileCommand : Statement
	{
		private Expression _file;
		public Expression File {get {return _file;}}

		private bool _sharpSeen;
		public bool SharpSeen {get {return _sharpSeen;}}

		public CloseFileCommand(Expression file, bool sharpSeen) 
		{
			_file = file;
			_sharpSeen = sharpSeen;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
