/*
 * Statement node built from a source table and a district column. It carries count, brush, symbol
 * and pen flags, an optional order expression, and two separate lists of column expressions.
 * AddColumnExpression sorts each incoming expression into the sum list or the percent list by its
 * type tag, and Gen passes the finished node to the Target.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	public class CreateRedistricterCommand : Statement
	{
		Expression _sourceTable, _districtColumn;
		bool _count = false, _brush = false, _symbol = false, _pen = false;
		Expression _order = null;
		ArrayList _sumExpressions = new ArrayList();
		ArrayList _percentExpressions = new ArrayList();

		public Expression SourceTable
		{
			get
			{
				return _sourceTable;
			}
		}

		public Expression DistrictColumn
		{
			get
			{
				return _districtColumn;
			}
		}

		public bool Count
		{
			get
			{
				return _count;
			}
			set
			{
				_count = value;
			}
		}

		public bool Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				_brush = value;
			}
		}

		public bool Symbol
		{
			get
			{
				return _symbol;
			}
			set
			{
				_symbol = value;
			}
		}

		public bool Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				_pen = value;
			}
		}

		public Expression Order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		public ArrayList SumExpressions
		{
			get
			{
				return _sumExpressions;
			}
		}

		public ArrayList PercentExpressions
		{
			get
			{
				return _percentExpressions;
			}
		}

		public CreateRedistricterCommand(Expression sourceTable, Expression districtColumn)
		{
			_sourceTable = sourceTable;
			_districtColumn = districtColumn;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}

		/// <summary>
		/// Sum goes to SumExpressions, Percent goes to PercentExpressions, and any other value is
		/// dropped without error. Each list keeps call order. For example, adding A as Sum, B as
		/// Percent and C as Sum gives sums [A, C] and percents [B].
		/// </summary>
		public void AddColumnExpression(Expression columnExpression, RedistricterExpressionType expressionType)
		{
			if( RedistricterExpressionType.Sum == expressionType )
				_sumExpressions.Add(columnExpression);
			else if( RedistricterExpressionType.Percent == expressionType )
				_percentExpressions.Add(columnExpression);
		}
	}
}
