using System.Collections;

using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// One browse column with an optional alias, which is null when none was given.
	/// </summary>
	public class  ColumnExpression {
		private Expression _column = null;
		private Expression _alias = null;

		public Expression Column {
			get {
				return _column;
			}
		}

		public Expression Alias {
			get {
				return _alias;
			}
		}

		public ColumnExpression( Expression column, Expression alias ) {
			_column = column;
			_alias = alias;
		}
	}

	/// <summary>
	/// Position, size and min/max states are kept in the layout clause; the properties below pass
	/// through to it.
	/// </summary>
	public class  BrowseCommand : Statement {
		private Expression _table = null;
		private LayoutClause _layoutClause = new LayoutClause();

        private Expression _row = null;
        private Expression _column = null;

		private ArrayList _columnExpressions = new ArrayList();
		private bool _star = false;

		public Expression Table {
			get { return _table; }
            set { _table = value; }
        }

		public LayoutClause LayoutClause {
			get {
				return _layoutClause;
			}
		}

		public PositionClause PositionClause {
			get {
				return _layoutClause.PositionClause;
			}

			set {
				_layoutClause.PositionClause = value;
			}
		}

		public WidthClause WidthClause {
			get {
				return _layoutClause.WidthClause;
			}

			set {
				_layoutClause.WidthClause = value;
			}
		}

		public HeightClause HeightClause {
			get {
				return _layoutClause.HeightClause;
			}

			set {
				_layoutClause.HeightClause = value;
			}
		}

		public Expression Row {
			get {
				return _row;
			}
            set {
                _row = value;
            }
		}

		public Expression Column {
			get {
				return _column;
			}
            set {
                _column = value;
            }
		}

		public bool Min {
			get {
				return _layoutClause.Min;
			}

			set {
				_layoutClause.Min = value;
			}
		}

		public bool Max {
			get {
				return _layoutClause.Max;
			}

			set {
				_layoutClause.Max = value;
			}
		}

		public ArrayList ColumnExpressions {
			get {
				return _columnExpressions;
			}
		}

		public bool Star {
			get {
				return _star;
			}

            set {
                _star = value;
            }
        }

		public BrowseCommand() {}

		/// <summary>
		/// Columns are kept in the order added; duplicates are kept.
		/// </summary>
		public void AddColumnExpression( Expression column, Expression alias ) {
			_columnExpressions.Add( new ColumnExpression( column, alias ) );
        }

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
