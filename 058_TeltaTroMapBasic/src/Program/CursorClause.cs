/*
 * Holds a cursor id expression and a file-spec expression, both fixed by the constructor and
 * without setters; Gen passes the clause to the Target's CursorClause overload.
 */
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class CursorClause
	{
		private Expression _cursorId;
		public Expression CursorId {get {return _cursorId;}}

		private Expression _fileSpec;
		public Expression FileSpec {get {return _fileSpec;}}

		public CursorClause(Expression cursorId, Expression fileSpec) 
		{
			_cursorId = cursorId;
			_fileSpec = fileSpec;
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}

}
