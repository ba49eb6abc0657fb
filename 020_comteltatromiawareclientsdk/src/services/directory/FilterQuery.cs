namespace com.teltatro.miaware.clientsdk.services.directory
{
  using com.teltatro.miaware.clientsdk.stub;
  using com.teltatro.miaware.clientsdk.dac.expr;
  using com.teltatro.miaware.clientsdk.dac.expr.impl;

  /// <summary>
  /// FilterQuery can be either a TemplateFilter or a FilterExpression.
  /// Operator defines how the filter expression and the TemplateFilter are related.
  /// </summary>
  public class FilterQuery
  {
    private LogicalOperatorType m_operator = LogicalOperatorType.unknown;
    private TemplateFilter m_templateFilter = null;
    private IFilter m_filter = null;

    public FilterQuery()
    {
    }

    public FilterQuery(TemplateFilter p_templateFilter)
    {
      m_templateFilter = p_templateFilter;
    }

    public FilterQuery(IFilter p_filter)
    {
      m_filter = p_filter;
    }

    public FilterQuery(IFilter p_filter, TemplateFilter p_templateFilter, LogicalOperatorType p_op)
    {
      m_filter = p_filter;
      m_templateFilter = p_templateFilter;
      m_operator = p_op;
    }

    /// <summary>
    /// Get or set the logical operator to relate a TemplateFilter with a FilterExpression.
    /// </summary>
    public virtual LogicalOperatorType Operator
    {
      get
      {
        return m_operator;
      }
      set
      {
        m_operator = value;
      }
    }

    /// <summary>
    /// Get or set the TemplateFilter filter to be used.
    /// </summary>
    public virtual TemplateFilter TemplateFilter
    {
      get
      {
        return m_templateFilter;
      }
      set
      {
        m_templateFilter = value;
      }
    }

    /// <summary>
    /// Get or set the filter expression.
    /// </summary>
    public virtual IFilter Filter
    {
      get
      {
        return m_filter;
      }
      set
      {
        m_filter = value;
      }
    }

    internal FilterQueryType toXLS()
    {
      FilterQueryType xlsFilterQuery = new FilterQueryType();

      // NULL marks an operator that is not set. The operator is written, and marked specified,
      // only for any other value.
      if(m_operator != LogicalOperatorType.unknown)
      {
        xlsFilterQuery.@operator = m_operator;
        xlsFilterQuery.operatorSpecified = true;
      }
      // Either part, both, or neither may be sent. Operator is meant to join them when both are
      // set.
      if(m_templateFilter != null)
      {
        xlsFilterQuery.TemplateFilter = m_templateFilter.toXLS();
      }
      if(m_filter != null)
      {
        xlsFilterQuery._Filter = FilterConversion.ToFilter(m_filter);
      }

      return xlsFilterQuery;
    }
  }
}
