/*
 * Statement that marks where a Label symbol sits in the statement list; the label is fixed at
 * construction.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class LabelMarker:Statement
	{
		private Label _label;

		public LabelMarker(Label label)
		{
			_label = label;
		}

		public Label Label
		{
			get{return _label;}
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
