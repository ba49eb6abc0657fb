/*
 * Statement that pairs a file number expression with a variable reference. Both are fixed at
 * construction, and Gen passes them to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LineInputCommand : Statement
	{
		public LineInputCommand(Expression fileNumber, VariableRef varref)
		{
			_fileNumber = fileNumber;
			_varref = varref;
		}
		private Expression _fileNumber;
		public Expression FileNumber
		{
			get{return _fileNumber;}
		}
		private VariableRef _varref;
		public VariableRef VarRef
		{
			get{return _varref;}
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
