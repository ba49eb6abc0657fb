/*
 * Writes every named connection in the current session's catalog into a new XML document and saves
 * it to a stream or file. Save(Stream) builds the named-resources root and its connection set,
 * then writes extensible connections through appendXDPConnectionNode and the rest as file or
 * database elements. It uses the root, set and element names and namespace that
 * NamedConnectionLoader reads.
 */
using TeltaTro.Engine;
using TeltaTro.Data;
using System.Xml;

namespace TeltaTro.Persistence
{
	public class NamedConnectionPersistence : TeltaTro.Persistence.GenericPersistence
	{
		public NamedConnectionPersistence() : base(null)
		{
		}

		public void Save(System.IO.Stream outStream)
		{
			// A fresh document is created on every call and replaces _workSpaceDoc, so repeated
			// saves don't accumulate nodes.
			_workSpaceDoc = new XmlDocument();
			_workSpaceDoc.AppendChild(_workSpaceDoc.CreateXmlDeclaration("1.0", "utf-8", "yes"));
			XmlElement docNode = CreateElement(tagMapDefinitionNamedResources, nsMXPString);
			docNode.SetAttribute(attrVersion, "MXP_WorkSpace_1_5");
			_workSpaceDoc.AppendChild(docNode);

			XmlElement elConnectionSet = CreateElement(tagConnectionSet);
			docNode.AppendChild(elConnectionSet);

			XmlElement elConnection = null;
			XmlElement elRoot = null;

            // Output order follows the catalog's enumeration order; each value is cast to
            // NamedConnectionInfo.
            System.Collections.IDictionaryEnumerator en = Session.Current.Catalog.NamedConnections.GetEnumerator();
            while(en.MoveNext())
            
			{
				NamedConnectionInfo connInfo = en.Value as NamedConnectionInfo;

				if (connInfo.ConnectionMethod == ConnectionMethod.Extensible)
				{
					// Extensible connections are written by their provider; if none is found or it
					// writes nothing, the connection is left out of the file.
					NamedConnectionPersistence.appendXDPConnectionNode(elConnectionSet, 
						en.Value as NamedConnectionInfo, _workSpaceDoc);
				}
				else
				{
					if (connInfo.ConnectionMethod == ConnectionMethod.FilePath)
						elConnection = CreateElement(tagFileConnection);
					else
						elConnection = CreateElement(tagDBConnection);

					elConnectionSet.AppendChild(elConnection);
					// The DB type attribute is written for file connections too, though the loader
					// gives file connections a fixed type.
					elConnection.SetAttribute(attrDBType, connInfo.DBType);

					elRoot = CreateElement(tagConnectionName);
					elRoot.InnerText = connInfo.Name;
					elConnection.AppendChild(elRoot);

					// The connection string goes into the one element matching the method, and the
					// loader maps each of these tags back to that method.
					switch (connInfo.ConnectionMethod)
					{
						case ConnectionMethod.FilePath:
							elRoot = CreateElement(tagFilePath);
							break;
						case ConnectionMethod.DataSourceName:
							elRoot = CreateElement(tagDSN);;
							break;
						case ConnectionMethod.Odbc:
							elRoot = CreateElement(tagODBCConnectionString);
							break;
						case ConnectionMethod.OracleOci:
							elRoot = CreateElement(tagOCIConnectionString);
							break;
					}
					elRoot.InnerText = connInfo.ConnectionString;
					elConnection.AppendChild(elRoot);							
				}
				
			}
			_workSpaceDoc.Save(outStream);
		}

        internal static bool appendXDPConnectionNode(XmlNode parentNode, NamedConnectionInfo connSourceDefinition, XmlDocument xDoc)
        {
            if (parentNode == null)
                return false;

            // The XDP element is attached only after the provider returns a node, so a failed
            // write leaves the parent unchanged; the return value tells whether anything was
            // added.
            if (connSourceDefinition != null
                && connSourceDefinition.DataSourceDefinition != null)
            {
                TeltaTro.Data.Provider.IMxpPersistenceProvider persistenceProvider =
                    EDPPersistenceUtils.getProviderPersistence(connSourceDefinition.DataSourceDefinition.DataProvider);

                if (persistenceProvider != null)
                {
                    // Created with xDoc directly in the MXP namespace, matching the namespace test
                    // in the loader.
                    XmlElement connSourceElement =
                        xDoc.CreateElement(tagXDPConnection, nsMXPString);

                    XmlElement dataSourceName =
                        xDoc.CreateElement(tagConnectionName, nsMXPString);
                    dataSourceName.InnerText = connSourceDefinition.Name;
                    connSourceElement.AppendChild(dataSourceName);

                    XmlNode connectionInfo =
                        persistenceProvider.WriteDataSourceDefinition(connSourceDefinition.DataSourceDefinition, xDoc);

                    if (connectionInfo != null)
                    {
                        connSourceElement.AppendChild(connectionInfo);

                        parentNode.AppendChild(connSourceElement);

                        return true;
                    }
                }

            }
            return false;
        }

		public void Save(string fileName)
		{
            System.IO.FileStream stream = null;
            try
            {
                // FileMode.Create replaces an existing file; the finally block closes the stream
                // even when writing throws.
                stream =
                    System.IO.File.Open(fileName, System.IO.FileMode.Create);

                Save(stream);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
		}
	}
}
