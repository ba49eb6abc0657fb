/*
 * Server statement with no operands beyond the inherited Number expression, which dispatches
 * itself to its own Target overload.
 */
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for ServerBeginTransactionCommand.
	/// </summary>
	public class ServerBeginTransactionCommand : ServerCommand
	{
		public ServerBeginTransactionCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
