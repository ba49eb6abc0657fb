using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// Encapsulates a logical filter.
  /// </summary>
  public class LogicFilter : Filter {
    ///<summary> It is a valid operation on an instance of LogicFilter to pass type as TYPE_AND to Filter's constructor.</summary>
    public const String TYPE_AND = "And";
    ///<summary> It is a valid operation on an instance of LogicFilter to pass type as TYPE_OR to Filter's constructor.</summary>
    public const String TYPE_OR = "Or";
    ///<summary> It is a valid operation on an instance of LogicFilter to pass type as TYPE_NOT to Filter's constructor.</summary>
    public const String TYPE_NOT = "Not";
    private Filter[] m_filters = null;

    /// <summary>
    /// Constructs a LogicFilter.
    /// </summary>
    public LogicFilter() { }
    
    /// <summary>
    /// Gets or sets the filters tied to this object.
    /// </summary>
    public virtual Filter[] Filters {
      get { return m_filters; }
      set { m_filters = value; }
    }
    #region XMLable - convert XLS stubs
    internal virtual LogicOpsType LogicOps {
      get {
        LogicOpsType lot = null;
        // m_filters is null when the constructor got a count that does not fit the type, for
        // example one filter for And; reading this property then throws NullReferenceException.
        int numFilters = m_filters.Length;
        FilterType[] fts = new FilterType[numFilters];
			
			  // A Type other than And, Or or Not returns null.
			  if (TYPE_AND.Equals(Type)) {
          lot = new AndType();
          for (int i = 0; i < numFilters; i++)
				    fts[i] = getFilterType(m_filters[i]);
			    ((AndType)lot).Filter = fts;
			  }
        else if (TYPE_OR.Equals(Type)) {
          lot = new OrType();
          for (int i = 0; i < numFilters; i++)
            fts[i] = getFilterType(m_filters[i]);
          ((OrType)lot).Filter = fts;
        }
        else if (TYPE_NOT.Equals(Type)) {
          lot = new NotType();
          ((NotType)lot).Filter = getFilterType(m_filters[0]);
        }
        return lot;
      }
    }
    #endregion
    #region Constructors
    /// <summary>
    /// Constructs a LogicFilter of the specified type for the given array
    /// of filters.
    /// </summary>
    /// <param name="filters">an array of filters</param>
    /// <param name="type">the type of logic to impose on these filters</param>
    public LogicFilter(Filter[] filters, String type) : base(type) {
      // And and Or need at least two filters and Not needs exactly one; any other count leaves
      // m_filters null, and the mismatch is not reported.
      if (TYPE_AND.Equals(type) || TYPE_OR.Equals(type)) {
        if (filters != null && filters.Length >= 2) {
          m_filters = filters;
        }
      }
      else if (TYPE_NOT.Equals(type)) {
        if (filters != null && filters.Length == 1) {
          m_filters = filters;
        }
      }
    }
    
    /// <summary>
    /// Constructs a LogicFilter with the specified filter under
    /// the context of a <B> Not </B> logic filler.
    /// </summary>
    /// <param name="filter">the filter</param>
    public LogicFilter(Filter filter) : base("Not") {
      if (filter != null) {
        m_filters = new Filter[1];
        m_filters[0] = filter;
      }
    }
    #endregion
	
    #region static method
    private static FilterType getFilterType(Filter filter) {
      FilterType mu = new FilterType();
      if ( filter is AttributeFilter )
        mu.comparisonOps = ( (AttributeFilter)filter ).ComparisonOps;
      else if ( filter is SpatialFilter )
        mu.spatialOps = ( (SpatialFilter) filter ).SpatialOps;
      else if ( filter is LogicFilter ) 
        mu.logicOps = ( (LogicFilter) filter ).LogicOps;
      return mu;
    }
    #endregion
  }
}
