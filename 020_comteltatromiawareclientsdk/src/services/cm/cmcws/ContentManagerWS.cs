/*
 * Builds web-service-backed content objects and reads server capabilities for a content manager
 * created from a URI, user and password. The capabilities response is fetched once, on the first
 * call to AvailableEnterprises or AvailableSRSNames, and then cached. GetEnterprise searches that
 * cached list and gives the matching EnterpriseWS the same credentials. The New methods check
 * their arguments with Validator and then build the matching WS implementation. These objects are
 * only created in memory: none of them makes a service call.
 */
using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.dac.expr;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services.cm.cmcws;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
  // Summary:
  //		Content manager class.
  public class ContentManagerWS : ContentManager
  {
    #region attributes

    // Summary:
    //		private attribute.
    private CWSGetCapabilitiesResponse m_capabilitiesResponse;

    #endregion

    // Summary:
    //		Constructor.
    public ContentManagerWS(Uri uri, string user, string password) 
      : base(uri, user, password)
    {
    }

    #region functions

    // Summary:
    //		Return all available enterprise names.
    public override string[] AvailableEnterprises
    {
      get
      {
        // The cache counts as filled once a response has been stored. If FetchData receives an
        // empty reply, the field stays null and the next read asks the service again.
        if (m_capabilitiesResponse == null)
        {
          FetchData();
        }
        // Returns null rather than an empty array when the service sent no capabilities.
        return m_capabilitiesResponse != null ? m_capabilitiesResponse.AvailableEnterprises : null;
      }
    }

		/// <summary>
		/// Gets the supported Spatial Reference System (SRS) names.<br>
		///</summary>
		///
		///<returns>
		///An zero or more 'name' fragments, such as TABLE-ID. e.g, EPSG:5514
		///</returns>
		public override string[] AvailableSRSNames
    {
      get
      {
				if (m_capabilitiesResponse == null)
				{
					FetchData();
				}
				return m_capabilitiesResponse != null ? m_capabilitiesResponse.AvailableSRSNames : null;
      }
    }

    // Summary:
    //		Returns the given enterprise. this method only does a syntactic search (no 
    //		call to the service).
    public override IEnterprise GetEnterprise(string name)
    {
      IEnterprise result = null;
      // Reading this property may call the service if the capabilities have not been fetched yet.
      string[] enterprises = AvailableEnterprises;
      if (enterprises != null && enterprises.Length > 0)
      {
        foreach (string e in enterprises)
        {
          // Equals is an exact, case-sensitive match, and a null name never matches. The loop does
          // not stop at a hit, so if a name appears twice, the EnterpriseWS built for the last one
          // is returned.
          if (e.Equals(name))
          {
						// The manager's own URI, user and password are passed on so the enterprise
						// can send its own requests.
						CMCWSAttributes attributes = new CMCWSAttributes();
						attributes.uri = this.m_uri;
						attributes.user = this.m_user;
						attributes.password = this.m_password;
            result = new EnterpriseWS(e, attributes);
          }
        }
      }

      // Null when nothing matched or when no enterprises are available.
      return result;
    }

    // Summary:
    //		Create a category.
    public override ICategory NewCategory(ICategory parent, string name, string description)
    {
      Validator.AssertIsNotNull (parent, "parent");
      // The new category takes its domain from the parent, so a parent that has no domain yet is
      // rejected.
      Validator.AssertIsNotNull (parent.Domain, "parent category should be added to the tree first");

      return new CategoryWS(parent.Domain, parent, name, description);
    }

    // Summary:
    //		Create a category.
    public override ICategory NewCategory(IDomain parent, string name, string description)
    {
      Validator.AssertIsNotNull (parent, "parent");
      
      // A category created directly under a domain has a null parent category.
      return new CategoryWS(parent, null, name, description);
    }

    // Summary:
    //		Create a file connection.
    public override IFileConnection NewFileConnection(string id, string url, NameValueCollection driverProperties, FileTypeConnection type)
    {
      return new FileConnectionWS(id, url, driverProperties, type);
    }

    // Summary:
    //		Create a database connection.
    public override IDataBaseConnection NewDataBaseConnection(string id, string databaseName, string server, string port, string driverClass, 
      string user, string password, NameValueCollection driverProperties, DataBaseTypeConnection type)
    {
      return new DataBaseConnectionWS(id, databaseName, server, port, driverClass, user, password, driverProperties, type);
    }

    // Summary:
    //		Create an data source.
    public override IDataSource NewDataSource(IDomain domain, string name, string description, IConnection connection)
    {
      // The type checks must come before the casts on the next line: a domain or connection from
      // another implementation is rejected here instead of failing at the cast.
      Validator.AssertTrueType(domain, typeof(DomainWS));     
      Validator.AssertTrueTypes(connection, typeof(FileConnectionWS), typeof(DataBaseConnectionWS));
      return new DataSourceWS((DomainWS)domain, name, description, (ConnectionWS)connection);
    }

    // Summary:
    //		Create a content.
    public override IContent NewContent(IDomain domain, string name, string description)
    {
      Validator.AssertIsNotNull (domain, "parent domain");
      Validator.AssertIsNotNull (name, "names");

      return new ContentWS(domain, name, description);
    }

    // Summary:
    //		Create a content attribute.
    public override IContentAttribute NewContentAttribute(string name, string source, bool isPrimaryKey, AttributeDataType type)
    {
      Validator.AssertIsNotNull (name, "name");
      Validator.AssertIsNotNull (source, "source");

      return new ContentAttributeWS(name, source, isPrimaryKey, type);
    }

    // Summary:
    //		Create a spatial column.
    public override ISpatialColumn NewSpatialColumn(string coordSys, string tableName)
    {
      return new SpatialColumnWS (coordSys, tableName);
    }

    // Summary:
    //		Create a filter template.
    public override IFilterTemplate NewFilterTemplate(string name, string description, IFilter filter)
    {
      Validator.AssertIsNotNull (name, "name");
      Validator.AssertIsNotNull (filter, "filter");

      return new FilterTemplateWS (name, description, filter);
    }

    // Summary:
    //		Create a CMC content access.
    public override ICMCContentAccess NewCMCContentAccess(string user, CMCAccessRights read, CMCAccessRights writeResource, CMCAccessRights writeData)
    {
      return new CMCContentAccessWS(user, read, writeResource, writeData);
    }

    // Summary:
    //		Create a CMC access.
    public override ICMCAccess NewCMCAccess(string user, CMCAccessRights read, CMCAccessRights writeResource)
    {
      return new CMCAccessWS(user, read, writeResource);
    }

		// Summary:
		//		Create a combine filter object.
		public override ICombineFilter NewCombineFilter(IFilterCriteria filter1, IFilterCriteria filter2, LogicalFilterOperator op)
		{
			Validator.AssertIsNotNull (filter1, "filter1");
			Validator.AssertIsNotNull (filter2, "filter2");

			return new CombineFilterWS(filter1, filter2, op);
		}

    // Summary:
    //		Create a query attribute.
    public override IQueryAttribute NewQueryAttribute(string attributeName, string attributeValue, AttributeDataType attributeType)
    {
      // QueryAttributeWS takes the type before the value, which is the reverse of this method's
      // parameter order.
      return new QueryAttributeWS(attributeName, attributeType, attributeValue, false);
    }

    // Summary:
    //		Create a query template.
    public override IQueryTemplate NewQueryTemplate(string name, string description, string query)
    {
      return new QueryTemplateWS (name, description, query);
    }
    // Summary:
    //		Create a simple filter.
    public override ISimpleFilter NewSimpleFilter(string name)
    {
      return new SimpleFilterWS (name);
    }

    // Summary:
    //		Create a simple attribute.
    public override IAttribute NewAttribute(string name, AttributeDataType type)
    {
      return new AttributeWS (name, type);
    }

    /// <summary>
    /// Sends a GetCapabilities request using the manager's credentials. Only the first response
    /// element is kept, cast to CWSGetCapabilitiesResponse.
    /// </summary>
    private void FetchData()
    {
			try
			{
				CMCWSGetCapabilitiesRequest request = new CMCWSGetCapabilitiesRequest();

				ServiceMessageEx serviceMessage = CMCWSUtils.ProcessRequest(m_uri, m_user, m_password, request);

				if (serviceMessage != null && serviceMessage.Response != null && serviceMessage.Response.Length > 0)
				{
					// If the first element is of another type, the cast throws and the catch below
					// handles it.
					m_capabilitiesResponse = (CWSGetCapabilitiesResponse)serviceMessage.Response[0];
				}
			}
			catch(Exception e)
			{
				// Every failure, including a failed cast, is written to standard error and
				// rethrown as miAwareException with the original message. The original exception
				// is not attached as the inner exception.
				Console.Error.Write(e);
				throw new miAwareException("Failed to fetch capabilities from the CM service: " + e.Message);
			}
    }
		#endregion
	}
}
