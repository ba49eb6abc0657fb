/*
 * Statement node for a text object. The constructor fixes the text expression, the into clause and
 * the two rectangle corner coordinates. Font, spacing, justification, label kind, label position
 * and angle are optional and start null or false. Gen hands the node to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateTextCommand : Statement
	{
		Expression _textString;
		IntoWinOrVarClause _into;
		CoordinateClause _rectCorner, _rectOpposite;
		Expression _font = null, _spacing = null;
		/// <summary>
		/// SimpleLabel and ArrowLabel are separate flags with no exclusion between them.
		/// </summary>
		bool _simpleLabel = false, _arrowLabel = false;
		/// <summary>
		/// These are three independent flags rather than one value. Nothing here makes only one
		/// justification set, so all may be false or several may be true.
		/// </summary>
		bool _leftJustify = false, _centerJustify = false, _rightJustify = false;
		CoordinateClause _labelPosition = null;
		Expression _textAngle = null;


		public Expression TextString
		{
			get
			{
				return _textString;
			}
		}

		public IntoWinOrVarClause Into
		{
			get
			{
				return _into;
			}
		}

		public CoordinateClause RectCorner
		{
			get
			{
				return _rectCorner;
			}
		}

		public CoordinateClause RectOpposite
		{
			get
			{
				return _rectOpposite;
			}
		}

		public Expression Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}

		public Expression Spacing
		{
			get
			{
				return _spacing;
			}
			set
			{
				_spacing = value;
			}
		}

		public bool LeftJustify
		{
			get
			{
				return _leftJustify;
			}
			set
			{
				_leftJustify = value;
			}
		}

		public bool CenterJustify
		{
			get
			{
				return _centerJustify;
			}
			set
			{
				_centerJustify = value;
			}
		}

		public bool RightJustify
		{
			get
			{
				return _rightJustify;
			}
			set
			{
				_rightJustify = value;
			}
		}

		public bool SimpleLabel
		{
			get
			{
				return _simpleLabel;
			}
			set
			{
				_simpleLabel = value;
			}
		}

		public bool ArrowLabel
		{
			get
			{
				return _arrowLabel;
			}
			set
			{
				_arrowLabel = value;
			}
		}

		public CoordinateClause LabelPosition
		{
			get
			{
				return _labelPosition;
			}
			set
			{
				_labelPosition = value;
			}
		}

		public Expression TextAngle
		{
			get
			{
				return _textAngle;
			}
			set
			{
				_textAngle = value;
			}
		}

		public CreateTextCommand(Expression textString, IntoWinOrVarClause intoClause, CoordinateClause rectCorner, CoordinateClause rectOpposite)
		{
			_textString = textString;
			// Unlike the other geometry commands, this stores the into clause without a null
			// check; a null argument leaves the field null either way.
			_into = intoClause;
			_rectCorner = rectCorner;
			_rectOpposite = rectOpposite;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
