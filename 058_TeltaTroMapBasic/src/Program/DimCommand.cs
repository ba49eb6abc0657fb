/*
 * Collects the variables of one Dim statement in the order Add receives them, exposes the live
 * list, and passes itself to the target.
 */
using System.Collections;
namespace TeltaTro.MapBasic.Program
{
	public class DimCommand : Statement
	{
		private ArrayList _varList = new ArrayList();
		public ArrayList Variables {get{return _varList;}}

		public DimCommand(){}
		public void Add(Symbols.Variable variable)
		{
			_varList.Add(variable);
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
