/*
 * Statement node that folds its four constructor arguments into a single FileIOClause, exposed
 * read-only as IO, so a Target reads the file operands together.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PutCommand.
	/// </summary>
	public class PutCommand : Statement
	{
		private FileIOClause _io;

		public PutCommand(bool sharpSeen, Expression fileNumber, Expression position, VariableRef variable)
		{
			_io = new FileIOClause(sharpSeen, fileNumber, position, variable);
		}

		public FileIOClause IO
		{
			get { return _io; }
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
