/*
 * Statement node built empty and then filled through setters with a source-file expression, a
 * TableType and an Into expression. All three stay null until they are set, and Gen passes the
 * node to a Target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RegisterTableCommand.
	/// </summary>
	public class RegisterTableCommand : Statement
	{
		private Expression _sourceFile;
		private TableType _table;
		private Expression _into;
		
		public Expression SourceFile
		{ 
			get { return _sourceFile;}
			set { _sourceFile = value;}
		}
		public TableType Table
		{ 
			get { return _table;}
			set { _table = value;}
		}
		public Expression Into
		{ 
			get { return _into;}
			set { _into = value;}
		}

		public RegisterTableCommand()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}


	}
}
