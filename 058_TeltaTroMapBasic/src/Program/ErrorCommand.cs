/*
 * Statement holding the error-number expression given at construction, read-only afterwards, for
 * the target's Gen.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ErrorCommand : Statement
	{
		private Expression _errNumber;
		public Expression ErrNumber { get { return _errNumber; } }

		public ErrorCommand(Expression errNumber) { _errNumber = errNumber; }
		public override void Gen(Targets.Target target) { target.Gen(this); }
	}
}
