/*
 * Statement that wraps a LayoutClause given at construction and read-only afterwards; Gen sends it
 * to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LayoutCommand : Statement
	{
		public LayoutCommand(LayoutClause layout)
		{
			_layout = layout;
		}
		private LayoutClause _layout;
		public LayoutClause Layout
		{
			get{return _layout;}
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
