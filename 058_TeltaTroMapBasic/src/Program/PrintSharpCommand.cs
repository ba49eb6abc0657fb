/*
 * Statement node pairing a file-number expression with the expression to write. The file number
 * can be reassigned but the expression cannot, and Gen sends the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PrintSharpCommand.
	/// </summary>
	public class PrintSharpCommand : Statement
	{
		private Expression _fileNumber;
		private Expression _expr;
		
		public PrintSharpCommand(Expression fileNumber, Expression expr)
		{
			_fileNumber = fileNumber;
			_expr = expr;
		}

		public Expression FileNumber
		{ 
			get { return _fileNumber;}
			set { _fileNumber = value;}
		}
		public Expression Expr
		{ 
			get { return _expr;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
