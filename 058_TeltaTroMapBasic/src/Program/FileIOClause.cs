/*
 * Read-only holder for a file I/O clause: whether a sharp sign was seen, the file number, the
 * position and the variable reference, all fixed at construction. Variable is exposed as a plain
 * Expression, and Gen dispatches the clause to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class FileIOClause
	{
		private bool		_sharpSeen;
		private Expression	_fileNumber;
		private Expression	_position;
		private VariableRef		_variable;
		public bool SharpSeen			{ get { return _sharpSeen; } }
		public Expression FileNumber	{ get { return _fileNumber; } }
		public Expression Position		{ get { return _position; } }
		public Expression Variable		{ get { return _variable; } }
		public FileIOClause(bool sharpSeen, Expression fileNumber, Expression position, VariableRef variable) 
		{
			this._fileNumber = fileNumber;
			this._position = position;
			this._sharpSeen = sharpSeen;
			this._variable = variable;
		}
		public void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

    }
}
