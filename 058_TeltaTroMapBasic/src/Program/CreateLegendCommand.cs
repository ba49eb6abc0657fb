/*
 * Statement node with an optional window expression and show and hide flags, which Gen hands to
 * the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateLegendCommand : Statement
	{
		Expression _windowID;
		bool _show, _hide;

		public Expression WindowID
		{
			get
			{
				return _windowID;
			}
			set
			{
				_windowID = value;
			}
		}

		public bool Show
		{
			get
			{
				return _show;
			}
			set
			{
				_show = value;
				_hide = !_show;
			}
		}
		
		public bool Hide
		{
			get
			{
				return _hide;
			}
			// Each setter also writes the opposite flag, so after any set Show equals !Hide.
			// Before either is set, both read false.
			set
			{
				_hide = value;
				_show = !_hide;
			}
		}
		
		public CreateLegendCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

	}
}
