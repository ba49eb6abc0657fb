/*
 * Statement node holding the old and new file expressions and an append flag. All three are fixed
 * at construction and read-only afterwards, and Gen sends the node to a Target.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for SaveFileCommand.
	/// </summary>
	public class SaveFileCommand : Statement
	{
		private Expression _oldfile;
		private Expression _newfile;
		private bool _append;

		public Expression OldFile
		{
			get { return _oldfile; }
		}

		public Expression NewFile
		{ 
			get { return _newfile;}
		}
		
		public bool Append
		{
			get {return _append;}
		}

		public SaveFileCommand(Expression oldfile, Expression newfile, bool append)
		{
			_oldfile = oldfile;
			_newfile = newfile;
			_append = append;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
