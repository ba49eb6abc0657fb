/*
 * Statement node for opening a window, built in one of two forms: by a known window name, which
 * sets NameUsed, or by a window code expression, which clears it. Only the field matching NameUsed
 * holds a value; the other stays Undefined or null.
 */
using TeltaTro.MapBasic.Targets;
namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OpenWindowCommand.
	/// </summary>
	public class OpenWindowCommand: Statement
	{
		private bool _nameUsed = false;
		public bool NameUsed { get { return _nameUsed; } }

		private MIWindowName _windowName = MIWindowName.Undefined;
		public MIWindowName WindowName { get { return _windowName; } }
		
		private Expression _windowCode;
		public Expression WindowCode { get { return _windowCode; } }
		
		public OpenWindowCommand(MIWindowName name)
		{
			_nameUsed = true;
			_windowName = name;
		}

		public OpenWindowCommand(Expression windowCode)
		{
			_nameUsed = false;
			_windowCode = windowCode;
		}
		public override void Gen(Target target) { target.Gen(this); }

	}

}
