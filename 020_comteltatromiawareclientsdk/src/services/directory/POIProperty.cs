namespace com.teltatro.miaware.clientsdk.services.directory
{
  using com.teltatro.miaware.clientsdk.stub;

  /// <summary>
  /// POIProperty class is the client-side equivalent of POIPropertyType class.
  /// </summary>
  public class POIProperty
  {
    private POIPropertyNameType m_POIPropertyNameType;
    private string m_Value;

    public POIProperty()
    {
    }

    public POIProperty(POIPropertyNameType name, string value)
    {
      POIPropertyNameType = name;
      Value = value;
    }

    public POIPropertyNameType POIPropertyNameType
    {
      get
      {
        return m_POIPropertyNameType;
      }
      set
      {
        m_POIPropertyNameType = value;
      }
    }

    public string Value
    {
      get
      {
        return m_Value;
      }
      set
      {
        m_Value = value;
      }
    }
    
  /// <summary>
  /// Converts a POIProperty object to a POIPropertyType object. 
  /// </summary>
  /// <returns>POIPropertyType object.</returns>
    public POIPropertyType toXSL()
    {
      POIPropertyType xslPOIProp = new POIPropertyType();

      xslPOIProp.name = this.POIPropertyNameType;
      xslPOIProp.value = this.Value;

      return xslPOIProp;
    }
  }
}
