using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Les Serveur Annulant
	 */
	/// <summary>
	/// Summary description for ServerRollbackCommand.
	/// </summary>
	public class ServerRollbackCommand: ServerCommand
	{
		/// <summary>
		/// No operands; the rollback statement is identified by node type only.
		/// </summary>
		public ServerRollbackCommand()
		{
		}

		/// <summary>
		/// Dispatches to the target's rollback overload.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
