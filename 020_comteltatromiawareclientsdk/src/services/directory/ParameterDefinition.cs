namespace com.teltatro.miaware.clientsdk.services.directory
{
  using com.teltatro.miaware.clientsdk.stub;

  /// <summary>
  /// ParameterDefinition is an object that specifies the name and data type of a particular parameter.
  /// </summary>
  public class ParameterDefinition
  {
    private string m_name = null;
    private string m_type = null;

    public ParameterDefinition()
    {
    }

    /// <summary>
    /// Get or sets the parameter name.
    /// </summary>
    public virtual string name
    {
      get
      {
        return m_name;
      }
      set
      {
        m_name = value;
      }
    }

    /// <summary>
    /// Get or set the data type.
    /// </summary>
    public virtual string type
    {
      get
      {
        return m_type;
      }
      set
      {
        m_type = value;
      }
    }

    /// <summary>
    /// Copies name and type from the service definition. A null input leaves both fields null.
    /// </summary>
    internal ParameterDefinition(ParameterDefType xlsParaDef)
    {
      if(xlsParaDef != null)
      {
        m_name = xlsParaDef.name;
        m_type = xlsParaDef.type;
      }
    }
  }
}
