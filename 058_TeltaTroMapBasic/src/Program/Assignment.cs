using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// The left side must be a variable reference; only the right side can be replaced after
	/// construction.
	/// </summary>
	public class  Assignment : Statement {
		private VariableRef  lhs;
		private Expression   rhs;

		public VariableRef LHS {
			get {
				return  lhs;
			}
		}
		public Expression RHS {
			get {
				return  rhs;
			}
			set {
				rhs = value;
			}
		}

		// Constructors
		public Assignment( VariableRef  lhs, Expression  rhs ) {
			this.lhs = lhs;
			this.rhs = rhs;
		}

		// Operations

		public override void Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
