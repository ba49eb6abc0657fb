using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Average of a column; the base gets the aggregate's name.
	/// </summary>
	public class AvgAggregation : Aggregation {
		private Expression _column;

		public Expression  Column {
			get { return _column; }
		}

		public AvgAggregation( Expression  column ) : base( "Avg" ) {
			_column = column;
		}

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
