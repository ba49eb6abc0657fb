/*
 * Reads a named-connection file and adds each connection it describes to the collection passed in.
 * Load parses the file into the workspace document, finds the connection set under the
 * named-resources root with a namespaced XPath, and hands each child element to a loader chosen by
 * local name and namespace. Database, file and WMS entries are built from their child elements;
 * extensible entries go through a persistence provider selected for the node. Each loader adds to
 * the shared collection, keyed by connection name.
 */
using System;
using TeltaTro.Engine;
using TeltaTro.Data;
using System.Xml;

namespace TeltaTro.Persistence
{
	public class NamedConnectionLoader : TeltaTro.Persistence.GenericLoader
    {
        private XmlElement _rootNode;
        NamedConnectionInfoCollection _nameCollection;

		public NamedConnectionLoader(XmlDocument doc, NamedConnectionInfoCollection nameCollection) : base(doc)
		{
            _nameCollection = nameCollection;
		}
        public void Load(string fileName)
        {
            // Any failure to read or parse the file is rethrown as FileLoadException carrying only
            // the file name.
            try
            {
                _workSpaceDoc.Load(fileName);
            }
            catch
            {
                throw new System.IO.FileLoadException(fileName);
            }

            _rootNode = _workSpaceDoc.DocumentElement;

            //--Connection Data

            string connSetXPath = String.Format("/{0}:{1}/{0}:{2}", nsMXP, tagMapDefinitionNamedResources, tagConnectionSet);
            // The nsMXP prefix is resolved through the namespace manager; a file without a
            // connection set is rejected the same way as an unreadable one.
            XmlNode nodeConnSet = _rootNode.SelectSingleNode(connSetXPath, _nsManager);
            if (nodeConnSet == null)
                throw new System.IO.FileLoadException(fileName);

            foreach (XmlNode nodeConnection in nodeConnSet.ChildNodes)
            {
                // Children are matched on both local name and namespace URI; text, comments and
                // unknown elements are ignored.
                if (tagDBConnection.Equals(nodeConnection.LocalName) && nsMXPString.Equals(nodeConnection.NamespaceURI))
                    LoadDBConnection(nodeConnection);
                else if (tagFileConnection.Equals(nodeConnection.LocalName) && nsMXPString.Equals(nodeConnection.NamespaceURI))
                    LoadFileConnection(nodeConnection);
                else if (tagWMSConnection.Equals(nodeConnection.LocalName) && nsMXPString.Equals(nodeConnection.NamespaceURI))
                    LoadWMSConnection(nodeConnection);
                else if (tagXDPConnection.Equals(nodeConnection.LocalName) && nsMXPString.Equals(nodeConnection.NamespaceURI))
                    LoadEDPDataSource(nodeConnection);
            }
	
        }
        private void LoadEDPDataSource(XmlNode xdpConnectionNode)
        {
            TeltaTro.Data.Provider.IMxpPersistenceProvider edpPersistenceProvider = EDPPersistenceUtils.GetMxpPersistenceProvider(xdpConnectionNode);

            // Without a provider for the node the connection is skipped, and one that yields no
            // name is not added either.
            if (edpPersistenceProvider != null)
            {
                TeltaTro.Data.NamedConnectionInfo namedConnSourceDefinition;
                string dataSourceName = retrieveEDPDataSource(xdpConnectionNode,
                    edpPersistenceProvider, out namedConnSourceDefinition);

                if (dataSourceName != null && namedConnSourceDefinition != null)
                    _nameCollection.Add(dataSourceName, namedConnSourceDefinition);
            }
        }
        internal static string retrieveEDPDataSource(XmlNode xdpConnectionNode, TeltaTro.Data.Provider.IMxpPersistenceProvider edpPersistenceProvider, out TeltaTro.Data.NamedConnectionInfo namedConnSourceDefinition)
        {
            string dataSourceName = null;
            TeltaTro.Data.Provider.IDataSourceDefinition dataSourceDefn = null;
            namedConnSourceDefinition = null;

            // The name element sets dataSourceName; each other child goes to the provider, as null
            // when it isn't an element, and only the last result is kept.
            foreach (XmlNode childNode in xdpConnectionNode)
            {
                if (tagConnectionName.Equals(childNode.LocalName) &&
                    nsMXPString.Equals(childNode.NamespaceURI))
                    dataSourceName = childNode.InnerText;
                else
                    dataSourceDefn =
                        edpPersistenceProvider.
                        ReadDataSourceDefinition(childNode as XmlElement);
            }

            // The NamedConnectionInfo is built even when the name or definition is null, so the
            // caller checks the returned name.
            namedConnSourceDefinition =
                new TeltaTro.Data.NamedConnectionInfo(dataSourceName,
                dataSourceDefn);

            return dataSourceName;
        }

        /// <summary>
        /// The name and both request URLs are optional; a missing element leaves its value
        /// null, and the entry is added even when the name is null.
        /// </summary>
        private void LoadWMSConnection(XmlNode connectionNode)
        {
            string connectionName = null;
            string capabilitiesUrl = null;
            string mapUrl = null;

            // The two-argument indexer returns the first child element with that local name and
            // namespace, or null.
            XmlElement connectionNameNode = connectionNode[tagConnectionName, nsMXPString];
            if (connectionNameNode != null)
            {
                connectionName = connectionNameNode.InnerText;
            }
            connectionNameNode = connectionNode[tagWMSCapabilitiesURL, nsMXPString];
            if (connectionNameNode != null)
            {
                capabilitiesUrl = connectionNameNode.InnerText;
            }
            connectionNameNode = connectionNode[tagWMSMapURL, nsMXPString];
            if (connectionNameNode != null)
            {
                mapUrl = connectionNameNode.InnerText;
            }
            _nameCollection.Add(connectionName, new NamedConnectionInfo(capabilitiesUrl, mapUrl));
        }
        private void LoadDBConnection(XmlNode nodeConnection)
		{
					//--Database Connection

			ConnectionMethod method = ConnectionMethod.Odbc;
			// Defaults are ODBC with an empty name and connection; when several connection
			// elements appear, the last one decides both method and string.
			string name = "";
			string connection = "";
			foreach(XmlNode node in nodeConnection.ChildNodes)
			{
				if (tagConnectionName.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
					name = node.InnerText;
				else if (tagDSN.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					method = ConnectionMethod.DataSourceName;
					connection = node.InnerText;
				}
				else if (tagODBCConnectionString.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					method = ConnectionMethod.Odbc;
					connection = node.InnerText;
				}
				else if (tagOCIConnectionString.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
				{
					method = ConnectionMethod.OracleOci;
					connection = node.InnerText;
				}
			}
			// The DB type comes from an attribute on the connection element, not from a child.
			_nameCollection.Add(name, new NamedConnectionInfo(nodeConnection.Attributes[attrDBType].Value, method, connection));
		}

		private void LoadFileConnection(XmlNode nodeConnection)
		{
			//--File Connections
			string name = "";
			string connection = "";
			foreach(XmlNode node in nodeConnection.ChildNodes)
			{
				if (tagConnectionName.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
					name = node.InnerText;
				else if (tagFilePath.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
					connection = node.InnerText;
			}
			// File connections always get NamedConnectionLoader.FileDBType and the FilePath
			// method; any DB type attribute on the element is not read.
			_nameCollection.Add(name, new NamedConnectionInfo(
				NamedConnectionLoader.FileDBType, ConnectionMethod.FilePath, connection));
		}
	}
}
