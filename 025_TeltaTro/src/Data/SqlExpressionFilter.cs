namespace TeltaTro.Data
{
	/// <summary>
	/// A query filter that uses a SQL expression as its where clause.
	/// </summary>
	public class SqlExpressionFilter:QueryFilter
	{
		private string _expression;

		/// <summary>
		/// Creates an instance of the SqlExpressionFilter.
		/// </summary>
		/// <param name="expression">The SQL expression to use as a basis for this filter.</param>
		public SqlExpressionFilter(string expression)
		{
				// A null expression is allowed and means no where clause.
				_expression = expression;
		}

		/// <summary>
		/// Gets or sets the SQL expression.
		/// </summary>
		public string SqlExpression
		{
			get { return _expression; }
			set { _expression = value; }
		}


		/// <summary>
		/// Gets the SQL expression that should be used as part of the where clause.
		/// </summary>
		/// <returns>Returns the SQL expression to be used as part of a where clause.</returns>
		public override string GetSqlExpression()
		{
			return _expression;
		}
	}
}
