/*
 * Statement node for a style sequence. The constructor fixes a from-style, a to-style and a
 * creation kind. The color, background, size, style-count, range-number and inflect expressions
 * and the into variable are optional and set later. Gen passes the node to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateStylesCommand : Statement
	{
		/// <summary>
		/// The only constructor always replaces this Undefined initializer, so Undefined shows up
		/// only when a caller passes it.
		/// </summary>
		CreateStyleType _createType = CreateStyleType.Undefined;
		Expression _fromStyle, _toStyle;
		/// <summary>
		/// Only _inflectStyle has an explicit initializer, but as fields all six start null anyway.
		/// </summary>
		Expression _colorBy, _backgroundBy, _sizeBy,
			_numberStyles, _rangeNumber, _inflectStyle = null;
		VariableRef _intoVar = null;
		
		public CreateStyleType CreateType
		{
			get
			{
				return _createType;
			}
		}

		public Expression FromStyle
		{
			get
			{
				return _fromStyle;
			}
		}

		public Expression ToStyle
		{
			get
			{
				return _toStyle;
			}
		}

		public Expression ColorBy
		{
			get
			{
				return _colorBy;
			}
			set
			{
				_colorBy = value;
			}
		}

		public Expression BackgroundBy
		{
			get
			{
				return _backgroundBy;
			}
			set
			{
				_backgroundBy = value;
			}
		}

		public Expression SizeBy
		{
			get
			{
				return _sizeBy;
			}
			set
			{
				_sizeBy = value;
			}
		}

		public Expression RangeNumber
		{
			get
			{
				return _rangeNumber;
			}
			set
			{
				_rangeNumber = value;
			}
		}

		public Expression NumberStyles
		{
			get
			{
				return _numberStyles;
			}
			set
			{
				_numberStyles = value;
			}
		}

		public Expression InflectStyle
		{
			get
			{
				return _inflectStyle;
			}
			set
			{
				_inflectStyle = value;
			}
		}

		public VariableRef IntoVar
		{
			get
			{
				return _intoVar;
			}
			set
			{
				_intoVar = value;
			}
		}

		public CreateStylesCommand(Expression fromStyle, Expression toStyle, CreateStyleType createType)
		{
			_fromStyle = fromStyle;
			_toStyle = toStyle;
			_createType = createType;
		}
		
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
