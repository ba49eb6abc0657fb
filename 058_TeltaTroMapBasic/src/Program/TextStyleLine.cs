/*
 * Text style node that carries a pen clause expression; TextStyleRegion extends it, and Gen
 * dispatches to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class TextStyleLine : TextStyle
	{
		private Expression _penClause;
		public Expression PenClause
		{
			get
			{
				return _penClause;
			}
		}

		public TextStyleLine(Expression styleId, Expression styleName,
			Expression penClause) : base(styleId, styleName)
		{
			_penClause = penClause;
		}

		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
