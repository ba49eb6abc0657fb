/*
 * Text style node that carries a symbol clause expression beside the id and name kept by
 * TextStyle. Gen passes the node to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class TextStyleSymbol : TextStyle
	{
		private Expression _symbolClause;
		public Expression SymbolClause
		{
			get
			{
				return _symbolClause;
			}
		}

		public TextStyleSymbol(Expression styleId, Expression styleName,
			Expression symbolClause) : base(styleId, styleName)
		{
			_symbolClause = symbolClause;
		}

		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
