/*
 * Pairs a handler name expression with an OnOffClause status for a set-handler statement. Both
 * start null and are filled through setters before Gen passes the node to its Target.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Faire du os Les gestionnaires Expression OnOffClause
	 */
	/// <summary>
	/// Summary description for SetHandlerCommand.
	/// </summary>
	public class SetHandlerCommand: Statement
	{
		private Expression _name;
		private OnOffClause _handlerStatus;
		
	    

	    
	    

		public Expression Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		public OnOffClause HandlerStatus
		{
			get
			{
				return this._handlerStatus;
			}
			set
			{
				this._handlerStatus = value;
			}
		}

		public SetHandlerCommand()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
