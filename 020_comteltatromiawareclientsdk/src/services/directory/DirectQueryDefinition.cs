namespace com.teltatro.miaware.clientsdk.services.directory
{
  using com.teltatro.miaware.clientsdk.stub;

  /// <summary>
  /// DirectQueryDefinition is the definition of a query defined in the DirectQuery class.
  /// </summary>
  public class DirectQueryDefinition
  {
    private ParameterDefinition[] m_parameters = null;
    private string m_queryName = null;

    public DirectQueryDefinition()
    {
    }

    /// <summary>
    /// Get or set an array of ParameterDefinition that details an array of parameter name and data type.
    /// </summary>
    public virtual ParameterDefinition[] Parameter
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
    /// Get or set the query name.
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
    /// Builds the client definition from a service definition. A null input leaves every field
    /// null, and each parameter definition is converted in order.
    /// </summary>
    internal DirectQueryDefinition(DirectQueryDefType xlsDirQueryDef)
    {
      if(xlsDirQueryDef != null)
      {
        if(xlsDirQueryDef.Parameter != null && xlsDirQueryDef.Parameter.Length > 0)
        {
          m_parameters = new ParameterDefinition[xlsDirQueryDef.Parameter.Length];
          for(int index=0; index<xlsDirQueryDef.Parameter.Length; index++)
          {
            m_parameters[index] = new ParameterDefinition(xlsDirQueryDef.Parameter[index]);
          }
        }
        m_queryName = xlsDirQueryDef.queryName;
      }
    }
  }
}
