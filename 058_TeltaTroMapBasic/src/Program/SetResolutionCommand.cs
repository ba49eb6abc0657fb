/*
 * Wraps a node-limit expression for a set-resolution statement. The expression is given at
 * construction, can be replaced through the setter, and Gen passes the node to the matching Target
 * overload.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Résolution D'ensemble Expression
	 */
	/// <summary>
	/// Summary description for SetResolutionCommand.
	/// </summary>
	public class SetResolutionCommand: Statement
	{
		private Expression _nodeLimit;
		
		public Expression NodeLimit
		{
			get
			{
				return this._nodeLimit;
			}
			set
			{
				this._nodeLimit = value;
			}
		}

		public SetResolutionCommand(Expression nodeLimit)
		{
			_nodeLimit= nodeLimit;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
