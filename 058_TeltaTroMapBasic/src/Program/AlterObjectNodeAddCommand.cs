using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Adds a vertex to a polygon; reuses the object, polygon and node operands of the remove form
	/// and adds the new coordinates.
	/// </summary>
	public class  AlterObjectNodeAddCommand : AlterObjectNodeRemoveCommand {
		public Expression  X {
			get { return  _x; }
		}
		public Expression  Y {
			get { return  _y; }
		}

		private Expression  _x = null;
		private Expression  _y = null;

		public AlterObjectNodeAddCommand( Expression obj, Expression  polygonNumber, Expression  nodeNumber, Expression  x, Expression  y ) : base( obj, polygonNumber, nodeNumber ) {
			_x = x;
			_y = y;
		}

		public override void Gen( Target target ) {
			target.Gen( this );
		}
	}
}
