using System;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.services.cm.cmcws.helpers;
using System.Text;

namespace com.teltatro.miaware.clientsdk.services.cm.cmcws
{
    /// <summary>
    /// Represents a miAware Domain.
    /// </summary>
    /// <remarks>
    /// <p>
    /// CMC associates a DataSource with one or more Domains, which actually determine its 
    /// security and configuration. 
    /// </p><p>
    /// A Domain is a collection of configuration information for the CMC and a logical server machine.
    /// mi/Aware administrators define Domains and assign access permissions to them either through its
    /// user interface configuration wizards or by editing its configuration file.
    /// There are two predefined Domains in CMC:
    /// </p>
    /// <list type="bullet">
    /// <item>
    /// <term>Server</term> 
    /// <description>requests from the server application</description>
    /// </item><item>
    /// <term>Undefined</term> 
    /// <description>this is used to define all anonymous publication accesses to mi/Aware.</description>
    /// </item>
    /// </list>
    /// <p>
    /// These names appear in the miAware Connection Manager's interface in two ways: 
    /// <ul>
    /// <li>
    /// defining resource bindings</li>
    /// <li>
    /// defining security access control lists (ACLs), in which Domains are simply considered Users.
    /// Thus, you can easily limit users access to the Connection Manager's objects, based on their access
    /// to mi/Aware.
    /// </li>
    /// </ul>
    /// </p>
    /// </remarks>
    public class DomainWS : IDomain
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="dt"></param>
        public DomainWS(EnterpriseWS parent, com.teltatro.miaware.clientsdk.stub.DomainType dt)
        {
            // Both arguments are checked before Initialize dereferences them.
            Validator.AssertIsNotNull(parent, "parent");
            Validator.AssertIsNotNull(dt, "dt");
            Initialize(parent, dt);
        }

        #region Initialize
        private void Initialize(EnterpriseWS parent, com.teltatro.miaware.clientsdk.stub.DomainType dt)
        {
            m_parent = parent;
            // The parent must be set first, since the inner Initialize reads web service
            // attributes from it.
            Initialize(dt);
        }

        /// <summary>
        /// Also used to refresh this object from an UpdateDomain response, so every field is
        /// overwritten, including with nulls from the server.
        /// </summary>
        private void Initialize(com.teltatro.miaware.clientsdk.stub.DomainType dt)
        {
            m_name = dt.domainName;
            m_owner = dt.Owner;
            m_uri = dt.Uri;
            m_user = dt.Username;
            m_password = dt.Password;
            m_description = dt.Description;
            m_version = dt.Version;

            m_wsAttributes = m_parent.CMWebserviceAttributes;
        }
        #endregion // Initialize

        #region IDomain Members
        internal EnterpriseWS Enteprise
        {
            get { return m_parent; }
        }

        /// <summary>
        /// The name of this Domain.
        /// </summary>
        public String Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The URI of the Domain for doing most operations
        /// </summary>
        public String Uri
        {
            get { return m_uri; }
        }

        /// <summary>
        /// The creator of this Domain.
        /// </summary>
        public String Owner
        {
            get { return m_owner; }
        }

        /// <summary>
        /// A short description of what this Domain is for.
        /// </summary>
        public String Description
        {
            get { return m_description; }
        }

        /// <summary>
        /// Name of this Domain's user
        /// </summary>
        public String UserName
        {
            get { return m_user; }
        }

        /// <summary>
        /// Password of the user of this Domain
        /// </summary>
        public String UserPassword
        {
            get { return m_password; }
        }

        /// <summary>
        /// The version of this Domain.
        /// </summary>
        public String Version
        {
            get { return m_version; }
        }

        /// <summary>
        /// Name of the Enterprise that owns this domain.
        /// </summary>
        public String EnterpriseName
        {
            get { return m_parent.Name; }
        }

        #endregion

        #region Domain modifiers
        /// <summary>
        /// Allows to update URI, description, LDAP user and LDAP password
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="desc"></param>
        /// <param name="ldapUser"></param>
        /// <param name="ldapPasswd"></param>
        public void UpdateDomain(String uri, String desc, String ldapUser, String ldapPasswd)
        {
            DomainResponse response = CMCWSUtils.processDomainRequest(m_wsAttributes,
                new UpdateDomainRequest(EnterpriseName, Name, Owner, uri, desc, ldapUser, ldapPasswd));
            // The response and its UpdateDomain value are used without a null check, so a missing
            // reply throws here rather than leaving old values in place.
            Initialize(response.UpdateDomain);
        }

        /// <summary>
        /// Allows to update URI.
        /// </summary>
        /// <param name="uri"></param>
        public void UpdateDomain(String uri)
        {
            // Passes the current description to keep it, and null for the user and password; what
            // the server does with those nulls is decided by the server.
            UpdateDomain(uri, Description, null, null);
        }

        /// <summary>
        /// The array of the Categories in this Domain.
        /// </summary>
        public ICategory[] AvailableCategories
        {
            // A null root asks the server for the categories at the top level.
            get { return GetAvailableCategories(null); }
        }

        /// <summary>
        /// The array of valid user names for accessing this Domain.
        /// </summary>
        public String[] AvailableUsers
        {
            get
            {
                // An empty or missing user list yields null, not an empty array.
                String[] users = null;
                ListUsersResponse response = CMCWSUtils.processListUserRequest(m_wsAttributes,
                    new ListUserRequest(this));
                if (response != null && response.Users != null && response.Users.Length > 0)
                {
                    UserType[] entries = response.Users;
                    users = new String[entries.Length];
                    int i = 0;
                    foreach (UserType u in entries)
                    {
                        users[i++] = u.userName;
                    }
                }
                return users;
            }
        }

        /// <summary>
        /// Adds this Category (and its information) to the CMC.
        /// </summary>
        /// <param name="category"> the Category to be created to the CMC.</param>
        public void AddCategory(ICategory category)
        {
            Validator.AssertIsNotNull(category, "category");
            Validator.AssertTrueType(category, typeof(CategoryWS));

            // The category must be a CategoryWS so the request can read its details; the response
            // is not checked.
            CategoryResponse response = CMCWSUtils.processCategoryRequest(m_wsAttributes,
                new AddCategoryRequest((CategoryWS)category));
        }

        /// <summary>
        /// An array of IContent containing the contents available currently in this domain.
        /// </summary>
        public IContent[] AvailableContents
        {
            // Makes one list request plus one request per content, so N contents cost N+1 server
            // calls.
            get
            {
                IContent[] content = null;
                ContentResponse response = CMCWSUtils.processContentRequest(m_wsAttributes,
                new ListContentRequest(EnterpriseName, Name));
                if (response != null)
                {
                    NameListType names = response.ListContent;
                    if (names != null && names.Name != null && names.Name.Length > 0)
                    {
                        NameType[] nameContainer = names.Name;
                        content = new IContent[nameContainer.Length];
                        for (int i = 0; i < nameContainer.Length; i++)
                        {
                            ContentResponse res = CMCWSUtils.processContentRequest(m_wsAttributes,
                            new GetContentRequest(EnterpriseName, Name, nameContainer[i].name));
                            // A null reply leaves a null entry at that index, so the array can
                            // hold gaps.
                            if (res != null)
                            {
                                content[i] = new ContentWS(this, res.GetContent);
                            }

                        }
                    }
                }
                return content;
            }
        }

        /// <summary>
        /// Returns an array of IDataSource objects containing the available DataSources.
        /// </summary>
        public IDataSource[] AvailableDataSources
        {
            get
            {
                IDataSource[] datasources = null;
                // Each data source below triggers its own fetch request, so N sources cost N+1
                // calls.
                DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                            new ListDataSource(EnterpriseName, Name));
                if (response != null)
                {
                    NameListType raw = response.ListDataSource;
                    // ListDataSource is used without a null check, unlike in AvailableContents.
                    NameType[] arrNames = raw.Name;
                    if (arrNames != null && arrNames.Length > 0)
                    {
                        datasources = new DataSourceWS[arrNames.Length];
                        for (int i = 0; i < arrNames.Length; i++)
                        {
                            datasources[i] = new DataSourceWS(this, arrNames[i]);
                        }
                    }
                }
                return datasources;
            }
        }
        /// <summary>
        /// Adds the given DataSource to the server. This DataSource will be accessible at the server in the given domain until 
        /// RemoveDataSource is called.  
        /// </summary>
        /// <param name="dataSource">the GisDataSourcesource to be set.</param>
        /// <remarks>
        /// Note that this document does not discuss the functionalities offered by the add and rename content/category methods of IContents.
        /// </remarks>
        public void AddDataSource(IDataSource dataSource)
        {
            Validator.AssertIsNotNull(dataSource, "dataSource");
            Validator.AssertTrueType(dataSource, typeof(DataSourceWS));
            // A data source built for another domain is rejected, because the add request takes
            // its enterprise and domain from the source itself.
            Validator.AssertIsTrue(((DataSourceWS)dataSource).Domain.Name.Equals(Name),
                "Unable to add datasource. It belongs to different domain: " + ((DataSourceWS)dataSource).Domain.Name);

            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                new AddDataSource((DataSourceWS)dataSource));
            
        }

        /// <summary>
        /// Renames the DataSource with the given name to the oldName to the newName.
        /// </summary>
        /// <param name="oldName">the name of the DataSource which we want to rename.</param>
        /// <param name="newName">the new name for the DataSource.</param>
        public void RenameDataSource(String oldName, String newName)
        {
            Validator.AssertIsNotNull(oldName, "oldName");
            Validator.AssertIsNotNull(newName, "newName");

            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
            new RenameDataSource(EnterpriseName, Name, oldName, newName));
            
        }

        /// <summary>
        /// Removes the DataSource with the given name from the CMC.
        /// </summary>
        /// <param name="dataSourceName">the name of the DataSource to be deleted.</param>
        public void RemoveDataSource(String dataSourceName)
        {
            Validator.AssertIsNotNull(dataSourceName, "data source name");

            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                new RemoveDataSource(EnterpriseName, Name, dataSourceName));
            
        }

        /// <summary>
        /// Replaces an existing DataSource identified by the existing DataSource name's value with the new DataSource.
        /// </summary>
        /// <param name="dataSourceName">the name of the datasource to be updated.</param>
        /// <param name="dataSource">the new DataSource.</param>
        public void UpdateDataSource(String dataSourceName, IDataSource dataSource)
        {
            Validator.AssertIsNotNull(dataSourceName, "data source name");
            Validator.AssertIsNotNull(dataSource, "dataSource");

            // Unlike the other modifiers, the data source is passed as the interface without a
            // type check.
            DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                new UpdateDataSource(EnterpriseName, Name, dataSourceName, dataSource));
        }

        /// <summary>
        /// Retrieves the DataSourceServer interface of the DataSource with the given name from the CMC.
        /// </summary>
        /// <param name="name">the name of the Data source to be found.</param>
        /// <returns>the DataSourceServer for the DataSource with the given name which can be used to access the data of the data source.</returns>
        public IDataSource GetDataSource(String name)
        {
            Validator.AssertIsNotNull(name, "name");

            IDataSource result = null;
            // A miAwareException is swallowed so that a missing data source yields null; other
            // exception types still propagate.
            try
            {
                DataSourceResponse response = CMCWSUtils.processDataSourceRequest(m_wsAttributes,
                    new GetDataSource(EnterpriseName, Name, name));
                if (response != null)
                {
                    result = new DataSourceWS(this, response.GetDataSource);
                }
            }
            catch (miAwareException)
            {
                ; // nothing.
            }

            return result;
        }
        /// <summary>
        /// Retrieves the particular <see cref="IContent" /> interface of the content with the 
        /// given name from the CMC.
        /// </summary>
        /// <param name="name">the name of content to be found.</param>
        /// <returns>the <see cref="IContent" /> objects for the content with the given name 
        /// which can be used to access the data of the content.</returns>
        public IContent GetContent(String name)
        {
            Validator.AssertIsNotNull(name, "name");

            IContent result = null;
            // As in GetDataSource, a miAwareException is turned into a null result.
            try {
                ContentResponse response = CMCWSUtils.processContentRequest(m_wsAttributes,
                new GetContentRequest(EnterpriseName, Name, name));
                if (response != null)
                {
                    result = new ContentWS(this, response.GetContent);
                }
            }
            catch (miAwareException)
            {
                ;// nothing
            }
            return result;
        }
        /// <summary>
        /// Adds the specified content to the content manager.
        /// </summary>
        /// <param name="content"> the IContent interface of a IContent object to be set.</param>
        public void AddContent(IContent content)
        {
            Validator.AssertIsNotNull(content, "content");
            Validator.AssertTrueType(content, typeof(ContentWS));

            ContentResponse response = CMCWSUtils.processContentRequest(m_wsAttributes,
                new AddContentRequest(EnterpriseName, Name, (ContentWS)content));
        }
        /// <summary>
        /// Renames an existing content originally identified by the old name to the new name. 
        /// </summary>
        /// <param name="oldName">the old name of the content to be renamed.</param>
        /// <param name="newName">the new name for the content.</param>
        public void RenameContent(String oldName, String newName)
        {
            Validator.AssertIsNotNull(oldName, "oldName");
            Validator.AssertIsNotNull(newName, "newName");

            ContentResponse response = CMCWSUtils.processContentRequest(m_wsAttributes,
                new RenameContentRequest(EnterpriseName, Name, oldName, newName));
        }
        /// <summary>
        /// Deletes the content with the given name.
        /// </summary>
        /// <param name="contentName">the name of the content to deleted.</param>
        public void RemoveContent(String contentName)
        {
            Validator.AssertIsNotNull(contentName, "contentName");

            ContentResponse response = CMCWSUtils.processContentRequest(m_wsAttributes,
                new RemoveContentRequest(EnterpriseName, Name, contentName));
        }
        /// <summary>
        /// Updates an existing content originally identified by the content name's value with the new IContent.
        /// </summary>
        /// <param name="content">the new IContent interface of a IContent object (including new attributes) to be updated.</param>
        /// <remarks>
        /// By calling this method will update all the visualization objects of the content.
        /// </remarks>
        public void UpdateContent(IContent content)
        {
            Validator.AssertIsNotNull(content, "content");
            Validator.AssertTrueType(content, typeof(ContentWS));

            ContentResponse response = CMCWSUtils.processContentRequest(m_wsAttributes,
                new UpdateContentRequest(EnterpriseName, Name, (ContentWS)content));
        }
        /// <summary>
        /// Renames the given category to the specified new name.
        /// </summary>
        /// <param name="oldName">the old name of the category to be renamed.</param>
        /// <param name="newName">the new name for the category.</param>
        public void RenameCategory(String oldName, String newName)
        {
            Validator.AssertIsNotNull(oldName, "oldName");
            Validator.AssertIsNotNull(newName, "newName");

            CategoryResponse response = CMCWSUtils.processCategoryRequest(m_wsAttributes,
                new RenameCategoryRequest(EnterpriseName, Name, oldName, newName));
        }
        /// <summary>
        /// Deletes the category of the given name from the CMC.
        /// </summary>
        /// <param name="name">the name of category to be deleted.</param>
        public void RemoveCategory(String name)
        {
            Validator.AssertIsNotNull(name, "category name");

            CategoryResponse response = CMCWSUtils.processCategoryRequest(m_wsAttributes,
                new RemoveCategoryRequest(EnterpriseName, Name, name));
        }
        /// <summary>
        /// Returns category in a domain specified by the name.
        /// </summary>
        /// <param name="name">the name of the category to find.</param>
        /// <returns>the ICategory interface of the Category.</returns>
        public ICategory GetCategory(String name)
        {
            ICategory result = null;
            String rootName = null;
            String catName = name;
            // A dotted name is split at its last dot into a root path and a leaf name; for example
            // "a.b.c" gives root "a.b" and leaf "c". An undotted or empty name searches the top
            // level.
            if (name != null && name.Length > 0  && name.LastIndexOf('.') != -1)
            {
                rootName = name.Substring(0, name.LastIndexOf('.'));
                catName = name.Substring(name.LastIndexOf('.') + 1);
            }
            ICategory[] available = GetAvailableCategories(rootName);
            for (int i = 0; available != null && i < available.Length; i++)
            {
                Console.WriteLine("available[i].name: " + available[i].Name);
                // Only the leaf name is compared, case-sensitively, and the first match is
                // returned.
                if (available[i].Name.Equals(catName))
                {
                    result = available[i];
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Updates an existing category with the new Category but with the same old name identified by the category's current name.
        /// </summary>
        /// <param name="category">the Category to be updated.</param>
        public void UpdateCategory(ICategory category)
        {
            Validator.AssertIsNotNull(category, "category");
            Validator.AssertTrueType(category, typeof(CategoryWS));

            CategoryResponse response = CMCWSUtils.processCategoryRequest(m_wsAttributes,
                new UpdateCategoryRequest((CategoryWS)category));
        }
        #endregion

        #region Overrides
        /// <summary>
        /// String representation of this object
        /// </summary>
        /// <returns>String representation of this object</returns>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("********* DOMAIN **********\n");
            sb.Append("Name           :").Append(Name).Append('\n');
            sb.Append("Description    :").Append(Description).Append('\n');
            sb.Append("Owner          :").Append(Owner).Append('\n');
            sb.Append("Version        :").Append(Version).Append('\n');
            sb.Append("Uri            :").Append(Uri).Append('\n');
            sb.Append("UserName       :").Append(UserName).Append('\n');
            // The password itself is never written out; only a mask is shown.
            sb.Append("UserPassword   :").Append(UserPassword != null ? "********" : null).Append('\n');
            sb.Append("***************************\n");
            return sb.ToString();
        }

        #endregion

        #region helper
        private ICategory[] GetAvailableCategories(String rootCategoryName)
        {
            ICategory[] cats = null;
            CategoryResponse response = CMCWSUtils.processCategoryRequest(m_wsAttributes,
                new ListCategoryRequest(EnterpriseName, Name, rootCategoryName));
                                
            if (response != null)
            {
                CatalogType cat = response.ListCatalogResponse;
                if (cat != null)
                {
                    CMCCategoryType[] container = cat.category;
                    if (container != null && container.Length > 0)
                    {
                        cats = new ICategory[container.Length];
                        for (int i = 0; i < container.Length; i++)
                        {
                            // Categories are built with a null parent category, whatever root they
                            // were listed under.
                            cats[i] = new CategoryWS(this, (ICategory)null, container[i]);
                        }
                    }
                }
            }
            return cats;
        }
        #endregion

        #region private members
        private EnterpriseWS m_parent;

        private String m_name;
        private String m_owner;
        private String m_description;
        private String m_user = null;
        private String m_password;
        private String m_version = null;
        private String m_uri = null;

        private CMCWSAttributes m_wsAttributes;
        #endregion

    }
}
