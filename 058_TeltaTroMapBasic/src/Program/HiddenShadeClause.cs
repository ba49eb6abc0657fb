using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// HiddenShade clause for graph command.
	/// </summary>
	public class HiddenShadeClause
	{
		/// <summary>
		/// Every option is an independent, optional expression that stays null until the parser
		/// sets it.
		/// </summary>
		private Expression _use;
		private Expression _quantile;
		private Expression _round;
		/// <summary>
		/// Unlike the other options, Inflect holds an on/off clause and not an expression.
		/// </summary>
		private OnOffClause _inflect;
		private Expression _pen;
		private Expression _line;
		private Expression _brush;
		private Expression _symbol;
		private Expression _font;
		private Expression _at;
		private Expression _by;
		private Expression _color;
		private Expression _max;

		/// <summary>
		/// Gets or Sets the value of use.
		/// </summary>
		public Expression Use {get{return _use;} set{_use = value;}}
		/// <summary>
		/// Gets or Sets the value of Quantile.
		/// </summary>
		public Expression Quantile {get{return _quantile;} set{_quantile = value;}}
		/// <summary>
		/// Gets or Sets the value of Round.
		/// </summary>
		public Expression Round {get{return _round;} set{_round = value;}}
		/// <summary>
		/// Gets or Sets the value of Inflect.
		/// </summary>
		public OnOffClause Inflect {get{return _inflect;} set{_inflect = value;}}
		/// <summary>
		/// Gets or Sets the value of Pen.
		/// </summary>
		public Expression Pen {get{return _pen;} set{_pen = value;}}
		/// <summary>
		/// Gets or Sets the value of Line.
		/// </summary>
		public Expression Line {get{return _line;} set{_line = value;}}
		/// <summary>
		/// Gets or Sets the value of Brush.
		/// </summary>
		public Expression Brush {get{return _brush;} set{_brush = value;}}
		/// <summary>
		/// Gets or Sets the value of Symbol.
		/// </summary>
		public Expression Symbol {get{return _symbol;} set{_symbol = value;}}
		/// <summary>
		/// Получает или задает значение Font.
		/// </summary>
		public Expression Font {get{return _font;} set{_font = value;}}
		/// <summary>
		/// Получает или задает значение At.
		/// </summary>
		public Expression At {get{return _at;} set{_at = value;}}
		/// <summary>
		/// Получает или задает значение By.
		/// </summary>
		public Expression By {get{return _by;} set{_by = value;}}
		/// <summary>
		/// Получает или задает значение Color.
		/// </summary>
		public Expression Color {get{return _color;} set{_color = value;}}
		/// <summary>
		/// Получает или задает значение Max.
		/// </summary>
		public Expression Max {get{return _max;} set{_max = value;}}

		/// <summary>
		/// Built empty and then filled in option by option.
		/// </summary>
		public HiddenShadeClause () {}

		/// <summary>
		/// Генерация кода.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			// Double dispatch; the target reads whichever options are not null.
			target.Gen(this);
		}
	}
}
