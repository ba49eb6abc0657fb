/*
 * Statement node holding a code expression and an ID expression. Both are fixed at construction
 * and read-only afterwards, and Gen hands the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RunMenuCommand.
	/// </summary>
	public class RunMenuCommand : Statement
	{
		private Expression _code;
		private Expression _ID;

		public Expression Code { get {return _code;} }
		public Expression ID { get {return _ID;} }

		public RunMenuCommand(Expression code, Expression ID)
		{
			_code = code;
			_ID = ID;
		}


		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
