namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ReturnStatement.
	/// </summary>
	public class ReturnStatement : Statement
	{
		public ReturnStatement()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
