/*
 * Statement node carrying the single expression of a note command in RHS, which stays settable
 * after construction; Gen dispatches it to the target.
 */
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for NoteCommand.
	/// </summary>
	public class NoteCommand: Statement
	{
		private Expression expr;
		public Expression RHS { get { return expr; } set { expr = value; } }

		public NoteCommand(Expression expr)
		{
			this.expr = expr;
		}
		public override void Gen(Target target) { target.Gen(this); }
	}
}
