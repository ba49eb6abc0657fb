using System;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	// Constant data structure that  hold onto user specified Brush style controls
	public class  BrushConst : Expression {
		private Expression _pattern;
		private Expression _fground;
		private Expression _bground;

		/// <summary>
		/// The name is the printed constant, e.g. BRUSH(2,255,0).
		/// </summary>
		public override String Name {
			get {
				return ToString();
			}
		}
		public Expression Pattern {
			get {
				return  _pattern;
			}
		}
		public Expression Background {
			get {
				return  _bground;
			}
		}
		public Expression Foreground {
			get {
				return  _fground;
			}
		}

		// Constructors
		public BrushConst( Expression pattern, Expression fground, Expression bground ) : base( BrushType.Ref ) {
			_pattern = pattern;
			_fground = fground;
			_bground = bground;
		}

		// Operations

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
		public override TeltaTro.MapBasic.Symbols.DataType  ResultDataType() {
			return  BrushType.Ref;
		}
		public override String ToString() {
			// Foreground is printed before background, matching the constructor order.
			return string.Format( "BRUSH({0},{1},{2})", Pattern, Foreground, Background );
		}
	}
}
