/*
 * Statement node for range creation over a table expression. The constructor fixes the table and
 * range expressions. The use, quantile, range count, round factor, break choice and into variable
 * are optional and stay null or false until set. Gen passes the node to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateRangesCommand : Statement
	{
		Expression _tableName, _rangeExpression;
		Expression _use = null;
		Expression _quantile = null;
		Expression _numberRanges = null, _roundFactor = null;
		/// <summary>
		/// BreakMean, BreakMedian and BreakValue are stored independently, so any mix of them can
		/// be set together; nothing here keeps only one.
		/// </summary>
		bool _breakMean = false, _breakMedian = false;
		Expression _breakValue = null;
		VariableRef _into = null;

		public Expression TableName
		{
			get
			{
				return _tableName;
			}
		}

		public Expression RangeExpression
		{
			get
			{
				return _rangeExpression;
			}
		}

		public Expression Use
		{
			get
			{
				return _use;
			}
			set
			{
				_use = value;
			}
		}

		public Expression Quantile
		{
			get
			{
				return _quantile;
			}
			set
			{
				_quantile = value;
			}
		}

		public Expression NumberRanges
		{
			get
			{
				return _numberRanges;
			}
			set
			{
				_numberRanges = value;
			}
		}

		public Expression RoundFactor
		{
			get
			{
				return _roundFactor;
			}
			set
			{
				_roundFactor = value;
			}
		}

		public bool BreakMean
		{
			get
			{
				return _breakMean;
			}
			set
			{
				_breakMean = value;
			}
		}

		public bool BreakMedian
		{
			get
			{
				return _breakMedian;
			}
			set
			{
				_breakMedian = value;
			}
		}

		public Expression BreakValue
		{
			get
			{
				return _breakValue;
			}
			set
			{
				_breakValue = value;
			}
		}

		/// <summary>
		/// Unlike the geometry commands, the destination here is a plain variable reference rather
		/// than an into-window-or-variable clause.
		/// </summary>
		public VariableRef Into
		{
			get
			{
				return _into;
			}
			set
			{
				_into = value;
			}
		}

		public CreateRangesCommand(Expression tableName, Expression rangeExpression)
		{
			_tableName = tableName;
			_rangeExpression = rangeExpression;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
