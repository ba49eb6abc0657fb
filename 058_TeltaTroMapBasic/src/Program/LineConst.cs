/*
 * Expression node for a LINE constant built from width, pattern and color expressions. It is typed
 * as a pen, and its Name is its ToString text.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class LineConst : Expression
	{
		public override string Name
		{
			get{return this.ToString();}
		}
		private Expression _width;
		public Expression Width
		{
			get{return _width;}
		}
		private Expression _pattern;
		public Expression Pattern
		{
			get{return _pattern;}
		}
		private Expression _color;
		public Expression Color
		{
			get{return _color;}
		}
		/// <summary>
		/// Typed as PenType.Ref in both the constructor and ResultDataType; the two must stay the
		/// same.
		/// </summary>
		public LineConst(Expression width, Expression pattern, Expression color):base(PenType.Ref)
		{
			_width = width;
			_pattern = pattern;
			_color = color;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
		public override DataType ResultDataType()
		{
			return PenType.Ref;
		}

		public override string ToString()
		{
			// Uses each expression's ToString, and a null part prints as empty; parts that print
			// as 2, 2 and 255 give "LINE(2,2,255)".
			return string.Format("LINE({0},{1},{2})",Width,Pattern,Color);
		}
	}
}
