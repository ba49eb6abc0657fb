using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/*
	 * Serveur Engageant
     * Commande de serveur: Engagez
	 */
	/// <summary>
	/// Summary description for ServerCommitCommand.
	/// </summary>
	public class ServerCommitCommand: ServerCommand
	{
		/// <summary>
		/// The commit statement has no operands, so the node holds nothing beyond its type.
		/// </summary>
		public ServerCommitCommand()
		{
		}

		/// <summary>
		/// Routes to the target's commit overload through the static type of this.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
