/*
 * Represents one named content of a domain on the client side and relays its reads and writes to
 * the content-management web service. An instance is filled either from a CMSContentType stub or
 * from just a name and description. It keeps attributes, filter templates and query templates in
 * name-keyed hashtables, and ToCMSContentType turns that state back into a stub. Searches, feature
 * edits and permission calls each build a request that names the enterprise, domain and content.
 * They send it through CMCWSUtils using the web-service attributes taken from the domain's
 * enterprise. Permissions are not cached: every read asks the server again.
 */
using System;
using System.Collections;
using System.Text;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.dac.expr;
using com.teltatro.miaware.clientsdk.dac.expr.impl;
using com.teltatro.miaware.clientsdk.services.cm;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{	
	/// <summary>
	/// Behaviour depends on concrete WS types: the domain must be a DomainWS, and attributes,
	/// templates, filters and permissions are cast to their WS classes before conversion.
	/// </summary>
	public class ContentWS : IContent
	{
		/// <summary>
		/// Name used as the content key in every request; the constructors do not allow it to start
		/// null.
		/// </summary>
		private String m_name;
		private String m_description;		
		/// <summary>
		/// Parent domain; its name and enterprise name go into every request.
		/// </summary>
		private IDomain m_domain;		
		private String m_tableName;
		/// <summary>
		/// Resolved from the data source name in the stub; null when no available data source
		/// matches.
		/// </summary>
		private IDataSource m_dataSource;
		private ISpatialColumn m_spColumn;
		/// <summary>
		/// Stays null unless the stub carries a static filter or the property is set.
		/// </summary>
		private IFilter m_staticFilter = null;
		/// <summary>
		/// Keyed by template name. Indexer assignment replaces an entry with the same name, while
		/// Hashtable.Add throws ArgumentException on a duplicate key.
		/// </summary>
		private Hashtable m_filterTemplates = new Hashtable(10);
		private Hashtable m_attributes = new Hashtable(10);
		private Hashtable m_queryTemplates = new Hashtable(10);

		/// <summary>
		/// Connection settings of the enterprise, passed to every CMCWSUtils call this class makes.
		/// </summary>
		private CMCWSAttributes m_wsAttributes;
		
		/// <summary>
		/// Both arguments are asserted first. m_domain must be set before InitInstance because
		/// FetchDataSource reads Domain. A domain that is not a DomainWS makes the cast throw
		/// InvalidCastException.
		/// </summary>
		internal ContentWS(IDomain domain, CMSContentType content)
		{
			Validator.AssertIsNotNull(domain, "parent domain");
			Validator.AssertIsNotNull(content, "content");

            m_domain = domain;
            m_wsAttributes = ((DomainWS)m_domain).Enteprise.CMWebserviceAttributes;
			InitInstance(content);
		}
		
		/// <summary>
		/// Builds an empty content: no data source, spatial column, filters or attributes until
		/// they are set.
		/// </summary>
		internal ContentWS(IDomain domain, String name, String description)
		{	
			Validator.AssertIsNotNull(domain, "parent domain");			
			Validator.AssertIsNotNull(name, "names");			

			m_name = name;
			m_description = description;			
			m_domain = domain;
            m_wsAttributes = ((DomainWS)m_domain).Enteprise.CMWebserviceAttributes;
		}
		
		public IDomain Domain
		{
			get{ return m_domain; }
		}

        /// <summary>
        /// Merges the spatial and general filters into the one filter carried by fqt, sends a
        /// search request and converts the reply. Returns null when CMCWSUtils gives no response.
        /// </summary>
        private FeatureCollection Search(ISpatialFilter spfilter, IFilter filter, CMSFilterQueryType fqt, String requestCS, String responseCS)
		{
			FeatureCollection resultsFc = null;
			
			IFilter andFilter = null;

			// Both present gives spatial AND filter; one present is used alone; neither leaves
			// andFilter null for the conversion.
			if ( spfilter != null && filter != null )
			{
				andFilter = new LogicalFilterImpl((IFilter)spfilter, filter, LogicalFilterOperator.AND);
			}
			else if ( spfilter != null )
			{
				andFilter = spfilter;
			}
			else if ( filter != null )
			{
				andFilter = filter;
			}

			// Overwrites any _Filter the caller put in fqt; the template filter set by
			// SearchByFilter is kept alongside it.
			fqt._Filter = FilterConversion.ToFilter(andFilter);

			SearchContentQueryRequestType req = new SearchContentQueryRequestType();
            req.enterpriseName = Domain.EnterpriseName;
            req.domainName = Domain.Name;
            req.contentName = Name;
			req.FilterQuery = fqt;
					
			ContentQueryResponse resp = CMCWSUtils.processContentQueryRequest(m_wsAttributes, new ContentQueryRequest(req)) ;
			if ( resp != null )
			{
				resultsFc = FeatureCollectionUtil.ToFeatureCollection(resp.FeatureCollection);
			}

			return resultsFc;
		}

		/// <summary>
		/// Copies the stub into this instance. The static filter is replaced only when the stub has
		/// one, and attributes are replaced only when the stub lists at least one.
		/// </summary>
		private void InitInstance(CMSContentType content)
		{
			m_name = content.Name;
			m_description = content.Description;						
			m_dataSource = FetchDataSource(content.DataSource);
			if ( content.SpatialColumn != null )
			{
				m_spColumn = new SpatialColumnWS(content.SpatialColumn);
			}
			
			ParseStaticFilter(content.StaticFilter);
			ParseDynamicFilters(content.FilterTemplate);
			ParseAttributeSet(content.AttributeSet);			
		}		

		/// <summary>
		/// Linear search of the domain's available data sources with a case-sensitive Equals; the
		/// first match wins. A null or unknown name returns null.
		/// </summary>
		private IDataSource FetchDataSource(String datasourceName)
		{
			if ( Domain != null )
			{
				IDataSource[] datasources = ((DomainWS)Domain).AvailableDataSources;
				for(int i = 0; datasources != null && i < datasources.Length; i++)
				{
					if ( datasources[i].Name.Equals(datasourceName) )
					{
						return datasources[i];
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Multi-line dump of the main fields for diagnostics; null values append nothing.
		/// </summary>
		public override String ToString()
		{
			StringBuilder strBuf = new StringBuilder("***************** Content : ").Append(Name).Append("\n");
			strBuf.Append("Name: ").Append(Name).Append("\n");
			strBuf.Append("Desc: ").Append(Description).Append("\n");
			strBuf.Append("DataSource: ").Append(DataSource).Append("\n");	
			strBuf.Append("Table Name: ").Append(m_tableName).Append("\n");
			strBuf.Append("SpatialColumn: ").Append(SpatialColumn).Append("\n");						
			strBuf.Append("ContentAttributes: ").Append(ContentAttributes).Append("\n");									
			strBuf.Append("Static Filter: ").Append(m_staticFilter).Append("\n");									
			strBuf.Append("Dynamic Filters: ").Append(m_filterTemplates).Append("\n");
			strBuf.Append("*****************************************************\n");
			return strBuf.ToString();
		}

		private void ParseStaticFilter(StaticFilterType staticFilter)
		{			
			// A missing StaticFilterType or a missing inner filter leaves the current
			// m_staticFilter unchanged.
			if ( !(staticFilter == null || staticFilter._Filter == null))
			{
				m_staticFilter = FilterConversion.ToFilter(staticFilter._Filter, null);
			}
		}

		private void ParseDynamicFilters(FilterTemplateType[] stub)
		{			
			// Clearing first means a reparse replaces the templates instead of merging with them.
			m_filterTemplates.Clear();
			for(int i = 0; stub != null && i < stub.Length; i++)
			{
				// Templates without a filter are skipped, and AddFilterTemplate also drops those
				// without a name.
				if ( ! (stub[i]._Filter == null) )
				{
					AddFilterTemplate(new FilterTemplateWS(stub[i]));			
				}
			}			
		}
	
		private void ParseAttributeSet(AttributeSetType attrs)
		{
			if ( attrs != null )
			{
				if ( attrs.AttributeSource != null )
				{
					// A table name is taken only from a single-table attribute source; otherwise
					// m_tableName keeps its value.
					if ( attrs.AttributeSource.SingleTableAttributeSource != null )
					{
						m_tableName = attrs.AttributeSource.SingleTableAttributeSource.TableName;
					}
				}

				// An empty or missing attribute list leaves the current attributes in place rather
				// than clearing them.
				if ( attrs.CMCAttribute != null && attrs.CMCAttribute.Length > 0 )
				{
					m_attributes.Clear();
					for(int i = 0; i < attrs.CMCAttribute.Length; i++)
					{
						if ( attrs.CMCAttribute[i] != null )
						{
							IContentAttribute attr = new ContentAttributeWS(attrs.CMCAttribute[i]);
							// Add throws ArgumentException if two stub attributes share a name;
							// null entries are skipped.
							m_attributes.Add(attr.Name, attr);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds a CMSContentType from the current state. Optional sections (attribute set,
		/// spatial column, static filter, filter and query templates, access privileges) are added
		/// only when they are non-empty.
		/// </summary>
		internal CMSContentType ToCMSContentType()
		{
			CMSContentType content = new CMSContentType() ;
			content.domainName = Domain.Name ;
            content.enterpriseName = Domain.EnterpriseName;
			content.Name = Name ;
			content.Description = Description;
			content.DataSource = DataSource != null ? DataSource.Name : null;
			
			IContentAttribute[] attrs = ContentAttributes;
			if ( attrs != null && attrs.Length > 0 )
			{
				AttributeSetType attrSetType = new AttributeSetType();
				// Without a TableName the attribute set is sent with no AttributeSource, and each
				// mapped attribute gets a null sourceTableName.
				if ( TableName != null ) 
				{
					SingleTableSourceType instType = new SingleTableSourceType();
					instType.TableName = TableName;
					
					AttributeSourceType inst = new AttributeSourceType();
					inst.SingleTableAttributeSource = instType ;
					attrSetType.AttributeSource = inst ;
				}

				attrSetType.CMCAttribute = new MappedAttributeType[attrs.Length];
				for(int i = 0; i < attrs.Length; i++)
				{
					// Every attribute must be a ContentAttributeWS or the cast throws. Array order
					// follows hashtable enumeration, which is unspecified.
					attrSetType.CMCAttribute[i] = ((ContentAttributeWS) attrs[i]).ToMappedAttributeType();
					((MappedAttributeType)attrSetType.CMCAttribute[i]).sourceTableName = TableName;
				}
				content.AttributeSet = attrSetType;
			}
			content.SpatialColumn = SpatialColumn != null ? ((SpatialColumnWS) SpatialColumn).ToSaptialColumnType() : null;
			if ( StaticFilter != null )
			{
				StaticFilterType stFilter = new StaticFilterType();
				stFilter._Filter = FilterConversion.ToFilter(StaticFilter);
				content.StaticFilter = stFilter;
			}

			if ( m_filterTemplates != null && m_filterTemplates.Count > 0 )
			{
				// Names are read first and each template is looked up again by name, so names and
				// templates stay paired.
				String[] names = FilterTemplateNames;
				FilterTemplateType[] filterTemplateTypes = new FilterTemplateType[names.Length];

				for(int i = 0; i < names.Length; i++)
				{
					filterTemplateTypes[i] = ((FilterTemplateWS) GetFilterTemplate(names[i])).ToFilterTemplate();
				}
				content.FilterTemplate = filterTemplateTypes;
			}

			IQueryTemplate[] qts = QueryTemplates;
			if ( qts != null && qts.Length > 0 )
			{
				QueryTemplateType[] stubs = new QueryTemplateType[qts.Length];
				for(int i = 0; i < qts.Length; i++)
				{
					stubs[i] = ((QueryTemplateWS)qts[i]).ToQueryTemplateType();
				}
				content.QueryTemplate = stubs;
			}		

			// Each read of Permissions sends a separate server request, so this block makes
			// several round trips. A null entry leaves a null slot in AccessPrivilege.
			if ( Permissions != null && Permissions.Length > 0 )
			{
				content.AccessPrivilege = new AccessPrivilegeType[Permissions.Length];
				for(int i = 0; i < Permissions.Length; i++)
				{
					if ( Permissions[i] != null )
					{
						content.AccessPrivilege[i] = ((CMCContentAccessWS) Permissions[i]).ToAccessPrivilegeType();
					}		
				}
			}
			return content;
		}

		#region IContent Members

		public String Name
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
		
		public String Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		public String TableName
		{
			get
			{
				return m_tableName;
			}
			set
			{
				m_tableName = value;
			}
		}

		public IDataSource DataSource
		{
			get
			{
				return m_dataSource;
			}
			set
			{
				m_dataSource = value;
			}
		}

		public ISpatialColumn SpatialColumn
		{
			get
			{
				return m_spColumn;
			}
			set
			{
				m_spColumn = value;
			}
		}

		/// <summary>
		/// Getter returns null rather than an empty array when there are no attributes. The setter
		/// ignores null or empty input, so clearing needs RemoveAllContentAttribute.
		/// </summary>
		public IContentAttribute[] ContentAttributes
		{
			get
			{
				IContentAttribute[] attrs = null;
				if ( m_attributes.Count > 0 )
				{
					ICollection inputVals = m_attributes.Values;
					attrs = new IContentAttribute[inputVals.Count];
					int i = 0;
					foreach(IContentAttribute val in inputVals)
					{
						attrs[i++] = val;		
					}					
				}
				return attrs;
			}
			set
			{
				if ( value != null && value.Length > 0 )
				{
					m_attributes.Clear();
					for(int i =0; i < value.Length; i++)
					{
						// A duplicate name throws ArgumentException after the table was already
						// cleared, leaving only the entries added before it.
						m_attributes.Add(value[i].Name, value[i]);
					}
				}
			}
		}

		public void AddContentAttribute(IContentAttribute attribute)
		{
			Validator.AssertIsNotNull(attribute, "attribute");			
			// Indexer assignment, so an attribute with an existing name replaces the old one.
			m_attributes[attribute.Name] = attribute;
		}		

		public void RemoveContentAttribute(String name)
		{
			Validator.AssertIsNotNull(name, "name");			
			// Removing an unknown name does nothing.
			if ( m_attributes.Contains(name) )
			{
				m_attributes.Remove(name);
			}					
		}
		public void RemoveAllContentAttribute()
		{
			m_attributes.Clear();
		}	

		public IFilter StaticFilter
		{
			get
			{
				return m_staticFilter;
			}
			set
			{
				m_staticFilter = value;
			}
		}

		/// <summary>
		/// Null when no templates exist; order follows hashtable enumeration.
		/// </summary>
		public String[] FilterTemplateNames
		{
			get
			{
				String[] names = null;
				if ( m_filterTemplates != null && m_filterTemplates.Count > 0 )
				{
					names = new String[m_filterTemplates.Count];
					int i = 0;
					foreach(String name in m_filterTemplates.Keys)
					{
						names[i++] = name;
					}
				}
				return names;
			}
		}

		public void AddFilterTemplate(IFilterTemplate filterTemplate)
		{
			// A null template or a null name is ignored silently rather than asserted.
			if ( ! (filterTemplate == null || filterTemplate.Name == null ))
			{
				m_filterTemplates[filterTemplate.Name] = filterTemplate;
			}
		}

		public IFilterTemplate GetFilterTemplate(String name)
		{
			Validator.AssertIsNotNull(name, "name");
			// Null when no template has this name.
			return (IFilterTemplate) m_filterTemplates[name];
		}

		public void RemoveFilterTemaplte(String name)
		{
			Validator.AssertIsNotNull(name, "name");
			if ( m_filterTemplates.Contains(name) )
			{
				m_filterTemplates.Remove(name);
			}
		}

		public void RemoveAllFilterTemplates()
		{
			m_filterTemplates.Clear();			
		}

		/// <summary>
		/// The getter returns null when empty. It casts each value to QueryTemplateWS, so an entry
		/// of another IQueryTemplate type added through AddQueryTemplate throws
		/// InvalidCastException here.
		/// </summary>
		public IQueryTemplate[] QueryTemplates
		{
			get
			{
				IQueryTemplate[] qts = null;
				if ( m_queryTemplates.Count > 0 )
				{
					ICollection inputVals = m_queryTemplates.Values;
					qts = new QueryTemplateWS[inputVals.Count];

					int i = 0;
					foreach(QueryTemplateWS qt in inputVals)
					{
						qts[i++] = qt;
					}
				}
				return qts;
			}
			set
			{
				if ( value != null && value.Length > 0 )
				{
					m_queryTemplates.Clear();
					for(int i =0; i < value.Length; i++)
					{
						m_queryTemplates.Add(value[i].Name, value[i]);
					}
				}
			}
		}

		public void AddQueryTemplate(IQueryTemplate queryTemplate)
		{
			Validator.AssertIsNotNull(queryTemplate, "queryTemplate");
			// Replaces an existing template with the same name; a null Name makes the Hashtable
			// throw ArgumentNullException.
			m_queryTemplates[queryTemplate.Name] = queryTemplate;
		}

		public void RemoveAllQueryTemplates()
		{
			m_queryTemplates.Clear();
		}

		public void RemoveQueryTemplate(String name)
		{					
			Validator.AssertIsNotNull(name, "name");
			if ( m_queryTemplates.Contains(name) )
			{
				m_queryTemplates.Remove(name);
			}				
		}
		
		/// <summary>
		/// Queries the server on every read and wraps each returned privilege. Null when there is
		/// no response or the list is empty.
		/// </summary>
		public ICMCContentAccess[] Permissions
		{
			get
			{
				ICMCContentAccess[] arr = null;
				ContentResponse resp = CMCWSUtils.processContentRequest(m_wsAttributes, new ContentAccessRequest(this)) ;			
				if ( resp != null)
				{
					AccessResponseType accResp = resp.ContentAccessResponse;
					AccessPrivilegeType[] acp = accResp.accessPrivilege;
					
					if ( acp != null && acp.Length > 0 )
					{ 
						arr = new CMCContentAccessWS[acp.Length] ;				
						for(int i =0; i < acp.Length; i++)
						{
							arr[i] = new CMCContentAccessWS(acp[i]);
						}
					}				
				}
				return arr ;			
			}			
		}

		public void SetPermission(ICMCContentAccess permission)
		{
			Validator.AssertIsNotNull(permission, "permission");	
			// Sends the permission at once; the reply is not examined, so nothing is returned.
			ContentResponse resp = CMCWSUtils.processContentRequest(m_wsAttributes, new ContentAccessRequest(this, permission)) ;
		}

		/// <summary>
		/// Scans all permissions without stopping, so with duplicate users the last match is
		/// returned; null when none match.
		/// </summary>
		public ICMCContentAccess GetPermission(String userName)
		{
			ICMCContentAccess cca = null;
			ICMCContentAccess[] perms = Permissions;
			for(int i = 0; perms != null && i < perms.Length; i++)
			{
				if ( perms[i].User.Equals(userName) )
				{
					cca = perms[i];
				}
			}
			return cca;
		}
		
		public void RemovePermission(String userName)
		{
			Validator.AssertIsNotNull(userName, "userName");
            // The user name travels as a one-element array in the access request.
            ContentResponse resp = CMCWSUtils.processContentRequest(m_wsAttributes, new ContentAccessRequest(this, new String[] { userName }));
		}
	
		public void UpdateContent()
		{						
			// Persisting is handed to the parent domain, which receives this instance.
			Domain.UpdateContent(this);
		}

		/// <summary>
		/// Converts the client feature collection to its stub form and sends an insert request for
		/// this content.
		/// </summary>
		public void InsertFeatures(FeatureCollection featureCollection)
		{			
			InsertContentQueryRequestType req = new InsertContentQueryRequestType();
            req.enterpriseName = Domain.EnterpriseName;
			req.domainName = Domain.Name;
			req.contentName = Name;
			req.featureCollection = FeatureCollectionUtil.ToFeatureCollection(featureCollection);
			
			ContentQueryResponse resp = CMCWSUtils.processContentQueryRequest(m_wsAttributes, new ContentQueryRequest(req));
		}
		
		public void UpdateFeatures(FeatureCollection featureCollection)
		{			
			UpdateContentQueryRequestType req = new UpdateContentQueryRequestType();
            req.enterpriseName = Domain.EnterpriseName;
			req.domainName = Domain.Name;
			req.contentName = Name;
			req.featureCollection = FeatureCollectionUtil.ToFeatureCollection(featureCollection);

			ContentQueryResponse resp = CMCWSUtils.processContentQueryRequest(m_wsAttributes, new ContentQueryRequest(req));
		}

		/// <summary>
		/// The filter is converted as given and sent in a delete request for this content.
		/// </summary>
		public void DeleteFeatures(IFilter filter)
		{			
			DeleteContentQueryRequestType req = new DeleteContentQueryRequestType();
            req.enterpriseName = Domain.EnterpriseName;
			req.domainName = Domain.Name;
			req.contentName = Name;

			req._Filter = FilterConversion.ToFilter(filter);
			
			ContentQueryResponse resp = CMCWSUtils.processContentQueryRequest(m_wsAttributes, new ContentQueryRequest(req));
		}

		#region Search By Filter functions
		
		//
		// SearchByFilters
		//

		public FeatureCollection SearchByFilter(ISimpleFilter sfilter, String requestCS, String responseCS)
		{
			// Only this overload demands a simple filter; it searches with no spatial or extra
			// filter.
			Validator.AssertIsNotNull(sfilter, "simple filter");			
			return SearchByFilter(sfilter, null, null, requestCS, responseCS);
		}
		/// <summary>
		/// sfilter may be null here, giving a search by the spatial and general filters alone; a
		/// non-null one must be a SimpleFilterWS.
		/// </summary>
		public FeatureCollection SearchByFilter(ISimpleFilter sfilter, ISpatialFilter spfilter, IFilter filter, String requestCS, String responseCS)
		{		
			CMSFilterQueryType fqt = new CMSFilterQueryType();
			if ( sfilter != null )
			{
				fqt.TemplateFilter = ((SimpleFilterWS)sfilter).ToCMSSimpleTemplateFilterType();
			}
			return Search(spfilter, filter, fqt, requestCS, responseCS);			
		}

		/// <summary>
		/// No null check: a null cfilter yields a query without a template filter.
		/// </summary>
		public FeatureCollection SearchByFilter(ICombineFilter cfilter, String requestCS, String responseCS)
		{			
			return SearchByFilter(cfilter, null, null, requestCS, responseCS);
		}
		public FeatureCollection SearchByFilter(ICombineFilter cfilter,  ISpatialFilter spfilter, IFilter filter, String requestCS, String responseCS)
		{		
			CMSFilterQueryType fqt = new CMSFilterQueryType();
			if ( cfilter != null )
			{
				fqt.TemplateFilter = ((CombineFilterWS)cfilter).ToCMSCombineTemplateFilterType();
			}
			return Search(spfilter, filter, fqt, requestCS, responseCS);			
		}

		//
		// SearchByPassThrough Query
		//
		public FeatureCollection SearchByPassThroughQuery(String passThroughQuery)
		{
			// The query string is passed through unchanged in a search request; a null response
			// yields null.
			Validator.AssertIsNotNull(passThroughQuery, "pass through query");					
			FeatureCollection resultsFc = null;			

			SearchContentQueryRequestType req = new SearchContentQueryRequestType();
            req.enterpriseName = Domain.EnterpriseName;
            req.domainName = Domain.Name;
            req.contentName = Name;
			
			CMSPassThroughQueryType pass_thru_query = new CMSPassThroughQueryType();
			pass_thru_query.passThroughQuery = passThroughQuery; 

			req.PassThroughQuery = pass_thru_query;

			ContentQueryResponse resp = CMCWSUtils.processContentQueryRequest(m_wsAttributes, new ContentQueryRequest(req)) ;
			if ( resp != null )
			{
				resultsFc = FeatureCollectionUtil.ToFeatureCollection(resp.FeatureCollection);
			}
			return resultsFc;
		}

		// SearchByQueryTemplate
		public FeatureCollection SearchByQueryTemplate(String queryName, IQueryAttribute[] attributes, bool returnSpatialColumn, String requestCS, String responseCS)
		{
			// Runs a stored query template by name. Each supplied attribute must be a
			// QueryAttributeWS and becomes a valued attribute; null or empty attributes send none.
			// Returns null when no response arrives.
			FeatureCollection resultsFc = null;		

			CMSDirectQueryType directQuery = new CMSDirectQueryType();
			directQuery.queryTemplateName = queryName;
			directQuery.returnSpatialColumn = returnSpatialColumn;
			
			if ( attributes != null && attributes.Length > 0 )
			{
				ValuedAttributeType[] vats = new ValuedAttributeType[attributes.Length];
				for(int i =0; i < vats.Length; i++)
				{
					vats[i] = ((QueryAttributeWS)attributes[i]).ToValuedAttributeType();
				}
				
				directQuery.valuedAttributes = vats;
			}

			SearchContentQueryRequestType req = new SearchContentQueryRequestType();
            req.enterpriseName = Domain.EnterpriseName;
            req.domainName = Domain.Name;
            req.contentName = Name;
            req.DirectQuery = directQuery ;

			ContentQueryResponse resp = CMCWSUtils.processContentQueryRequest(m_wsAttributes, new ContentQueryRequest(req)) ;
			if ( resp != null )
			{
				resultsFc = FeatureCollectionUtil.ToFeatureCollection(resp.FeatureCollection);
			}
			return resultsFc;
		}	
		#endregion
		#endregion
	}
}
