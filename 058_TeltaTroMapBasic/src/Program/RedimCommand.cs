/*
 * Statement node that gathers variable references in order through Add. The Variables property
 * returns the live list, so edits made to it change what Gen hands to the Target.
 */
using System.Collections;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for RedimCommand.
	/// </summary>
	public class RedimCommand : Statement
	{
		private ArrayList _varList = new ArrayList();

		public ArrayList Variables  
		{
			get { return _varList; }
		}

		public RedimCommand()
		{
		}

		public void Add(VariableRef varRef)
		{
			_varList.Add(varRef);
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
