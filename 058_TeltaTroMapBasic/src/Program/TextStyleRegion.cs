/*
 * Text style node with a pen clause, stored by TextStyleLine, and a brush clause. Gen is
 * overridden again so the call resolves with this typed as TextStyleRegion.
 */
namespace TeltaTro.MapBasic.Program
{
	public class TextStyleRegion : TextStyleLine
	{
		private Expression _brushClause;
		public Expression BrushClause
		{
			get
			{
				return _brushClause;
			}
		}
		
		public TextStyleRegion( Expression styleId, Expression styleName, Expression penClause,
			Expression brushClause  ) : base( styleId, styleName, penClause )
		{ 
			_brushClause = brushClause;
		}

		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
