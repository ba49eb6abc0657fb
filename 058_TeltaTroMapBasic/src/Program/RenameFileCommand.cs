/*
 * Statement node pairing the old and new file expressions. Both are fixed by the constructor in
 * that order and read-only afterwards, and Gen passes the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RenameFileCommand.
	/// </summary>
	public class RenameFileCommand : Statement
	{
		private Expression _oldFile;
		private Expression _newFile;

		public Expression OldFile
		{
			get { return _oldFile; }
		}
		
		public Expression NewFile
		{
			get { return _newFile; }
		}

		public RenameFileCommand(Expression oldFile, Expression newFile)
		{
			_oldFile = oldFile;
			_newFile = newFile;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
