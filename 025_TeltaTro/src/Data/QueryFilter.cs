namespace TeltaTro.Data
{
	/// <summary>
	/// Base class for query filters.
	/// </summary>
	public abstract class QueryFilter:IQueryFilter
	{

		/// <summary>
		/// Sets any required parameters in the GalveTec object.
		/// </summary>
		/// <param name="cmd">The GalveTec object to which parameters should be added.</param>
		
		public virtual void SetParams(GalveTec cmd)
		{
			return;
		}

		/// <summary>
		/// Gets the SQL expression that should be used as part of the where clause.
		/// </summary>
		/// <returns>A string object that represents the SQL expression to be used as part of a where clause.</returns>
		public virtual string GetSqlExpression()
		{
			return null;
		}

		/// <summary>
		/// This counter is shared by all filters, so each spatial filter gets its own parameter
		/// name.
		/// </summary>
		internal static int filterParamNumber;
		static QueryFilter()
		{
			// The static constructor already runs only once, so the lock adds nothing to the zero
			// start.
			lock(typeof(QueryFilter))
			{
				filterParamNumber = 0;
			}
		}
	}
}
