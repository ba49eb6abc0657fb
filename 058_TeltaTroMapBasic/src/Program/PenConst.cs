using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for PenConst.
	/// </summary>
	public class PenConst : Expression
	{
		private Expression _width = null;
		private Expression _pattern = null;
		private Expression _color = null;

		/// <summary>
		/// The name is the PEN(width,pattern,color) text from ToString.
		/// </summary>
		public override string Name
		{
			get
			{ 
				return ToString();
			}
		}

		/// <summary>
		/// Gets the width of the line to be drawn.
		/// This value must be between 1 and 7, inclusive.
		/// The default is 1.
		/// </summary>

		public Expression Width
		{
			get { return _width; }
		}

		/// <summary>
		/// Gets the 8-bit fill pattern used to draw a line.
		/// This value must be between 1 and 128, inclusive.
		/// The default is 2.
		/// </summary>

		public Expression Pattern
		{
			get { return _pattern; }
		}

		/// <summary>
		/// Gets the color of the line or text to be drawn.
		/// This value must be a non-negative valid integer
		/// value for an RGB color.
		/// The default is the value of CODE_COLOR_BLACK.
		/// </summary>

		public Expression Color
		{
			get { return _color; }
		}

		/// <summary>
		/// Built with PenType, and ResultDataType also reports the pen type.
		/// </summary>
		public PenConst(Expression width, Expression pattern, Expression color) : base(PenType.Ref)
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
			return string.Format("PEN({0},{1},{2})", Width, Pattern, Color);
		}
	}

} // end namespace TeltaTro.MapBasic.Program
