using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
  // Summary:
  //		Base connection class.
  abstract internal class ConnectionWS : IConnection
  {
    #region constructors

    // Summary:
    //		Create a ConnectionWS object.
    internal ConnectionWS (string id, string url, NameValueCollection driverProperties, ConnectionType type)
    {
      // Only id is required here; url and driverProperties may be null.
      Validator.AssertIsNotNull (id, "id");

      this.Id = id;
      this.Url = url;
      this.DriverProperties = driverProperties; 

      this.m_type = type;
    }

    // Summary:
    //		Create a ConnectionWS object from stub object.
    internal ConnectionWS (DataSourceWS parent, CMCConnectionType cmcConnection)
    {
      Validator.AssertIsNotNull (parent, "parent");
      Validator.AssertIsNotNull (cmcConnection, "cmcConnection");

      // Anything that is not a file connection is treated as a database connection.
      this.m_type = (cmcConnection is FileConnectionType) ? ConnectionType.FILE : ConnectionType.DBMS;

      this.m_parent = parent;
      this.m_id = cmcConnection.id;

      // With no driver properties in the stub, DriverProperties stays null rather than empty.
      if (cmcConnection.DriverPropertySet != null && cmcConnection.DriverPropertySet.Length > 0)
      {
        m_driverProperties = new NameValueCollection (cmcConnection.DriverPropertySet.Length);
        for (int idx=0; idx<cmcConnection.DriverPropertySet.Length; ++idx)
        {
          // Add keeps duplicate names as several values under one key instead of overwriting.
          m_driverProperties.Add (cmcConnection.DriverPropertySet[idx].Name, cmcConnection.DriverPropertySet[idx].Value);
        }
      }
    }

    #endregion



    // Summary:
    //		Returns a string representing this object.
    public override string ToString()
    {
      // Uses the Url property, so a subclass that derives its URL is shown with the derived value.
      return Type + ", " + Id + ", " + Url;
    }


    #region properties

    // Summary:
    //		Get/Set the parent.
    internal DataSourceWS Parent
    {
      get { return m_parent; }
      set { m_parent = value; }
    }

    // Summary:
    //		Get the connection's url.
    public virtual string Url
    {
      get { return m_url; }
      set { m_url = value; }
    }

    // Summary:
    //		Get the connection's id.
    public string Id
    {
      get { return m_id; }
      set { m_id = value; }
    }

    // Summary:
    //		Get the connection's type.
    public ConnectionType Type
    {
      get { return m_type; }
    }

    // Summary:
    //		Get the connection's driver properties.
    public NameValueCollection DriverProperties
    {
      get{ return m_driverProperties; }
      set{ m_driverProperties = value; }
    }

    #endregion

    #region attributes

    // Summary:
    //		private attribute.
    private ConnectionType m_type;
    private DataSourceWS m_parent;
    private string m_id;
    private string m_url;
    private NameValueCollection m_driverProperties;

    #endregion
  }
}
