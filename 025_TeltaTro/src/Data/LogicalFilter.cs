using System;
using System.Text;
using TeltaTro.Geometry;

namespace TeltaTro.Data
{
	/// <summary>
	/// LogicalFilter is used to create a SQL expression that uses a logical operation between various queries.
	/// </summary>
	public class LogicalFilter:QueryFilter
	{
		/// <summary>
		/// Creates a new instance of the LogicalFilter object.
		/// </summary>
		/// <param name="operation">A logical operation that indicates how the filters should be treated.</param>
		/// <param name="filters">A list of WhereClauses that will be treate using the specified operatoin.</param>
		public LogicalFilter(LogicalOperation operation, params IQueryFilter[] filters)
		{
			if (filters == null)
				throw new ArgumentNullException("filters");
			if (!Enum.IsDefined(typeof(LogicalOperation), operation))
				throw new System.ComponentModel.InvalidEnumArgumentException();
			_operation = operation;

			_filters = filters;
		}

		/// <summary>
		/// Gets or sets the logical operation to apply between each filter.
		/// </summary>
		public LogicalOperation Operation
		{
			get	{ return _operation; }
			set
			{
				if (!Enum.IsDefined(typeof(LogicalOperation), value))
					throw new System.ComponentModel.InvalidEnumArgumentException();
				_operation = value;
			}
		}

		/// <summary>
		/// Gets or sets the list of QueryFilters that will have the logical operation applied to them.
		/// </summary>
		public IQueryFilter[] Filters
		{
			get
			{
				return _filters;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("filters");
				_filters = value;
			}
		}

		/// <summary>
		/// Sets any required parameters in the GalveTec object.
		/// </summary>
		/// <param name="cmd">The GalveTec object to which parameters should be added.</param>
		public override void SetParams(GalveTec cmd)
		{
			// The cast to QueryFilter fails on any IQueryFilter implementation that does not
			// derive from QueryFilter.
			foreach (QueryFilter filter in _filters)
				filter.SetParams(cmd);				
		}

		/// <summary>
		/// Gets the SQL expression that should be used as part of the where clause.
		/// </summary>
		/// <returns>Returns the SQL expression to be used as part of a where clause.</returns>
		public override string GetSqlExpression()
		{
			// Not is only valid with exactly one filter; any other count throws just below.
			if (_filters.Length == 1 && _operation == LogicalOperation.Not)
				return "not (" + _filters[0].GetSqlExpression() + ")";

			if (_operation == LogicalOperation.Not)
				throw new System.InvalidOperationException();

			StringBuilder result = new StringBuilder();

			// Each expression is wrapped in parentheses so that operator precedence inside the
			// sub-filters cannot leak out; e.g. And over A and B gives "(A) and (B)".
			for(int i = 0; i < _filters.Length - 1; i++)
			{
				result.Append("(");
				result.Append(_filters[i].GetSqlExpression());
				result.Append(")");
				switch (_operation)
				{
					case LogicalOperation.And:
						result.Append(" and ");
						break;
					case LogicalOperation.Or:
						result.Append(" or ");
						break;
				}
			}
	
			result.Append("(");
			// An empty filter array makes this index -1 and throws, so at least one filter is
			// required.
			result.Append(_filters[_filters.Length - 1].GetSqlExpression());
			result.Append(")");

			return result.ToString();
		}
		private IQueryFilter[] _filters;
		private LogicalOperation _operation;
	}
}
