namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ReloadSymbolsCommand.
	/// </summary>
	public class ReloadSymbolsCommand : Statement
	{
		private Expression _directory;
		public Expression Directory
		{ 
			get { return _directory;}
			set { _directory = value;}
		}


		/// <summary>
		/// Directory is optional and stays null unless set.
		/// </summary>
		public ReloadSymbolsCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	} // end class ReloadSymbolsCommand
}
