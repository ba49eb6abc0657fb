/*
 * Statement that carries a source line number and an InCommand flag, both fixed at construction;
 * Gen passes it to the target's LineNumber overload.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LineNumber : Statement
	{
		public LineNumber(int line, bool inCommand)
		{
			_line = line;
			_inCommand = inCommand;
		}
		private int _line;
		private bool _inCommand = false;
		public int Line
		{
			get{return _line;}
		}
		public bool InCommand
		{
			get{return _inCommand;}
		}
		
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
