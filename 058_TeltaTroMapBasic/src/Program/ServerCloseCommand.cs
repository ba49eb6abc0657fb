using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/*
	 * Fermant Un Serveur
	 */
	/// <summary>
	/// Summary description for ServerCloseCommand.
	/// </summary>
	public class ServerCloseCommand: ServerCommand
	{
		/// <summary>
		/// Carries no clauses; the statement is fully described by its node type.
		/// </summary>
		public ServerCloseCommand()
		{
		}

		/// <summary>
		/// Overload resolution on the static type of this picks the close handler on the target.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
