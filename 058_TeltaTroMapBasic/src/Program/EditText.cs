/*
 * Edit text control with no data of its own; Gen hands it to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class EditText : Control
	{
		public EditText()
		{
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

    }
}
