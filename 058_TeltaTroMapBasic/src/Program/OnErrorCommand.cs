/*
 * Statement node for error handling with two exclusive forms: one wraps a GoToStatement built from
 * the current callable and a label name, the other only stores the no-handler flag and leaves
 * GoToOnError null.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OnErrorCommand.
	/// </summary>
	public class OnErrorCommand: Statement
	{
		private GoToStatement _goToOnError;
		public GoToStatement GoToOnError { get { return _goToOnError; } }

		private bool _noHandler = false;
		public bool NoHandler { get { return _noHandler; } }

		public OnErrorCommand(Callable current, string name)
		{
			_goToOnError = new GoToStatement(current, name);
		}

		public OnErrorCommand(bool noHandler)
		{
			_noHandler = noHandler;
		}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
