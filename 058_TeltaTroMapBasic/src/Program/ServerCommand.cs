/*
 * Abstract base for server statements, sharing one settable Number expression.
 */
namespace TeltaTro.MapBasic.Program
{
	public abstract class ServerCommand : Statement
	{
		Expression _number;
		public Expression Number { get { return _number; } set {_number = value;} }

		public ServerCommand()
		{
		}
	}
}
