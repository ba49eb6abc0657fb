/*
 * Statement node that lists the variables of an undim command in the order Add receives them. Gen
 * passes the node and its list to the target.
 */
using System.Collections;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Undim command ast
	/// </summary>
	public class UndimCommand : Statement
	{
		private ArrayList _varList = new ArrayList();
		public ArrayList Variables
		{
			get
			{
				return _varList ;
			}
		}

		public UndimCommand() 
		{
		}

		public void Add(TeltaTro.MapBasic.Symbols.Variable variable)
		{
			_varList.Add(variable);
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
