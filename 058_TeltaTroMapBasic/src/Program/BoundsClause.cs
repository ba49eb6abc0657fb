using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// Each bound stays null until the parser sets it.
	/// </summary>
	public class  BoundsClause {
		private Expression  _minX;
		private Expression  _minY;
		private Expression  _maxX;
		private Expression  _maxY;

		public Expression MinX {
			get {
				return _minX;
			}
			set {
				_minX = value;
			}
		}

		public Expression MinY {
			get {
				return _minY;
			}

			set {
				_minY = value;
			}
		}

		public Expression MaxX {
			get {
				return _maxX;
			}

			set {
				_maxX = value;
			}
		}

		public Expression MaxY {
			get {
				return _maxY;
			}

			set {
				_maxY = value;
			}
		}

		public BoundsClause() {
			_minX = null;
			_minY = null;
			_maxX = null;
			_maxY = null;
		}

		public void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
