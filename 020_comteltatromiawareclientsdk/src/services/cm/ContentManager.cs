using System;
using System.Collections.Specialized;
using com.teltatro.miaware.clientsdk.dac.expr;

namespace com.teltatro.miaware.clientsdk.services.cm
{
    /// <summary>
    /// Entry point of the content-management API: holds the service address and credentials and
    /// makes the objects that are then added to a domain.
    /// </summary>
    public abstract class ContentManager
    {
        protected Uri m_uri;
        protected string m_user;
        protected string m_password;

        protected ContentManager(Uri uri, string user, string password)
        {
            m_uri = uri;
            m_user = user;
            m_password = password;
        }

        public abstract string[] AvailableEnterprises { get; }
        public abstract string[] AvailableSRSNames { get; }
        public abstract IEnterprise GetEnterprise(string name);
        public abstract ICategory NewCategory(ICategory parent, string name, string description);
        public abstract ICategory NewCategory(IDomain parent, string name, string description);
        public abstract IFileConnection NewFileConnection(string id, string url, NameValueCollection driverProperties, FileTypeConnection type);
        public abstract IDataBaseConnection NewDataBaseConnection(string id, string databaseName, string server, string port, string driverClass,
            string user, string password, NameValueCollection driverProperties, DataBaseTypeConnection type);
        public abstract IDataSource NewDataSource(IDomain domain, string name, string description, IConnection connection);
        public abstract IContent NewContent(IDomain domain, string name, string description);
        public abstract IContentAttribute NewContentAttribute(string name, string source, bool isPrimaryKey, AttributeDataType type);
        public abstract ISpatialColumn NewSpatialColumn(string coordSys, string tableName);
        public abstract IFilterTemplate NewFilterTemplate(string name, string description, IFilter filter);
        public abstract ICMCContentAccess NewCMCContentAccess(string user, CMCAccessRights read, CMCAccessRights writeResource, CMCAccessRights writeData);
        public abstract ICMCAccess NewCMCAccess(string user, CMCAccessRights read, CMCAccessRights writeResource);
        public abstract ICombineFilter NewCombineFilter(IFilterCriteria filter1, IFilterCriteria filter2, LogicalFilterOperator op);
        public abstract IQueryAttribute NewQueryAttribute(string attributeName, string attributeValue, AttributeDataType attributeType);
        public abstract IQueryTemplate NewQueryTemplate(string name, string description, string query);
        public abstract ISimpleFilter NewSimpleFilter(string name);
        public abstract IAttribute NewAttribute(string name, AttributeDataType type);
    }
}
