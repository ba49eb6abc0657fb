/*
 * Statement node holding one message expression, which can be replaced through Message, and
 * passing itself to a Target's Gen overload.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PrintCommand.
	/// </summary>
	public class PrintCommand : Statement
	{
		private Expression _message;
		
		public PrintCommand(Expression message)
		{
			_message = message;
		}

		public Expression Message
		{ 
			get { return _message;}
			set { _message = value;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
