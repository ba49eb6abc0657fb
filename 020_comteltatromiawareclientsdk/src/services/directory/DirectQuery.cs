namespace com.teltatro.miaware.clientsdk.services.directory
{
  using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.stub;

  /// <summary>
  /// DirectQuery defines the definition of a query that exists in service directory.
  /// </summary>
  public class DirectQuery
  {
    private Property[] m_parameters = null;
    private string m_queryName = null;
    private bool m_returnSpatialColumn = false;

    public DirectQuery()
    {
    }

    /// <summary>
    /// Get or set an array of runtime parameters that are needed for definition of a query.
    /// </summary>
    public virtual Property[] Parameter
    {
      get
      {
        return m_parameters;
      }
      set
      {
        m_parameters = value;
      }
    }

    /// <summary>
    /// Get or set a query name to be defined at runtime.
    /// </summary>
    public virtual string queryName
    {
      get
      {
        return m_queryName;
      }
      set
      {
        m_queryName = value;
      }
    }

    /// <summary>
    /// Get or set a boolean value to indicates whether spatial column will be returned.
    /// </summary>
    public virtual bool returnSpatialColumn
    {
      get
      {
        return m_returnSpatialColumn;
      }
      set
      {
        m_returnSpatialColumn = value;
      }
    }

    internal DirectQueryType toXLS()
    {
      DirectQueryType xlsDirQuery = new DirectQueryType();

      // Null entries stay null at their index. An empty or null parameter array sends no Parameter
      // element.
      if(m_parameters != null && m_parameters.Length > 0)
      {
        xlsDirQuery.Parameter = new FilterParameterType[m_parameters.Length];
        for(int index=0; index<m_parameters.Length; index++)
        {
          if(m_parameters[index] != null)
          {
            xlsDirQuery.Parameter[index] = new FilterParameterType();
            xlsDirQuery.Parameter[index].parameterName = m_parameters[index].Name;
            xlsDirQuery.Parameter[index].value = m_parameters[index].Value;
          }
        }
      }
      xlsDirQuery.queryName = m_queryName;
      // Always sent, and false unless it is set.
      xlsDirQuery.returnSpatialColumn = m_returnSpatialColumn;

      return xlsDirQuery;
    }
  }
}
