/*
 * Font literal node built from five expressions (name, style, size, foreground and background),
 * fixed at construction and typed as the shared FontType instance. Name returns the ToString text.
 */
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	public class FontConst : Expression
	{
		private Expression _fontName;
		private Expression _style;
		private Expression _size;
		private Expression _fground;
		private Expression _bground;
		public override string Name {get { return this.ToString(); }}

		public Expression FontName {get {return _fontName;}}
		public Expression Style {get {return _style;}}
		public Expression Size {get {return _size;}}
		public Expression Foreground {get {return _fground;}}
		public Expression Background {get {return _bground;}}

		public FontConst(Expression fontName, Expression style, Expression size, 
			Expression fground, Expression bground) : base(Symbols.FontType.Ref)
		{
			this._fontName = fontName;
			this._style = style;
			this._size = size;
			this._fground = fground;
			this._bground = bground;
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

		public override DataType ResultDataType()
		{
			return FontType.Ref;
		}

		/// <summary>
		/// Formats FontName, Style, Foreground and Background into FONT(a,b,c,d) text using each
		/// part's ToString; a null part becomes empty text.
		/// </summary>
		public override string ToString()
		{
			return string.Format("FONT({0},{1},{2},{3})", FontName, Style, Foreground, Background);
		}
	}
}
