/*
 * Statement node holding a byte that gives the resume kind and, when built through the
 * three-argument constructor, a GoToStatement made from the current callable and a name. Otherwise
 * GoToOnError stays null.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class ResumeCommand : Statement
	{
		private byte _resumeType;
		private GoToStatement _goToOnError;

		public byte ResumeType
		{
			get { return _resumeType; }
		}

		public GoToStatement GoToOnError
		{
			get {return _goToOnError;}
		}


		public ResumeCommand(byte resumeType)
		{
			_resumeType = resumeType;
		}

		public ResumeCommand(byte resumeType, Callable current, string name)
		{
			_resumeType = resumeType;
			_goToOnError = new GoToStatement(current, name);
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
