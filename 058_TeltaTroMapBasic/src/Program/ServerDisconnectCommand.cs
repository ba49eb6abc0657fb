using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/*
     * Séparez Le Serveur
	 */
	/// <summary>
	/// Summary description for ServerDisconnectCommand.
	/// </summary>
	public class ServerDisconnectCommand: ServerCommand
	{
		/// <summary>
		/// No operands; the node type alone identifies the disconnect statement.
		/// </summary>
		public ServerDisconnectCommand()
		{
		}

		/// <summary>
		/// Dispatches to the target's disconnect overload.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
