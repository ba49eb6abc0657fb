using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using TeltaTro.Engine;
using TeltaTro.Persistence;

namespace TeltaTro.Data.Provider
{
	/// <summary>
	/// Provides an AbstractMxpPersistenceProvider class to facilitate the development of an MXP provider
	/// </summary>
    public abstract class AbstractMxpPersistenceProvider : IMxpPersistenceProvider, IPersistenceProvider
	{
		#region private vars

		private string _localXsdURI;
		private string _localXsdResourceName;
        /// <summary>
        /// Held per instance, so each provider keeps the tags supplied to its own constructor.
        /// </summary>
        private volatile ArrayList _tags;
		#endregion
		#region abstract functions
		/// <summary>
		/// Location to put code which recreates a datasource instance from persisted information in 
		/// the XmlElement parameter. The XmlElement is expected to conform to an Xsd that declares 
		/// an IDataSourceDefinition.
		/// </summary>
		/// <param name="node">Node from which to recreate the IDataSourceDefinition instance</param>
		/// <returns>It should return an IDataSourceDefinition subclass that can be used to create a 
        /// datasource. It is NOT rquired to create a datasource</returns>
		public abstract IDataSourceDefinition ReadDataSourceDefinition(XmlElement node);

		/// <summary>
		/// Location to put code which creates a persisted form of the datasource definition in the XmlElement.
		/// The XmlElement is then inserted in proper location within the MXP document tree being saved on disk. Where
		/// appropriate, the IDataSourceDefinition method SaveExternally should be used to ensure the information
		/// in the datasource definition is preserved. This will be the case anytime you must externalize the definition
		/// to a resource other than the MXP document. e.g. a tab file or a table in a Database.
		/// </summary>
		/// <param name="datasourceDefinition">An IDataSourceDefinition pertaining to the concrete implementation
		/// of an IDataProvider. It is returned from receiving a call to IDataSource.Definition on the associated
		/// datasource.</param>
		/// <param name="xmlDocument">The MXP XmlDocument that contains the XmlElements being saved. This
		/// document is required so that newly created XmlElements become owned by it.</param>
		/// <returns>An XmlElement in a format expected by the Provider developer. It is added to the Mxp DOM
		/// after a call is made to this method.</returns>
        public abstract XmlElement WriteDataSourceDefinition(IDataSourceDefinition datasourceDefinition, XmlDocument xmlDocument);

		/// <summary>
		/// Location to put code which recreates a table instance from persisted information in 
		/// the XmlElement parameter. The XmlElement is expected to conform to an Xsd that declares 
		/// an ITableDefinition.
		/// </summary>
		/// <param name="node">Node from which to recreate the ITableDefinition instance.</param>
		/// <param name="dataSourceDefinition">Optional. May be null if there is no associated datasource.
		/// May need to be used if a method on the IDataSourceDefinition is needed in the recreation
		/// process.</param>
		/// <param name="services">Services needed to load the definition.</param>
		/// <returns>It should return an ITableDefinition subclass that can be used to create a 
        /// table. It is  NOT required to create a table.</returns>
        public abstract ITableDefinition ReadTableDefinition(XmlElement node, IDataSourceDefinition dataSourceDefinition, IMxpLoadServices services);

		/// <summary>
		/// Location to put code which creates a persisted form of the table definition in the XmlElement.
		/// The XmlElement is then inserted in proper location within the MXP document tree being saved on disk.
		/// In expensive cloning can, and should be performed on the parameter as well as the produced XmlElement,
		/// as both the original provided tabledefinition, and the XmlElement being returned may not be persisted.
		/// Where appropriate, the ITableDefinition method SaveExternally should be used to ensure the information
		/// in the datasource definition is preserved. This will be the case anytime you must externalize the definition
		/// to a resource other than the MXP document. e.g. a tab file or a table in a Database.
		/// </summary>
		/// <param name="tableDefinition">An ITableDefinition pertaining to the concrete implementation
		/// of an IDataProvider. It is returned from receiving a call to ITable.Definition on the associated
		/// table.</param>
        /// <param name="services">Services needed to save the definition</param>
		/// <returns>An XmlElement in a format expected by the Provider developer. It is added to the Mxp DOM
		/// after a call is made to this method.</returns>
		public abstract XmlElement WriteTableDefinition(ITableDefinition tableDefinition, IMxpPersistenceServices services);

		/// <summary>
		/// Indicates whether this provider supports a supplied IDataProvider instance.
		/// </summary>
		/// <param name="dataProvider">The IDataProvider instance to be investigated.</param>
		/// <returns>True if persistence is supported, otherwise false.</returns>
		public abstract bool SupportsDataProvider(IDataProvider dataProvider);
		#endregion
		#region constructors
		/// <summary>
		/// Default constructor. Resolution of schemas must be resolved by a provider with another. 
		/// </summary>
		public AbstractMxpPersistenceProvider()
		{
		}

		/// <summary>
		/// AbstractMxpPersistenceProvider is the concrete implementation of IMxpSchemaProvider and IMxpPersistenceProvider. 
		/// The supplied parameters are responsible for supplying the server side schemaLocation URI and the associated local 
		/// Xsd schema in the binary. SupportsSchemaNamespace is supplied an uri  by the supplied parameter. That XSD
		/// is supplied to the MXP Engine when the Schema method is called. The constructor parameters are a convenience for
		/// the majority of providers who won't need fancy servicing of either of these supplied schemas.
		/// </summary>
		/// <param name="nsURI">The namespace URI as defined by the DataProvider developer</param>
		/// <param name="schemaResourceName">The location of the matching Xsd within the binary. For example the resource name
		/// that provides the XSD for tabdatasourcedefintion is: "TeltaTro.Data.TabDataSourceDefinition.xsd"</param>
        /// <param name="tags">The entity names supported by this provider.</param>
		public AbstractMxpPersistenceProvider(string nsURI, string schemaResourceName, string[] tags)
		{
			_localXsdURI = nsURI;
			_localXsdResourceName = schemaResourceName;
            _tags = new ArrayList(tags);
		}
		#endregion
		#region methods
		/// <summary>
		/// Indicates whether a supplied schema namespace is supported for persistence.
		/// </summary>
		/// <param name="namespaceUri">Typically supplied in the constructor, but can be overridden.</param>
		/// <returns>True if properly supplied and string matches the constructor provided namespaceUri</returns>
		public virtual bool SupportsSchemaNamespace(string namespaceUri)
		{
			if (_localXsdURI != null) 
			{
				// Also accepts a trailing path segment, so "x.xsd" matches a stored URI ending in
				// "/x.xsd". That suffix test is case sensitive.
				if (string.Compare(_localXsdURI, namespaceUri, System.StringComparison.OrdinalIgnoreCase) == 0)
					return true;

				else if (_localXsdURI.EndsWith("/" + namespaceUri))
					return true;

			}
			return false;
		}

        /// <summary>
        /// Indicates whether the supplied entity name is one of the tags supplied in the constructor.
        /// </summary>
        /// <param name="entityName"></param>
        /// <returns></returns>
        public virtual bool SupportsEntityName(string entityName)
        {
            if (_tags == null)
                return false;

            return _tags.Contains(entityName);
        }

	
		/// <summary>
		/// Provides an array of XmlSchemaElements relevant to the associated data formats being persisted for table and datasource
		/// definitions. This {@link Schema} method returns the correct schema based on the namespaceUri supplied in the
		/// constructor.
		/// </summary>
		public virtual XmlSchema Schema(string namespaceUri)
		{
			XmlSchema retVal = null;
	
		
			try 
			{
				// if _localXsdResourceName is non null and the namespace matches,
				// resolve the xsd from the assembly resources; otherwise treat the
				// namespaceUri as a path, either relative or full.
				if ((_localXsdURI != null) && (_localXsdResourceName != null))
				{
					bool useLocalXsd = false;
					
					if (string.Compare(_localXsdURI, namespaceUri, System.StringComparison.OrdinalIgnoreCase) == 0)
						useLocalXsd = true;
					else if (_localXsdURI.EndsWith("/" + namespaceUri))
						useLocalXsd = true;
				
					if (useLocalXsd)
					{
						// The embedded resource is looked up in the assembly that defines the
						// concrete subclass.
						Stream str = Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(_localXsdResourceName);

						if (str != null)
							retVal = XmlSchema.Read(str, null);
					}
				}

				// Falls back to reading namespaceUri as a file path. Any failure, including a
				// missing file, returns null instead of throwing.
				if(retVal == null) //um, give it one more chance, else...
				{
					Stream str = File.OpenRead(namespaceUri); 
					
					if (str != null)
						retVal = XmlSchema.Read(str, null);
				}
			}
			catch(Exception)
			{
				retVal = null;
			}
			return retVal;
		}
		#endregion
	}
}
