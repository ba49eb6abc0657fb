#define DEBUG
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;

using TeltaTro.Styles;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Wms;
using TeltaTro.TileServer;
using TeltaTro.Engine;


namespace TeltaTro.Persistence
{
    /// <summary>
    /// Builds on GenericPersistence, whose CreateElement, SetAttribute, SaveStyle, tag and value
    /// constants and _workSpaceDoc are used throughout. Its only state is the shared
    /// local-connection table, the serialization flag and the services object. Because IDs live in
    /// _services.Dictionary, repeated saves through the same services object reuse the IDs already
    /// handed out.
    /// </summary>
    internal class DataSourcePersistence : GenericPersistence
    {
        #region Private Member
        /// <summary>
        /// Maps lower-cased connection names to NamedConnectionInfo. It is supplied by the caller
        /// and filled by CreateLocalNamedConnection. When it is null, CreateLocalNamedConnection
        /// records nothing and returns names unchanged.
        /// </summary>
        Hashtable _localNamedConnection;
        /// <summary>
        /// While true, reference elements also carry the referenced alias as text, memory tables
        /// are written in binary form and result sets are saved at all. Setting it through
        /// InSerialization also updates the base class Serializing flag.
        /// </summary>
        internal bool _isInSerialization = false;
        /// <summary>
        /// Supplies the owning document, the alias-to-ID dictionary, the ID generator, the ID
        /// factory for GML publishing, the default path for relative file names and the
        /// named-connection preference.
        /// </summary>
        IMxpInternalPersistenceServices _services;
        #endregion

        #region Constructors
        /// <summary>
        /// The base class is built on the services' document, so every element created here belongs
        /// to that document and can be appended to it directly. The table argument may be null.
        /// </summary>
        public DataSourcePersistence(IMxpInternalPersistenceServices services, Hashtable table) : base(services.Document)
        {
            _services = services;
            _localNamedConnection = table;
        }
        #endregion

        #region Properties
        internal bool InSerialization
        {
            get { return _isInSerialization; }
            set
            {
                _isInSerialization = value;
                // Serializing is what Save(Table, XmlElement) reads to skip the named-resource
                // lookup, while other methods read _isInSerialization. Setting both here keeps the
                // two tests in agreement.
                this.Serializing = value;
            }
        }
        /// <summary>
        /// Reads an ID stored earlier by GetNextDataSourceID under the "_table_" prefix. Elements
        /// that refer to another table use it, and they rely on the first pass of Save(XmlElement)
        /// having registered every alias in the catalog before any of them are written.
        /// </summary>
        String tableAliasToID(string tableAlias)
        {
            return _services.Dictionary["_table_" + tableAlias];
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Writes a FileName element for a path and, when the catalog's named connections match
        /// that path, a ConnectionMember holding the connection's name before it. With a match,
        /// FileName holds the file name returned by the lookup; without one, it holds the full path
        /// unchanged.
        /// </summary>
        private void CreateFileNameAndConnectionMember(XmlElement elParent, string fullFilePath)
        {
            XmlElement elNode = null;
            string fileName = fullFilePath;
            NamedConnectionInfo info = null;
            bool hasNamedConnection = false;
            // The out parameter overwrites fileName whether or not a match is found, which is why
            // the FileName text below falls back to fullFilePath explicitly when nothing matches.
            hasNamedConnection = TeltaTro.Engine.Session.Current.Catalog.NamedConnections.FindNamedConnection(fullFilePath, out fileName, out info);
            if (hasNamedConnection)
            {
                // The connection member is appended first so that it precedes FileName in document
                // order.
                XmlElement member = CreateElement(tagConnectionMember);
                elParent.AppendChild(member);

                elNode = CreateElement(tagConnectionName);
                elNode.InnerText = info.Name;
                member.AppendChild(elNode);
            }
            elNode = CreateElement(tagFileName);
            elNode.InnerText = hasNamedConnection ? fileName : fullFilePath;
            elParent.AppendChild(elNode);
        }

        /// <summary>
        /// Assumes info is a TableInfoMSAccess; the only caller invokes it after checking for that
        /// type. It writes the Access table name and then an optional password element.
        /// </summary>
        private void CreateAccessTableNameAndPassword(XmlElement elParent, TableInfo info)
        {
            XmlElement elNode = null;
            TableInfoMSAccess info1 = info as TableInfoMSAccess;
            elNode = CreateElement(tagAccessTableName);
            elNode.InnerText = info1.AccessTableName;
            elParent.AppendChild(elNode);

            // The password element is written only when a password is set, so tables without one
            // carry no password element.
            if (!info1.Password.Equals(""))
            {
                elNode = CreateElement(tagAccessPassword);
                elNode.InnerText = info1.Password;
                elParent.AppendChild(elNode);
            }
        }

        /// <summary>
        /// Writes a ConnectionMember for extensible-provider tables. For an inline connection
        /// string, the provider writes its data source definition into the workspace document.
        /// Otherwise the member holds a ConnectionName, first copied into the local table when the
        /// session names a local collection. Nothing is appended when the parent or session info is
        /// null, when an inline connection lacks a provider or definition, or when the connection
        /// name is null or empty.
        /// </summary>
        private void CreateConnectionMember(XmlElement elParent, TableSessionInfo sessionInfo,
                                            TeltaTro.Data.Provider.IMxpPersistenceProvider persistenceProvider,
                                            TeltaTro.Data.Provider.IDataSourceDefinition dataSourceDefinition)
        {
            if (elParent == null || sessionInfo == null)
            {
                return;
            }

            // The member is created up front but appended only at the end, so every early return
            // below leaves the parent element untouched.
            XmlElement member = CreateElement(tagConnectionMember);

            if (sessionInfo.IsConnectionStringInPlace)
            {
                if (persistenceProvider == null || dataSourceDefinition == null)
                {
                    return;
                }
                XmlElement inlineXDPConnection = CreateElement(tagInlineXDPConnection);
                member.AppendChild(inlineXDPConnection);
                // The provider builds its node against _workSpaceDoc, and that node is wrapped in
                // the inline connection element.
                XmlNode readNode = persistenceProvider.WriteDataSourceDefinition(dataSourceDefinition, _workSpaceDoc);
                inlineXDPConnection.AppendChild(readNode);
            }
            else
            {
                if (String.IsNullOrEmpty(sessionInfo.ConnectionName))
                {
                    return;
                }
                // A local collection name means the connection belongs to a workspace-local
                // collection. It is copied into _localNamedConnection, and the possibly suffixed
                // name replaces ConnectionName on the session info itself, so the written name and
                // the session agree.
                if (!String.IsNullOrEmpty(sessionInfo.ConnectionLocalName))
                {
                    NamedConnectionInfo ncInfo = Session.Current.Catalog.GetNamedConnectionCollection(sessionInfo.ConnectionLocalName).Get(sessionInfo.ConnectionName);
                    sessionInfo.ConnectionName = CreateLocalNamedConnection(sessionInfo.ConnectionName, ncInfo);
                }

                XmlNode elNode1 = CreateElement(tagConnectionName);
                elNode1.InnerText = sessionInfo.ConnectionName;
                member.AppendChild(elNode1);
            }

            elParent.AppendChild(member);
        }

        /// <summary>
        /// Overload for file, WMS and DB connections selected by connectionType. A named connection
        /// writes only its name and returns. Otherwise an inline element is written: the session
        /// path for FileDBType, the capabilities and map URLs for "wms", and for anything else an
        /// ODBC or OCI connect string. Unlike the provider overload, this one appends the member
        /// straight away.
        /// </summary>
        private void CreateConnectionMember(string connectionType, XmlElement elParent, TableSessionInfo sessionInfo, ICapabilities wmsCapabilities)
        {
            XmlElement elNode = null;

            XmlElement member = CreateElement(tagConnectionMember);
            elParent.AppendChild(member);

            if (!sessionInfo.IsConnectionStringInPlace)
            {
                elNode = CreateElement(tagConnectionName);
                elNode.InnerText = sessionInfo.ConnectionName;
                member.AppendChild(elNode);
                return;
            }
            // FileDBType is tested first, then "wms"; any other value, such as "db", falls through
            // to the database branch.
            if (connectionType.Equals(FileDBType))
            {
                XmlElement fileConnection = CreateElement(tagInlineFileConnection);
                member.AppendChild(fileConnection);

                elNode = CreateElement(tagFilePath);
                elNode.InnerText = sessionInfo.Path;
                fileConnection.AppendChild(elNode);
            }
            else if (connectionType.Equals("wms"))
            {
                XmlElement wmsConnection = CreateElement(tagInlineWMSConnection);
                member.AppendChild(wmsConnection);

                elNode = CreateElement(tagWMSCapabilitiesURL);
                elNode.InnerText = wmsCapabilities.CapabilitiesRequestUrl;
                wmsConnection.AppendChild(elNode);

                elNode = CreateElement(tagWMSMapURL);
                elNode.InnerText = wmsCapabilities.MapRequestUrl;
                wmsConnection.AppendChild(elNode);
            }
            else
            {
                XmlElement dbConnection = CreateElement(tagInlineDBConnection);
                member.AppendChild(dbConnection);

                // The database branch assumes the session's table info is a TableInfoServer, which
                // holds for the DBMS path that calls it.
                TableInfoServer tableInfoServer = sessionInfo.Table.TableInfo as TableInfoServer;
                // Any toolkit other than Odbc is written as an OCI connect string.
                if (tableInfoServer.Toolkit == ServerToolkit.Odbc)
                    elNode = CreateElement(tagODBCConnectionString);
                else
                    elNode = CreateElement(tagOCIConnectionString);

                elNode.InnerText = tableInfoServer.ConnectString;
                dbConnection.AppendChild(elNode);
            }
        }

        /// <summary>
        /// Records a connection in the local table under its lower-cased name and returns the name
        /// to write. When the name is new, it is added. When it exists with equal info, it is
        /// reused unchanged. When it exists with different info, the current entry count is
        /// appended. For example, "Roads" already mapped to other info in a table of 3 entries
        /// becomes "Roads3", stored under "roads3".
        /// </summary>
        string CreateLocalNamedConnection(string namedConnection, NamedConnectionInfo info)
        {
            // Without a local table or a connection the name is returned unchanged and nothing is
            // recorded.
            if (_localNamedConnection != null && info != null)
            {
                // Keys are lower-cased, so names that differ only in case share one entry.
                NamedConnectionInfo temp = _localNamedConnection[namedConnection.ToLower()] as NamedConnectionInfo;

                if (temp == null)
                {
                    _localNamedConnection.Add(namedConnection.ToLower(), info);
                }
                else
                {
                    // Equals decides whether the existing entry describes the same connection.
                    // Only a mismatch forces a new, suffixed name.
                    if (!temp.Equals(info))
                    {
                        // The suffixed name is both stored and returned, so callers write the
                        // renamed connection and the session info picks up the new name.
                        namedConnection += _localNamedConnection.Count.ToString();
                        _localNamedConnection.Add(namedConnection.ToLower(), info);
                    }
                }
            }

            return namedConnection;
        }

        /// <summary>
        /// Returns the ID stored for an alias, or allocates one from _services.GetNextID and stores
        /// it. Repeated calls for one alias therefore give the same ID. Because the first catalog
        /// pass calls this for every table, IDs follow catalog order.
        /// </summary>
        string GetNextDataSourceID(string alias)
        {
            if (_services.Dictionary.Contains("_table_" + alias))
                return _services.Dictionary["_table_" + alias];

            // A new ID is taken only when the alias is unseen, so asking for an existing alias
            // does not consume an ID.
            string id = _services.GetNextID();
            _services.Dictionary.Add("_table_" + alias, id);
            return id;
        }

        /// <summary>
        /// Create the xml node that describes a memory table as already marked up.
        /// </summary>
        /// <param name="alias">Table alias</param>
        /// <returns>Xml tree</returns>
        private XmlNode CreateMemoryTableDataSource(string alias, IFeatureCollection fc, bool isNativeTemp)
        {
            // Publishes the feature collection as GML text into a string buffer, then parses it
            // back into a node of _workSpaceDoc so it can be appended under the definition
            // element.
            StringWriter sb = new StringWriter();
            XmlWriter writer = new XmlTextWriter(sb);

            MIGmlFeatureCollectionPublisher pub = new MIGmlFeatureCollectionPublisher();
            // The services' ID factory is passed so that IDs inside the published GML come from
            // the same source as the rest of the workspace.
            pub.PublishFeatureCollection(writer, fc, _services.IDFactory);
            writer.Flush();

            XmlReader tr = new XmlTextReader(new System.IO.StringReader(sb.ToString()));
            // XmlDocument.ReadNode creates the node in the workspace document itself, so no
            // ImportNode step is needed before appending.
            XmlNode node = _workSpaceDoc.ReadNode(tr);

            // The writer is closed only after its buffer has been read back.
            writer.Close();

            //  Create the XML node
            XmlElement dataSourceDef = CreateDataSourceTag(tagFeatureCollectionDataSourceDefinition, alias, false);
            XmlElement cacheSettings = CreateElement(tagFeatureCollectionDataSourceCache);
            // UseCache records isNativeTemp; both callers pass the table's Temporary flag.
            SetAttribute(cacheSettings, attrUseCache, isNativeTemp);
            dataSourceDef.AppendChild(cacheSettings);
            dataSourceDef.AppendChild(node);

            return dataSourceDef;
            }
        
        /// <summary>
        /// Binary form of a memory table, used while InSerialization is true. It asks the internal
        /// table for a type description of its record structure, renders that as a string and
        /// publishes the rows with it. The definition is named by the alias with the "#B#_" prefix,
        /// so GetNextDataSourceID gives it an ID separate from the plain alias's ID.
        /// </summary>
        private XmlNode CreateBinaryDataSource(Table table)
        {
            StringWriter sb = new StringWriter();
            XmlWriter writer = new XmlTextWriter(sb);

            //  Get a description of the table structure
            TeltaTro.AllTypeWrapper.AllType allTypeDescription = new TeltaTro.AllTypeWrapper.AllType();
            // When the description call returns false, structure stays empty and the publisher
            // receives an empty structure string.
            bool describe = table.InternalTable.ProcessBinaryObjectData(allTypeDescription, TeltaTro.DataAccessWrapper.EMIPROCESSBINARY_TYPE.miprocessbinaryAllTypeDescribe);
            string structure = "";
            if (describe)
            {
                allTypeDescription.AllTypeSize();
                structure = allTypeDescription.AllTypeToString(unchecked((TeltaTro.AllTypeWrapper.AllType.ALLTYPE_PRECISION)(-1)), false);
            }

            //Because we will produce feature(:T_binary(:x)) FeaturesCollection. 
            //All temporary columns will be gone in next serialization => we need to record it in this stage
            IFeatureCollection fc = checkFeatureCollectionTempColumn(table);

            //  Make the child nodes
            MIGmlFeatureCollectionPublisher pub = new MIGmlFeatureCollectionPublisher();
            // The feature collection passed here lacks temporary columns when the table has any;
            // their definitions are appended later by CreateTempColumnDefinitionSet.
            pub.PublishBinaryDatasource(writer, fc, structure, _services.IDFactory);
            writer.Flush();

            XmlReader tr = new XmlTextReader(new System.IO.StringReader(sb.ToString()));
            XmlNode node = _workSpaceDoc.ReadNode(tr);

            writer.Close();

            //  Create the XML node
            string aliasBinary = "#B#_" + table.Alias;
            XmlElement dataSourceDef = CreateDataSourceTag(tagFeatureCollectionDataSourceDefinition, aliasBinary, false);
            XmlElement cacheSettings = CreateElement(tagFeatureCollectionDataSourceCache);
            // UseCache mirrors TableInfo.Temporary, as in the non-binary memory-table form.
            SetAttribute(cacheSettings, attrUseCache, table.TableInfo.Temporary);
            dataSourceDef.AppendChild(cacheSettings);
            dataSourceDef.AppendChild(node);

            return dataSourceDef;
        }
        /// <summary>
        /// Creates the root element of a data source: an id attribute from GetNextDataSourceID, a
        /// read-only attribute, and a DataSourceName child holding the alias. Every
        /// Create*DataSource method in this class starts here, which is how each written alias ends
        /// up with an ID.
        /// </summary>
        private XmlElement CreateDataSourceTag(string dsTag, string alias, bool readOnly)
        {
            string dataSourceID = this.GetNextDataSourceID(alias);

            XmlElement tabElement = CreateElement(dsTag);
            tabElement.SetAttribute("id", dataSourceID);
            // XmlConvert.ToString writes the boolean as "true" or "false".
            tabElement.SetAttribute(attrReadOnly, XmlConvert.ToString(readOnly));

            XmlElement tempElement = CreateElement(tagDataSourceName);
            tempElement.InnerText = alias;
            tabElement.AppendChild(tempElement);

            return tabElement;
        }

        /// <summary>
        /// Writes a point-reference geometry reference: the referenced table's ID, the match column
        /// of this table and the matching column of the referenced table. It assumes the schema is
        /// a SpatialSchemaPointRef; SaveSpatialSchema calls it only for that schema type.
        /// </summary>
        private void SaveSpatialSchemaPointRef(XmlElement elParent, TableInfo info)
        {
            if (info.SpatialSchema == null)
            {
                return;
            }

            SpatialSchemaPointRef schema = info.SpatialSchema as SpatialSchemaPointRef;

            XmlElement elSchema = CreateElement(tagDataSourceGeometryReference);
            SetAttribute(elSchema, attrConvert, valPoint);
            elParent.AppendChild(elSchema);

            XmlElement dsRef = CreateElement(tagDataSourceRef);
            // The referenced table must already have an ID. Save(XmlElement) allocates IDs for
            // every alias in its first pass and writes point-reference tables only in its second.
            dsRef.SetAttribute(attrRef, tableAliasToID(schema.RefTable));
            // The alias text is added only while serializing; otherwise the element carries just
            // the ID reference.
            if (_isInSerialization)
                dsRef.InnerText = schema.RefTable;

            elSchema.AppendChild(dsRef);

            XmlElement element = CreateElement(tagMatchAttribute);
            element.InnerText = schema.MatchColumn;
            elSchema.AppendChild(element);

            element = CreateElement(tagRefMatchAttribute);
            element.InnerText = schema.RefColumn;
            elSchema.AppendChild(element);
        }

        /// <summary>
        /// Writes an XY spatial schema under tagName: the SRS name as an attribute, the X and Y
        /// column names and an optional null point. NullPoint is expected as "x,y"; for example " 0
        /// , 0" is split on the comma and trimmed to x="0" and y="0".
        /// </summary>
        private void SaveSpatialSchemaXY(XmlElement elParent, string tagName, TableInfo info)
        {
            if (info.SpatialSchema == null)
            {
                return;
            }

            SpatialSchemaXY schema = info.SpatialSchema as SpatialSchemaXY;

            XmlElement elSchema = CreateElement(tagName);
            elSchema.SetAttribute(attrSrsName, schema.CoordSys.SrsString);
            elParent.AppendChild(elSchema);

            XmlElement element = CreateElement(tagXAttribute);
            element.InnerText = schema.XColumn;
            elSchema.AppendChild(element);

            element = CreateElement(tagYAttribute);
            element.InnerText = schema.YColumn;
            elSchema.AppendChild(element);

            // The null-point element is written only when a null point is set.
            if (schema.NullPoint != null)
            {
                element = CreateElement(tagNullPointValue);
                string[] s = schema.NullPoint.Split(',');
                element.SetAttribute("x", (s[0].Trim()));
                element.SetAttribute("y", (s[1].Trim()));
                elSchema.AppendChild(element);
            }
        }

        /// <summary>
        /// The style attribute element is written only for a non-null column name.
        /// </summary>
        private void SaveStyleColumn(XmlElement elParent, string styleColumn)
        {
            if (styleColumn != null)
            {
                XmlElement element = CreateElement(tagFeatureStyleAttribute);
                element.InnerText = styleColumn;
                elParent.AppendChild(element);
            }
        }

        /// <summary>
        /// SaveStyle from the base class produces the style markup, which is wrapped in a
        /// FeatureStyle element; a null style writes nothing.
        /// </summary>
        private void SaveDefaultStyle(XmlElement elParent, Style defaultStyle)
        {
            if (defaultStyle != null)
            {
                XmlElement element = CreateElement(tagFeatureStyle);
                element.AppendChild(SaveStyle(_services, defaultStyle));
                elParent.AppendChild(element);
            }
        }

        //	Default values for spatial schema - if spatial schema is default (i.e. a TAB or MIF/MID table)
        //	these flags indicate the style column and default
        private void SaveSpatialSchema(XmlElement elNode, string tagName, TableInfo info)
        {
            // Dispatches on schema type to the XY or point-reference writer. Then, for any schema
            // type, it writes the default style and, unless StyleType is None, the style column.
            // Schema types other than XY and PointRef therefore get only the style parts.
            if (elNode == null || info == null || info.SpatialSchema == null)
            {
                return;
            }
            if (info.SpatialSchema.SchemaType == SpatialSchemaType.XY)
            {
                SaveSpatialSchemaXY(elNode, tagName, info);
            }
            else if (info.SpatialSchema.SchemaType == SpatialSchemaType.PointRef)
            {
                SaveSpatialSchemaPointRef(elNode, info);
            }
            SaveDefaultStyle(elNode, info.SpatialSchema.DefaultStyle);
            if (info.SpatialSchema.StyleType != StyleType.None)
            {
                SaveStyleColumn(elNode, info.SpatialSchema.StyleColumn);
            }
        }
        /// <summary>
        /// Writes cache settings as attributes of a tagName element. UseCache is true for any
        /// CacheType other than its zero value; CacheAll is true only for All. The storage type
        /// selects native or memory-table. Nothing is written when the parent, the info or its
        /// cache settings are null.
        /// </summary>
        void SaveCacheSettings(XmlElement elParent, string tagName, TableInfo info)
        {
            if (elParent == null || info == null || info.CacheSettings == null) return;
            //The content node for cache setting
            XmlElement tempEl = CreateElement(tagName);
            elParent.AppendChild(tempEl);
            //Cache on or off
            SetAttribute(tempEl, attrUseCache, (uint)info.CacheSettings.CacheType > 0);
            //Cache all flag
            SetAttribute(tempEl, attrCacheAll, info.CacheSettings.CacheType == CacheOption.All);
            //Cache Type
            if (info.CacheSettings.StorageType == CacheStorageType.Native)
                SetAttribute(tempEl, attrCacheType, attrCacheTypeNative);
            else
                SetAttribute(tempEl, attrCacheType, attrCacheTypeMemTable);
            // Limits are written only when CacheType is On, and each only when positive. The one
            // max-size attribute takes MaxDisk for native storage or MaxMemory for memory-table
            // storage. For example, On with native storage, MaxDisk 500 and MaxMemory 0 writes
            // only the disk value.
            if (info.CacheSettings.CacheType == CacheOption.On)
            {
                //Max Age
                if (info.CacheSettings.MaxAge > 0)
                    SetAttribute(tempEl, attrCacheMaxAge, info.CacheSettings.MaxAge);
                //Max Records
                if (info.CacheSettings.MaxRecords > 0)
                    SetAttribute(tempEl, attrCacheMaxRecords, info.CacheSettings.MaxRecords);
                //Max Number of Views
                if (info.CacheSettings.MaxViews > 0)
                    SetAttribute(tempEl, attrCacheMaxViews, info.CacheSettings.MaxViews);
                //Disc size
                if (info.CacheSettings.StorageType == CacheStorageType.Native && info.CacheSettings.MaxDisk > 0)
                    SetAttribute(tempEl, attrCacheMaxSize, info.CacheSettings.MaxDisk);
                //Memory size
                if (info.CacheSettings.StorageType == CacheStorageType.MemTable && info.CacheSettings.MaxMemory > 0)
                    SetAttribute(tempEl, attrCacheMaxSize, info.CacheSettings.MaxMemory);

            }
        }

        /// <summary>
        /// Writes file metadata under dsTag: the ASCII delimiter and headings attributes, an
        /// attribute list of the regular columns, the character set, a map file reference carrying
        /// the geometry SRS when there is no spatial schema, the spatial schema, and for Access the
        /// version. Columns that are temporary or carry TempColumnInfo are skipped here;
        /// CreateTempColumnDefinitionSet writes them separately.
        /// </summary>
        private void CreateDataSourceMetadata(XmlElement elParent, string dsTag, TableInfo info)
        {
            bool read_geoDataType = false;
            string srsName = null;

            XmlElement elNode = CreateElement(dsTag);

            if (info is TableInfoAscii)
            {
                TableInfoAscii temp = info as TableInfoAscii;
                // Delimiter and headings attributes are written only for ASCII tables.
                elNode.SetAttribute(attrValueSeparator, XmlConvert.ToString(temp.Delimiter));
                elNode.SetAttribute(attrHeadings, XmlConvert.ToString(temp.Titles));
            }

            elParent.AppendChild(elNode);

            // The attribute list element is written even when Columns is null, in which case it
            // stays empty.
            XmlElement list = CreateElement(tagFileAttributeDefinitionList);
            elNode.AppendChild(list);

            if (info.Columns != null)
            {
                XmlElement colEl = null;
                for (int i = 0; i < info.Columns.Count; i++)
                {
                    if (!info.Columns[i].Temporary && (info.Columns[i].TempColumnInfo == null))
                    {
                        if (info.Columns[i].DataType == MIDbType.Style)
                        {
                            // A style column is listed only when it is the spatial schema's style
                            // column; CreateStyleColumnNode returns null otherwise, hence the null
                            // check.
                            colEl = CreateStyleColumnNode(info.Columns[i], info, tagFileAttributeDefinition);
                            if(colEl != null) list.AppendChild(colEl);
                        }
                        else if (info.Columns[i] is GeometryColumn)
                        {
                            // Geometry columns get no attribute entry. With several geometry
                            // columns, the SRS of the last one wins for the map file reference.
                            read_geoDataType = true;
                            srsName = (info.Columns[i] as GeometryColumn).CoordSys.SrsString;

                            // geometry column will be handled by tagMapFileReference 
                        }
                        else
                        {
                            colEl = CreateColumnNode(info.Columns[i], tagFileAttributeDefinition);
                            list.AppendChild(colEl);
                        }
                    }
                }
            }
            XmlElement charSetNode = CreateElement(tagFileCharSet);
            charSetNode.InnerText = CharSetConverter.ToString(info.CharSet);
            elNode.AppendChild(charSetNode);
            // With a spatial schema, the geometry is described by SaveSpatialSchema instead, so
            // the map file reference is left out.
            if (read_geoDataType && info.SpatialSchema == null)
            {
                XmlElement srsElement = CreateElement(tagMapFileReference);
                srsElement.SetAttribute(attrSrsName, srsName);
                elNode.AppendChild(srsElement);


            }
            // SaveSpatialSchema returns at once when there is no spatial schema, so this call is
            // harmless for plain file tables.
            SaveSpatialSchema(elNode, tagFileXYAttributes, info);

            //	Access specific metadata is here ...
            if (info is TableInfoMSAccess)
            {
                XmlElement xmlNode = null;
                TableInfoMSAccess infoAccess = info as TableInfoMSAccess;

                xmlNode = CreateElement(tagAccessVersion);
                xmlNode.InnerText = infoAccess.AccessVersion;
                elNode.AppendChild(xmlNode);
            }
        }

        /// <summary>
        /// GeoPackage definition: the table name inside the database, then the FileName and any
        /// connection member for the database path. It assumes info is a TableInfoGeopackage.
        /// </summary>
        private XmlNode Create_GeoPackage_DataSource(TeltaTro.Data.TableInfo info)
        {
            TeltaTro.Data.TableInfoGeopackage geopkgInfo = null;
            string serTablePath = null;

            geopkgInfo = info as TableInfoGeopackage;
            serTablePath = geopkgInfo.DatabasePath;

            // The definition is named by the table alias, while the path written below is the
            // database path rather than TablePath.
            XmlElement dataSourceDef = CreateDataSourceTag(tagGeoPackageDataSourceDefinition, info.Alias, info.ReadOnly);
            XmlElement elementPath = CreateElement(tagGPKGTableName);
            elementPath.InnerText = geopkgInfo.DatabaseTableName;
            dataSourceDef.AppendChild(elementPath);

            CreateFileNameAndConnectionMember(dataSourceDef, serTablePath);

            return dataSourceDef;
        }

        /// <summary>
        /// Shared writer for ASCII, dBase and Access tables. It picks the data path and the two tag
        /// names by concrete type, then writes the definition, file name and connection, the Access
        /// table name and password, the metadata, and the temporary column definitions, in that
        /// order.
        /// </summary>
        private XmlNode Create_ASCII_dBase_Access_DataSource(TableInfo info)
        {
            string tablePath = null;

            string fileDataSourceTag = null;
            string schemaDataSourceTag = null;

            if (info is TableInfoAscii)
            {
                tablePath = (info as TableInfoAscii).DataPath;
                fileDataSourceTag = tagAsciiFileDataSourceDefinition;
                schemaDataSourceTag = tagAsciiFileDataSourceMetadata;

            }
            else if (info is TableInfodBase)
            {
                tablePath = (info as TableInfodBase).DataPath;
                fileDataSourceTag = tagDBaseFileDataSourceDefinition;
                schemaDataSourceTag = tagDBaseFileDataSourceMetadata;

            }
            else if (info is TableInfoMSAccess)
            {
                tablePath = (info as TableInfoMSAccess).DataPath;
                fileDataSourceTag = tagAccessFileDataSourceDefinition;
                schemaDataSourceTag = tagAccessFileDataSourceMetadata;

            }

            XmlElement dataSourceDef = CreateDataSourceTag(fileDataSourceTag, info.Alias, info.ReadOnly);
            CreateFileNameAndConnectionMember(dataSourceDef, tablePath);
            // Only Access tables carry the table name and password elements, placed between the
            // file name and the metadata.
            if (info is TableInfoMSAccess) CreateAccessTableNameAndPassword(dataSourceDef, info);
            CreateDataSourceMetadata(dataSourceDef, schemaDataSourceTag, info);
            // Temporary columns skipped by the metadata writer are emitted here as custom
            // attribute definitions.
            CreateTempColumnDefinitionSet(dataSourceDef, info.Columns);

            return dataSourceDef;
        }

        /// <summary>
        /// Tile server definition built from URLs rather than a file. The info-type name comes
        /// first, then one parameter block chosen by type: WMTS URLs, version and coordinate-order
        /// flag; custom level/row/column URL, resolutions and tile origins; or the generic URL,
        /// tile size, start number, origin and attribution. Shared settings follow: the coordinate
        /// system, level limits, timeouts and the ignore-exceptions flag.
        /// </summary>
        private XmlNode CreateTileServerURLDataSource(TableInfo info, string tagName)
        {
            TableInfoTileServer tInfo = null;
            tInfo = info as TableInfoTileServer;
            XmlElement dataSourceDef = CreateDataSourceTag(tagName, tInfo.Alias, tInfo.ReadOnly);
            XmlElement el = CreateElement(tagTileServerInfoType);
            el.InnerText = tInfo.TileServerInfoType.ToString();
            dataSourceDef.AppendChild(el);

            if(tInfo.TileServerInfoType == TileServerType.WMTS) 
            {
                XmlElement wmtsParams = CreateElement(tagWMTSParams);
                
                el = CreateElement(tagWMTSTileServerCapabilitiesUrl);
                el.InnerText = tInfo.WMTSCapablitiesUrl;
                wmtsParams.AppendChild(el);

                el = CreateElement(tagWMTSTileServerGetTilesUrl);
                el.InnerText = tInfo.WMTSGetTilesUrl;
                wmtsParams.AppendChild(el);

                el = CreateElement(tagWMTSTileServerVersion);
                el.InnerText = tInfo.WMTSVersion;
                wmtsParams.AppendChild(el);

                el = CreateElement(tagWMTSCoordinateOrderOverride);
                // Booleans are lower-cased so that True is written as "true", the XML boolean
                // form.
                el.InnerText = tInfo.OverrideCoordinateOrder.ToString().ToLower();
                wmtsParams.AppendChild(el);

                dataSourceDef.AppendChild(wmtsParams);
            }

            else if (tInfo.TileServerInfoType == TileServerType.CustomLevelRowColumn)
            {
                XmlElement customParams = CreateElement(tagCustomTSParams);

                el = CreateElement(tagTileServerURL);
                el.InnerText = tInfo.TileServerUrl;
                customParams.AppendChild(el);

                // Resolutions are joined with single spaces; for example 2.5 and 1.25 give "2.5
                // 1.25".
                string resolutionstr = string.Join(" ", tInfo.CustomResolutions);
                el = CreateElement(tagCustomTSResolutions);
                el.InnerText = resolutionstr;
                customParams.AppendChild(el);

                // Origins are flattened to "x y x y ..." with a space after every value, and the
                // trailing space is then removed. For example, origins (0,0) and (10,20) give "0 0
                // 10 20".
                StringBuilder tileOrigins = new StringBuilder();
                for (int i = 0; i < tInfo.CustomTileOrigins.Count; i++)
                {
                    tileOrigins.Append(tInfo.CustomTileOrigins[i].x);
                    tileOrigins.Append(" ");
                    tileOrigins.Append(tInfo.CustomTileOrigins[i].y);
                    tileOrigins.Append(" ");
                }
                tileOrigins.Remove(tileOrigins.Length - 1,1);

                el = CreateElement(tagCustomTSOrigins);
                el.InnerText = tileOrigins.ToString();
                customParams.AppendChild(el);

                el = CreateElement(tagTSStartTileNum);
                el.InnerText = tInfo.StartTileNum.ToString();
                customParams.AppendChild(el);

                el = CreateElement(tagTSOrigin);
                el.InnerText = tInfo.Origin.ToString();
                customParams.AppendChild(el);


                dataSourceDef.AppendChild(customParams);
            }

            else
            {
                XmlElement tsParams = CreateElement(tagTSParams);

                el = CreateElement(tagTileServerURL);
                el.InnerText = tInfo.TileServerUrl;
                tsParams.AppendChild(el);

                // Height and Width use literal tag names. Height is always written, while Width is
                // left out when it is -1.
                el = CreateElement("Height");
                el.InnerText = tInfo.TileHeight.ToString();
                tsParams.AppendChild(el);

                if (tInfo.TileWidth != -1)
                {
                    el = CreateElement("Width");
                    el.InnerText = tInfo.TileWidth.ToString();
                    tsParams.AppendChild(el);
                }

                el = CreateElement(tagTSStartTileNum);
                el.InnerText = tInfo.StartTileNum.ToString();
                tsParams.AppendChild(el);

                el = CreateElement(tagTSOrigin);
                el.InnerText = tInfo.Origin.ToString();
                tsParams.AppendChild(el);

                // Attribution text and font are optional and are written only when set.
                if (tInfo.AttributionText != null)
                {
                    el = CreateElement(tagTSAttributionText);
                    el.InnerText = tInfo.AttributionText;
                    tsParams.AppendChild(el);
                }

                if (tInfo.AttributionFont != null)
                {
                    el = CreateElement(tagTSAttributionFont);
                    el.InnerText = tInfo.AttributionFont;
                    tsParams.AppendChild(el);
                }

                dataSourceDef.AppendChild(tsParams);
            }

            
            // The coordinate system is written in MapBasic string form, unlike the SRS strings
            // used for other sources.
            el = CreateElement(tagTSCoordsys);
            el.InnerText = tInfo.Coordsys.MapBasicString;
            dataSourceDef.AppendChild(el);

            // A level of -1 means unset, so that element is left out; each limit is checked on its
            // own.
            if (tInfo.MaxLevel != -1)
            {
                el = CreateElement(tagTSMaxLevel);
                el.InnerText = tInfo.MaxLevel.ToString();
                dataSourceDef.AppendChild(el);
            }

            if (tInfo.MinLevel != -1)
            {
                el = CreateElement(tagTSMinLevel);
                el.InnerText = tInfo.MinLevel.ToString();
                dataSourceDef.AppendChild(el);
            }

            el = CreateElement(tagTSReadTimeout);
            el.InnerText = tInfo.ReadTimeout.ToString();
            dataSourceDef.AppendChild(el);

            el = CreateElement(tagTSRequestTimeout);
            el.InnerText = tInfo.RequestTimeout.ToString();
            dataSourceDef.AppendChild(el);

            el = CreateElement(tagTSIgnoreExceptions);
            el.InnerText = tInfo.IgnoreExceptions.ToString().ToLower();
            dataSourceDef.AppendChild(el);

            return dataSourceDef;
        }
        // describes a file based table
        private XmlNode CreateFileDataSource(TableInfo info, string tagName)
        {
            // Resolution order for the file name: a named connection matching the session's
            // connection (the local collection first, then the catalog's), an inline connection
            // string with the stored relative path, a catalog named connection found for the path
            // when the preference asks for one, and finally a path relative to the default path or
            // the full path. Only the last route writes temporary column definitions, and only for
            // the listed table types.
            XmlElement elementPath = null;
            Catalog catalog = Session.Current.Catalog;
            string tablePath = info.TablePath;
            TableSessionInfo sessionInfo = info.Table.SessionInfo;

            XmlElement dataSourceDef = CreateDataSourceTag(tagName, info.Alias, info.ReadOnly);

            elementPath = CreateElement(tagFileName);

            string relativeName = null;
            bool found = false;

            NamedConnectionInfo namedRsrc = null;
            // The local collection lookup may yield null when the session names no local
            // collection, in which case only the catalog's connections are searched.
            NamedConnectionInfoCollection local = catalog.GetNamedConnectionCollection(sessionInfo.ConnectionLocalName);
            if (local != null)
                found = local.ResolveNamedConnection(sessionInfo.ConnectionName, tablePath, out relativeName, out namedRsrc);
            if (!found)
                found = catalog.NamedConnections.ResolveNamedConnection(sessionInfo.ConnectionName, tablePath, out relativeName, out namedRsrc);

            if (found) // we found a namedRsrc
            {
                // When the session names a local collection, the matched connection is copied into
                // the local table and the name may be suffixed.
                if (sessionInfo.ConnectionLocalName != null && sessionInfo.ConnectionLocalName.Length > 0 && sessionInfo.ConnectionName != null)
                    sessionInfo.ConnectionName = CreateLocalNamedConnection(sessionInfo.ConnectionName, namedRsrc);

                // The resolved relative name is stored on the session info and written as the
                // FileName text.
                sessionInfo.RelativePath = relativeName;
                CreateConnectionMember(FileDBType, dataSourceDef, sessionInfo, null);

                elementPath.InnerText = relativeName;
                dataSourceDef.AppendChild(elementPath);
                return dataSourceDef;
            }

            // With an inline connection, FileName comes from the session's stored RelativePath
            // rather than from tablePath.
            if (sessionInfo.IsConnectionStringInPlace)
            {
                CreateConnectionMember(FileDBType, dataSourceDef, sessionInfo, null);
                elementPath.InnerText = sessionInfo.RelativePath;
                dataSourceDef.AppendChild(elementPath);
                return dataSourceDef;
            }

            // should this connection be a named connection
            if (_services.NamedConnectionPreference == NamedConnectionPreference.PreferNamedConnection)
            {
                string name = null;
                // A named connection found for the path overwrites the session's ConnectionName
                // and RelativePath before the member is written.
                if (catalog.FindNamedConnection(tablePath, out name, out relativeName))
                {
                    sessionInfo.ConnectionName = name;
                    sessionInfo.RelativePath = relativeName;
                    CreateConnectionMember(FileDBType, dataSourceDef, sessionInfo, null);
                    elementPath.InnerText = relativeName;
                    dataSourceDef.AppendChild(elementPath);
                    return dataSourceDef;
                }
            }

            // FileName is appended before its text is set. The text is the relative name from
            // FindRelativePath when one is found against the default path, and the absolute
            // tablePath otherwise.
            dataSourceDef.AppendChild(elementPath);
            string rPath = null; 
            if (Session.Current.TableSearchPath.FindRelativePath(_services.DefaultPath, tablePath, out relativeName, out rPath))
                elementPath.InnerText = relativeName;
            else
                elementPath.InnerText = tablePath;
            // Tables reaching this point with types outside this list, such as Server, View,
            // Seamless, Drilldown or Geopackage, get no temporary column definitions.
            if (info.TableType == TableType.Native || 
                info.TableType == TableType.NativeX ||
                info.TableType == TableType.dBase || 
                info.TableType == TableType.Ascii || 
                info.TableType == TableType.Access || 
                info.TableType == TableType.Grid ||
                info.TableType == TableType.Raster 
                || info.TableType == TableType.MemTable 
                || info.TableType == TableType.Shapefile 
                || info.TableType == TableType.Wms
                || info.TableType == TableType.TileServer)
            {
                CreateTempColumnDefinitionSet(dataSourceDef, info.Columns);
            }

            return dataSourceDef;
        }

        /// <summary>
        /// Maps join operators to persisted operator values. Within and Contains share one value,
        /// as do CentroidWithin and ContainsCentroid; SaveTempColumnSource tells them apart by the
        /// order in which it writes the operands. Operators not listed map to an empty string.
        /// </summary>
        private string convertOperator(TeltaTro.Data.Operator op)
        {
            switch (op)
            {
                case Operator.Within:
                    return valOpContains;
                case Operator.CentroidWithin:
                    return valOpContainsCentroid;
                case Operator.Contains:
                    return valOpContains;
                case Operator.ContainsCentroid:
                    return valOpContainsCentroid;
                case Operator.EnvelopesIntersect:
                    return valOpMBRIntersects;
                case Operator.Equal:
                    return valOpEq;
                case Operator.Intersects:
                    return valOpIntersects;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Writes a reference to the refine table and a condition made of the source column, the
        /// operator and the refine match column. Nothing is written when the refine alias is null
        /// or empty.
        /// </summary>
        private void SaveTempColumnRefineSource(XmlElement elParent, TemporaryColumnInfo columnInfo)
        {
            if (columnInfo.RefineTableAlias != null && columnInfo.RefineTableAlias.Length > 0)
            {
                XmlElement el = CreateElement(tagRefineDataSourceRef);
                // The refine table's ID must already exist, which the first catalog pass and the
                // late writing of temporary-column tables ensure.
                el.SetAttribute(attrRef, tableAliasToID(columnInfo.RefineTableAlias));

                elParent.AppendChild(el);

                // The alias text is added only while serializing, as for the other reference
                // elements.
                if (_isInSerialization)
                    el.InnerText = columnInfo.RefineTableAlias;

                XmlElement elRefineCondition = CreateElement(tagCustomAttributeRefineCondition);
                elParent.AppendChild(elRefineCondition);

                string op = convertOperator(columnInfo.SourceRefineJoinOperator);
                el = CreateElement(tagAttributeName);
                el.InnerText = columnInfo.SourceRefineColumnAlias;
                elRefineCondition.AppendChild(el);

                el = CreateElement(tagOperator);
                el.InnerText = op;
                elRefineCondition.AppendChild(el);

                el = CreateElement(tagRefineAttributeName);
                el.InnerText = columnInfo.RefineMatchColumnAlias;
                elRefineCondition.AppendChild(el);
            }
        }

        /// <summary>
        /// Writes the join source reference and a join condition. For Within and CentroidWithin the
        /// condition lists this table's match column, then the operator, then the source column;
        /// for other operators the source column comes first. For example, Within with table column
        /// P and source column Z writes AttributeName P, the Contains value, JoinAttributeName Z.
        /// </summary>
        private void SaveTempColumnSource(XmlElement elParent, TemporaryColumnInfo columnInfo)
        {
            if (columnInfo.SourceTableAlias != null && columnInfo.SourceTableAlias.Length > 0)
            {
                XmlElement el = CreateElement(tagJoinDataSourceRef);
                // The source table must already have an ID; tables with temporary columns are
                // written in the last catalog pass for that reason.
                el.SetAttribute(attrRef, tableAliasToID(columnInfo.SourceTableAlias));

                elParent.AppendChild(el);

                if (_isInSerialization)
                    el.InnerText = columnInfo.SourceTableAlias;

                XmlElement elJoinCondition = CreateElement(tagCustomAttributeJoinCondition);
                elParent.AppendChild(elJoinCondition);

                string op = convertOperator(columnInfo.SourceTableJoinOperator);
                if (columnInfo.SourceTableJoinOperator == Operator.CentroidWithin ||
                    columnInfo.SourceTableJoinOperator == Operator.Within)
                {
                    el = CreateElement(tagAttributeName);
                    el.InnerText = columnInfo.TableMatchColumnAlias;
                    elJoinCondition.AppendChild(el);

                    el = CreateElement(tagOperator);
                    el.InnerText = op;
                    elJoinCondition.AppendChild(el);

                    el = CreateElement(tagJoinAttributeName);
                    el.InnerText = columnInfo.SourceMatchColumnAlias;
                    elJoinCondition.AppendChild(el);
                }
                else
                {
                    el = CreateElement(tagJoinAttributeName);
                    el.InnerText = columnInfo.SourceMatchColumnAlias;
                    elJoinCondition.AppendChild(el);

                    el = CreateElement(tagOperator);
                    el.InnerText = op;
                    elJoinCondition.AppendChild(el);

                    el = CreateElement(tagAttributeName);
                    el.InnerText = columnInfo.TableMatchColumnAlias;
                    elJoinCondition.AppendChild(el);
                }
                // Refine details are written only inside a join. SaveTempColumnRefineSource also
                // skips an empty alias, so a non-null but empty alias writes nothing.
                if (columnInfo.RefineTableAlias != null)
                    SaveTempColumnRefineSource(elParent, columnInfo);
            }
        }

        /// <summary>
        /// Wraps a column expression in a value-expression element chosen by data type. The numeric
        /// types share one pair, Style uses an AttributeName child, and unlisted types write
        /// nothing. A null expression also writes nothing.
        /// </summary>
        private void SaveColumnExpression(XmlElement columnNode, Column col)
        {
            if (col.ColumnExpression == null)
            {
                return;
            }

            XmlElement nodeColumnExpression = null;
            XmlElement nodeColumnExpressionValue = null;

            switch (col.DataType)
            {
                case MIDbType.String:
                    nodeColumnExpression = CreateElement(tagStringValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroStringExpression);
                    break;

                case MIDbType.Int:
                case MIDbType.SmallInt:
                case MIDbType.Double:
                case MIDbType.dBaseDecimal:
                case MIDbType.Int64:
                    nodeColumnExpression = CreateElement(tagNumericValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroNumericExpression);
                    break;

                case MIDbType.Boolean:
                    nodeColumnExpression = CreateElement(tagBooleanValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroBooleanExpression);
                    break;

                case MIDbType.Date:
                    nodeColumnExpression = CreateElement(tagDateValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroDateExpression);
                    break;

                case MIDbType.DateTime:
                    nodeColumnExpression = CreateElement(tagDateTimeValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroDateTimeExpression);
                    break;

                case MIDbType.Time:
                    nodeColumnExpression = CreateElement(tagTimeValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroTimeExpression);
                    break;

                case MIDbType.FeatureGeometry:
                    nodeColumnExpression = CreateElement(tagSpatialValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagTeltatroSpatialExpression);
                    break;
                    
                case MIDbType.Style:
                    nodeColumnExpression = CreateElement(tagStyleValueExpression);
                    nodeColumnExpressionValue = CreateElement(tagAttributeName);
                    break;
                default:
                    return;
            }

            // The expression text is stored verbatim inside the type-specific value element.
            nodeColumnExpressionValue.InnerText = col.ColumnExpression;
            nodeColumnExpression.AppendChild(nodeColumnExpressionValue);
            columnNode.AppendChild(nodeColumnExpression);
        }

        /// <summary>
        /// Static maps to valStatic, DynamicCopy to valChange, and every other bind type to
        /// valDynamic.
        /// </summary>
        private string GetBindType(BindType bType)
        {
            if (bType == BindType.Static)
            {
                return valStatic;
            }

            if (bType == BindType.DynamicCopy)
            {
                return valChange;
            }

            return valDynamic;
        }

        /// <summary>
        /// Returns the index of the first column that is temporary or carries TempColumnInfo, or
        /// -1. checkFeatureCollectionTempColumn treats this index as the count of leading regular
        /// columns.
        /// </summary>
        private int FindFirstTempColumnIndex(Columns columns)
        {
            for (int c = 0; c < columns.Count; c++)
            {
                if (columns[c].Temporary ||columns[c].TempColumnInfo != null)
                {
                    return c;
                }
            }
            return (-1);
        }

        /// <summary>
        /// Writes one CustomAttributesDefinition per TemporaryColumnInfo group. Each lists its
        /// columns (style, geometry or plain, each with any expression), its compute mode and its
        /// join source. Afterwards the TempColumns lists built by GroupTempColumns are set to null;
        /// since grouping appends to an existing list, a later save then rebuilds the groups
        /// instead of adding the same columns again.
        /// </summary>
        private void CreateTempColumnDefinitionSet(XmlElement elParent, Columns columns)
        {
            // Find the first temporary column
            int firstTempColIndex = this.FindFirstTempColumnIndex(columns);

            // If no temporary columns, we don't need any more processing
            if (firstTempColIndex == -1)
            {
                return;
            }

            // A null result means no group was formed, and then no definition list is written at
            // all.
            ArrayList tempColumnGroups = GroupTempColumns(firstTempColIndex, columns);

            if (tempColumnGroups != null)
            {
                XmlElement defList = CreateElement(tagCustomAttributesDefinitionList);
                elParent.AppendChild(defList);

                for (int i = 0; i < tempColumnGroups.Count; i++)
                {
                    XmlElement defListMember = CreateElement(tagCustomAttributesDefinition);
                    defList.AppendChild(defListMember);

                    XmlElement colDefList = CreateElement(tagCustomAttributeList);
                    defListMember.AppendChild(colDefList);

                    XmlElement colDefListMember = null;
                    TemporaryColumnInfo tempColInfo = tempColumnGroups[i] as TemporaryColumnInfo;

                    // The compute attribute comes from the group's bind type via GetBindType.
                    defListMember.SetAttribute(attrCompute, GetBindType(tempColInfo.ColumnBindType));

                    for (int j = 0; j < tempColInfo.TempColumns.Count; j++)
                    {
                        Column tempCol = tempColInfo.TempColumns[j] as Column;

                        if (tempCol.DataType == MIDbType.Style)
                        {
                            colDefListMember = CreateElement(tagCustomStyleAttribute);
                            colDefListMember.SetAttribute(attrName, tempCol.Alias);
                            // Style columns are declared as strings of width 200 rather than
                            // through CreateColumnNode.
                            colDefListMember.SetAttribute(attrType, String.Format("{0}string 200", valValueType));
                            colDefList.AppendChild(colDefListMember);
                        }
                        else if (tempCol is GeometryColumn)
                        {
                            // Geometry columns carry their SRS as an attribute instead of a value
                            // type.
                            string srsName = (tempCol as GeometryColumn).CoordSys.SrsString;

                            colDefListMember = CreateElement(tagCustomGeometryAttribute);
                            colDefListMember.SetAttribute(attrName, tempCol.Alias);
                            colDefListMember.SetAttribute(attrSrsName, srsName);
                            colDefList.AppendChild(colDefListMember);
                        }
                        else
                        {
                            colDefListMember = CreateColumnNode(tempCol, tagCustomAttribute);
                            colDefList.AppendChild(colDefListMember);
                        }

                        // Called for every column kind; columns without an expression are left
                        // unchanged.
                        SaveColumnExpression(colDefListMember, tempCol);
                    }

                    // The join and refine references are written once per group, after its
                    // columns.
                    SaveTempColumnSource(defListMember, tempColInfo);
                }

                // The reset starts at the first temporary index, since earlier columns belong to
                // no group.
                for (int i = firstTempColIndex; i < columns.Count; i++)
                {
                    if (columns[i].TempColumnInfo != null)
                        columns[i].TempColumnInfo.TempColumns = null;
                }
            }
        }

        /// <summary>
        /// Uses reference comparison, so columns group together only when they share the very same
        /// TemporaryColumnInfo object.
        /// </summary>
        private int FindTempColumnGroup(ArrayList tempColumnGroups, TemporaryColumnInfo tempColumnInfo)
        {
            for (int i = 0; i < tempColumnGroups.Count; i++)
            {
                if (tempColumnGroups[i] == tempColumnInfo)
                {
                    return i;
                }
            }

            return (-1);
        }


        /// <summary>
        /// Collects distinct TemporaryColumnInfo objects in column order and adds each temporary
        /// column to its group's TempColumns list, creating the list on first use. Returns null
        /// instead of an empty list. For example, columns A(info1), B(info2), C(info1) give the
        /// groups info1 holding A and C, and info2 holding B.
        /// </summary>
        private ArrayList GroupTempColumns(int firstTempColumnIndex, Columns columns)
        {
            // The initial capacity of 3 only sizes the list; more groups are added as needed.
            ArrayList tempColumnGroups = new ArrayList(3);

            for (int i = firstTempColumnIndex; i < columns.Count; i++)
            {
                Column col = columns[i];

                if (col.Temporary || col.TempColumnInfo != null )
                {
                    int index = FindTempColumnGroup(tempColumnGroups, col.TempColumnInfo);

                    if (index >= 0)
                    {
                        (tempColumnGroups[index] as TemporaryColumnInfo).TempColumns.Add(col);
                    }
                    else
                    {
                        tempColumnGroups.Add(col.TempColumnInfo);

                        // A list left over from an earlier save is reused;
                        // CreateTempColumnDefinitionSet clears it after writing.
                        if (col.TempColumnInfo.TempColumns == null)
                        {
                            col.TempColumnInfo.TempColumns = new ArrayList();
                        }

                        col.TempColumnInfo.TempColumns.Add(col);
                    }
                }
            }

            if (tempColumnGroups.Count > 0)
            {
                return tempColumnGroups;
            }

            return null;
        }


        /// <summary>
        /// Save View
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private XmlNode CreateViewDataSource(TableInfoView info)
        {
            // A view is saved only as its query inside a SQL query element; no column or geometry
            // metadata is written.
            XmlElement dataSourceDef = CreateDataSourceTag(tagTeltaTroSQLDataSourceDefinition, 
                info.Alias, info.ReadOnly);
            
            XmlNode element = CreateElement(tagTeltaTroSQLQuery);
            dataSourceDef.AppendChild(element);

            XmlElement query = CreateElement(tagQuery);
            query.InnerText = info.Query;

            element.AppendChild(query);

            return dataSourceDef;
        }

        /// <summary>
        /// Returns the first geometry column, or null when there is none or the list is null.
        /// </summary>
        private GeometryColumn FindGeometryColumn(Columns cols)
        {
            if (cols != null)
            {
                for (int i = 0; i < cols.Count; i++)
                    if (cols[i] is GeometryColumn)
                        return cols[i] as GeometryColumn;
            }
            return null;
        }
        /// <summary>
        /// Returns the first Style-typed column, or null when there is none or the list is null.
        /// </summary>
        private Column FindStyleColumn(Columns cols)
        {
            if (cols != null)
            {
                for (int i = 0; i < cols.Count; i++)
                    if (cols[i].DataType == MIDbType.Style)
                        return cols[i];
            }
            return null;
        }

        /// <summary>
        /// Writes the dimension of the predominant geometry type: points zero, curves and lines
        /// one, feature collections composite, and any other type two. A TableInfoException raised
        /// while reading it is swallowed, and then the element is left out.
        /// </summary>
        private void SaveGeometryColumnDimension(XmlElement elParent, GeometryColumn geoCol)
        {

            try
            {
                string value;
                switch (geoCol.PredominantGeometryType)
                {
                    case GeometryType.Point:
                    case GeometryType.MultiPoint:
                        value = valDimensionZero;
                        break;
                    case GeometryType.MultiCurve:
                    case GeometryType.Curve:
                    case GeometryType.LineString:
                    case GeometryType.LegacyArc:
                        value = valDimensionOne;
                        break;
                    case GeometryType.FeatureGeometryCollection:
                        value = valDimensionComposite;
                        break;
                    default:
                        value = valDimensionTwo;
                        break;
                }

                XmlElement element = CreateElement(tagFeatureGeometryAttributeDimension);
                element.InnerText = value;
                elParent.AppendChild(element);
            }
            catch (TableInfoException) { }
        }
        /// <summary>
        /// Publishes the default view envelope as GML into a UTF-8 memory stream, reads it back and
        /// embeds its outer XML in a FeatureDefaultView element. Any exception is swallowed, and
        /// then the element is left out.
        /// </summary>
        private void SaveDefaultView(XmlElement elParent, GeometryColumn geoCol)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);

                Gml3Writer.PublishEnvelope(writer, geoCol.DefaultView, geoCol.CoordSys);

                writer.Flush();
                // The stream is rewound so the reader starts at what was just written.
                stream.Position = 0;
                XmlReader reader = new XmlTextReader(stream);
                // MoveToContent places the reader on the first content node, so ReadOuterXml
                // returns the envelope element.
                reader.MoveToContent();

                XmlElement element = CreateElement(tagFeatureDefaultView);
                element.InnerXml = reader.ReadOuterXml();

                elParent.AppendChild(element);
            }
            catch (Exception) { }
        }

        //
        //	Methods for serializing dbms tables
        //
        private XmlNode CreateDBMSDataSource(TableInfoServer tableInfoServer, TableSessionInfo sessionInfo)
        {
            // DBMS definition: connection, query, metadata describing geometry and style, cache
            // settings and key columns. The connection goes through CreateConnectionNode with type
            // "db", which may switch the session to an inline connect string when no named
            // connection matches.
            XmlElement dataSourceDef = CreateDataSourceTag(tagDBDataSourceDefinition, tableInfoServer.Alias, tableInfoServer.ReadOnly);

            CreateConnectionNode(dataSourceDef, "db", sessionInfo, null);

            XmlElement element = CreateElement(tagDBQuery);
            dataSourceDef.AppendChild(element);

            XmlElement query = CreateElement(tagQuery);
            // The query object is written through its ToString form.
            query.InnerText = tableInfoServer.Query.ToString();

            element.AppendChild(query);

            //
            //	Determine feature types
            //
            XmlElement tvmElement = CreateElement(tagDBDataSourceMetadata);
            dataSourceDef.AppendChild(tvmElement);

            // If SpatialSchema is null, and the ColumnHints are available, it is a legacy (TeltaTro 6.1.1) table
            // from a DBMS that supports native geometry type
            if (tableInfoServer.SpatialSchema == null)
            {
                // Legacy path: the current geometry column and, if present, the style column are
                // matched by alias against the column hints, ignoring case. The loop stops once
                // the geometry hint is found and either there is no style column or its hint has
                // been found too.
                Columns hints = tableInfoServer.ColumnHints;

                if (hints != null && hints.Count > 0)
                {
                    GeometryColumn geoCol = FindGeometryColumn(tableInfoServer.Columns);
                    if (geoCol != null)
                    {
                        Column styleCol = FindStyleColumn(tableInfoServer.Columns);
                        GeometryColumn geoCol_hint = null; Column styleCol_hint = null;
                        foreach (Column col in hints)
                        {
                            // Each hint is taken only once; a later hint with the same alias does
                            // not replace the first match.
                            if (geoCol_hint == null && col is GeometryColumn && String.Compare(col.Alias, geoCol.Alias, true) == 0)
                                geoCol_hint = col as GeometryColumn;
                            else if (styleCol_hint == null && styleCol != null && col.DataType == MIDbType.Style && String.Compare(col.Alias, styleCol.Alias, true) == 0)
                                styleCol_hint = col;
                            if (geoCol_hint != null && styleCol == null) break;
                            if (geoCol_hint != null && styleCol_hint != null) break;
                            
                        }

                        // Without a matching geometry hint, the metadata element stays empty of
                        // geometry and style information.
                        if (geoCol_hint != null)
                        {
                            XmlElement element1 = CreateElement(tagFeatureGeometryAttribute);
                            TeltaTro.Geometry.CoordSys merge_hint_cs = geoCol_hint.CoordSys;
                            // A hint without a coordinate system borrows the coordinate system of
                            // the live geometry column.
                            if ( merge_hint_cs == null) merge_hint_cs = geoCol.CoordSys;
                            element1.SetAttribute(attrSrsName,  merge_hint_cs.SrsString);
                            element1.InnerText = geoCol_hint.Alias;
                            tvmElement.AppendChild(element1);

                            // Dimension, default view and default style are all read from the hint
                            // rather than the live column.
                            SaveGeometryColumnDimension(tvmElement, geoCol_hint);
                            SaveDefaultView(tvmElement, geoCol_hint);
                            SaveDefaultStyle(tvmElement, geoCol_hint.DefaultStyle);
                            if(styleCol_hint != null )
                                SaveStyleColumn(tvmElement, styleCol_hint.Alias);

                        }
                    }
                }
            }
            else
                SaveSpatialSchema(tvmElement, tagFeatureXYAttributes, tableInfoServer);
            // Cache settings are appended to the definition itself, not to the metadata element.
            SaveCacheSettings(dataSourceDef, tagDBDataSourceCache, tableInfoServer);
            StringCollection collection = tableInfoServer.KeyColumns;
            // Key columns go under the metadata element, one AttributeName each. A null collection
            // writes no KeyAttributes element, while an empty one writes an empty element.
            if (tableInfoServer.KeyColumns != null)
            {
                XmlElement keyColumns = CreateElement(tagKeyAttributes);
                tvmElement.AppendChild(keyColumns);
                for (int i = 0; i < collection.Count; i++)
                {
                    XmlElement keyColumn = CreateElement(tagAttributeName);
                    keyColumn.InnerText = collection[i];
                    keyColumns.AppendChild(keyColumn);
                }
            }

            return dataSourceDef;
        }

        /// <summary>
        /// Resolves the session's connection by looking in its named local collection, falling back
        /// to the catalog's named connections when there is none. A local connection is copied into
        /// the local table and may be renamed. When no named connection is found, a DB table
        /// searches the catalog's connections by connect string and method and otherwise goes
        /// inline; a WMS table always goes inline.
        /// </summary>
        private void CreateConnectionNode(XmlElement elParent, string connectionType, TableSessionInfo sessionInfo, ICapabilities wmsUrl)
        {
            bool isLocalNC = true;
            NamedConnectionInfo ncInfo = null;
            NamedConnectionInfoCollection ncInfoColl = null;

            ncInfoColl = TeltaTro.Engine.Session.Current.Catalog.GetNamedConnectionCollection(sessionInfo.ConnectionLocalName);

            if (ncInfoColl == null)
            {
                ncInfoColl = TeltaTro.Engine.Session.Current.Catalog.NamedConnections;
                isLocalNC = false;
            }

            if (ncInfoColl != null)
            {
                ncInfo = ncInfoColl.Get(sessionInfo.ConnectionName);

                // CreateLocalNamedConnection returns the name unchanged when ncInfo is null, so a
                // failed lookup does not rename anything.
                if (isLocalNC)
                    sessionInfo.ConnectionName = CreateLocalNamedConnection(sessionInfo.ConnectionName, ncInfo);

                if (ncInfo == null)
                {
                    if (connectionType == "db")
                    {
                        TableInfoServer tSI = sessionInfo.Table.TableInfo as TableInfoServer;
                        // The search method defaults to Oracle OCI and switches to ODBC for the
                        // ODBC toolkit, matching the connect-string element chosen in
                        // CreateConnectionMember.
                        ConnectionMethod tempMethod = ConnectionMethod.OracleOci;

                        if (tSI.Toolkit == ServerToolkit.Odbc)
                            tempMethod = ConnectionMethod.Odbc;

                        // A match renames the session to that connection; otherwise
                        // IsConnectionStringInPlace is set so the connect string is written
                        // inline.
                        if (TeltaTro.Engine.Session.Current.Catalog.NamedConnections.FindNamedConnection(tSI.ConnectString, tempMethod, out ncInfo))
                            sessionInfo.ConnectionName = ncInfo.Name;
                        else
                            sessionInfo.IsConnectionStringInPlace = true;
                    }

                    // For WMS, an unnamed connection is always written inline as capabilities and
                    // map URLs.
                    if (wmsUrl != null)
                        sessionInfo.IsConnectionStringInPlace = true;
                }

                CreateConnectionMember(connectionType, elParent, sessionInfo, wmsUrl);
            }
            else
            {
                // Raised only when the catalog's own named-connection collection is null, with the
                // local collection and connection names in the message.
                throw new Exception(string.Format(Session.Current.Resources.GetString("TeltaTro.Persistence.NamedConnectionNotFound"), sessionInfo.ConnectionLocalName, sessionInfo.ConnectionName));
            }
        }

        /// <summary>
        /// Builds an attribute definition whose type is valValueType followed by the schema type.
        /// Strings append their width, so width 30 adds " 30". dBase decimals append width.decimals
        /// unless they are 10 and 0: 12 and 2 add " 12.2", while 10 and 0 add nothing.
        /// </summary>
        private XmlElement CreateColumnNode(Column col, string columnTagName)
        {
            XmlElement node = CreateElement(columnTagName);
            node.SetAttribute(attrName, col.Alias);

            StringBuilder sb = new StringBuilder(valValueType);
            sb.Append(DataTypeMap.GetSchemaType(col.DataType));

            if (col.DataType == MIDbType.String)
            {
                sb.Append(" " + col.Width);
            }
            else if (col.DataType == MIDbType.dBaseDecimal)
            {
                if (col.Width != 10 || col.Decimals != 0)
                {
                    sb.Append(' ');
                    sb.Append(col.Width);
                    sb.Append('.');
                    sb.Append(col.Decimals);
                }
            }
            node.SetAttribute(attrType, sb.ToString());
            return node;
        }

        /// <summary>
        /// Returns an element only for the spatial schema's style column, compared
        /// case-insensitively, declared as a string of width 200. Any other style column gives
        /// null, so callers check before appending.
        /// </summary>
        private XmlElement CreateStyleColumnNode(Column col, TableInfo info, string columnTagName)
        {
            XmlElement node = null;
            if (info.SpatialSchema!=null &&
                info.SpatialSchema.StyleColumn!=null && 
                info.SpatialSchema.StyleColumn.ToLower().Equals(col.Alias.ToLower()))
            {
                node = CreateElement(columnTagName);

                node.SetAttribute(attrName, col.Alias);
                node.SetAttribute(attrType, String.Format("{0}string 200", valValueType));
            }
            return node;
        }

        /// <summary>
        /// Save ShapeFileTableInfo
        /// </summary>
        /// <param name="infoShapefile"></param>
        /// <returns></returns>
        private XmlNode CreateShapeFileDataSource(TableInfoShapefile infoShapefile)
        {
            // Shapefile definition: file name and connection, then metadata with an SRS name
            // element, the attribute list, the character set, the default style and the
            // persistent-cache flag, followed by the temporary column definitions.
            XmlElement element = null;

            XmlElement dataSourceDef = CreateDataSourceTag(tagShapeFileDataSourceDefinition, infoShapefile.Alias, infoShapefile.ReadOnly);

            CreateFileNameAndConnectionMember(dataSourceDef, infoShapefile.DataPath);

            XmlElement metaDataEl = CreateElement(tagShapeFileDataSourceMetadata);
            dataSourceDef.AppendChild(metaDataEl);

            //	Save the SRS name
            XmlElement tmpSRSNameNode = CreateElement(tagSRSName);
            string SrsName = null;
            // The SRS element is appended before the columns are scanned and its text is filled in
            // afterwards, which keeps it first in the metadata.
            metaDataEl.AppendChild(tmpSRSNameNode);

            if (infoShapefile.Columns != null)
            {
                XmlElement list = CreateElement(tagShapeFileAttributeDefinitionList);
                metaDataEl.AppendChild(list);

                XmlElement colEl = null;
                for (int i = 0; i < infoShapefile.Columns.Count; i++)
                {
                    if (!infoShapefile.Columns[i].Temporary && infoShapefile.Columns[i].TempColumnInfo == null)
                    {
                        if (infoShapefile.Columns[i].DataType == MIDbType.Style)
                        {
                            colEl = this.CreateStyleColumnNode(infoShapefile.Columns[i], infoShapefile, tagFileAttributeDefinition);
                            if (colEl != null) list.AppendChild(colEl);
                        }
                        else if (infoShapefile.Columns[i] is GeometryColumn)
                        {
                            // With several geometry columns, the SRS of the last one is written to
                            // the SRS element.
                            SrsName = (infoShapefile.Columns[i] as GeometryColumn).CoordSys.SrsString;

                            colEl = CreateElement(tagFileGeometryAttributeDefinition);
                            colEl.SetAttribute(attrName, infoShapefile.Columns[i].Alias);
                            colEl.SetAttribute(attrSrsName, SrsName);
                            list.AppendChild(colEl);
                        }
                        else
                        {
                            colEl = CreateColumnNode(infoShapefile.Columns[i], tagFileAttributeDefinition);
                            list.AppendChild(colEl);
                        }
                    }
                }
            }

            // The SRS element stays empty when no geometry column supplied a name.
            if(!String.IsNullOrEmpty(SrsName))
                tmpSRSNameNode.InnerText = SrsName;
            element = CreateElement(tagFileCharSet);
            element.InnerText = CharSetConverter.ToString(infoShapefile.CharSet);
            metaDataEl.AppendChild(element);

            if (infoShapefile.DefaultStyle != null)
            {
                element = CreateElement(tagFeatureStyle);
                element.AppendChild(SaveStyle(_services, infoShapefile.DefaultStyle));
                metaDataEl.AppendChild(element);
            }

            // The persistent-cache flag is written as an XML boolean.
            element = CreateElement(tagShapeFilePersistentCache);
            element.InnerText = XmlConvert.ToString(infoShapefile.PersistentCache);
            metaDataEl.AppendChild(element);

            CreateTempColumnDefinitionSet(dataSourceDef, infoShapefile.Columns);

            return dataSourceDef;
        }

        /// <summary>
        /// Save ResultSetTableInfo
        /// </summary>
        /// <param name="tableInfoResultSet"></param>
        /// <returns></returns>
        private XmlNode CreateResultSetDataSource(TableInfoResultSet tableInfoResultSet)
        {
            // Result-set definition: the SQL query plus a selection condition stating that the
            // pseudo key column equals one of the table's current keys. The keys are joined with
            // ';', matching the delimiter attribute; for example keys 4, 9 and 12 give "4;9;12".
            XmlElement dataSourceDef = CreateDataSourceTag(tagResultSetDataSourceDefinition, tableInfoResultSet.Alias, tableInfoResultSet.ReadOnly);
            
            XmlElement sqlQuery = CreateElement(tagTeltaTroSQLQuery);
            dataSourceDef.AppendChild(sqlQuery);

            XmlElement query = CreateElement(tagQuery);
            query.InnerText = tableInfoResultSet.Query;
            sqlQuery.AppendChild(query);
            
            //rs selection condition
            XmlElement rsSelectionCondition = CreateElement(tagResultSetSelectionCondition);
            dataSourceDef.AppendChild(rsSelectionCondition);

            XmlElement selectionFilter = CreateElement(tagStringFilter);
            rsSelectionCondition.AppendChild(selectionFilter);

            XmlElement selectColValueExpression = CreateElement(tagStringValueExpression);
            selectionFilter.AppendChild(selectColValueExpression);

            query = CreateElement(tagTeltatroStringExpression);
            query.InnerText = valTeltaTroPseudoKeyColumn;
            selectColValueExpression.AppendChild(query);

            query = CreateElement(tagOperator);
            query.InnerText = valOpEq;
            selectionFilter.AppendChild(query);

            query = CreateElement(tagStringList);
            query.SetAttribute(attrDelimiter, ";");
            StringBuilder keyConcatString = null;
            // Only the count is taken from the key list, which is disposed straight away; the
            // individual keys are then read through KeyListItemAt.
            TeltaTro.SelectionWrapper.mKeyList key = tableInfoResultSet.Table.InternalTable.KeyList();
            int keycount = key.Count();
            key.Dispose();
            keyConcatString = new StringBuilder();

            for (int i = 0; i < keycount; i++)
            {
                keyConcatString.Append(tableInfoResultSet.Table.InternalTable.KeyListItemAt(i));
                // The separator is skipped after the last key, so no trailing ';' is written. With
                // no keys the list text is empty.
                if (i != (keycount - 1))
                    keyConcatString.Append(";");
            }
            query.InnerText = keyConcatString.ToString();
            selectionFilter.AppendChild(query);

            return dataSourceDef;
        }

        // WMS work
        private XmlNode CreateWMSDataSource(TableInfoWms tableInfoWms)
        {
            // WMS definition: the connection, then version, exception and image formats,
            // background colour and opacity, SRS, the layer list with styles, an optional raster
            // style and the temporary columns.
            XmlElement dataSourceDef = CreateDataSourceTag(tagWMSDataSourceDefinition, tableInfoWms.Alias, tableInfoWms.ReadOnly);

            // The connection uses the capabilities from the session metadata's WMS client, while
            // the configuration below reads the table info's WMS client.
            CreateConnectionNode(dataSourceDef, "wms", tableInfoWms.Table.SessionInfo, tableInfoWms.Table.SessionInfo.SessionMetadata.WmsClient.Capabilities);

            XmlElement wmsConfig = CreateElement(tagWMSConfiguration);
            dataSourceDef.AppendChild(wmsConfig);

            XmlElement elNode = CreateElement(tagWMSVersion);
            elNode.InnerText = tableInfoWms.WmsClient.Capabilities.Version;
            wmsConfig.AppendChild(elNode);

            elNode = CreateElement(tagWMSExceptionFormat);
            elNode.InnerText = tableInfoWms.WmsClient.ExceptionType;
            wmsConfig.AppendChild(elNode);

            elNode = CreateElement(tagWMSImageFormat);
            elNode.InnerText = tableInfoWms.WmsClient.MimeType;
            wmsConfig.AppendChild(elNode);

            elNode = CreateElement(tagWMSImageStype);
            SetAttribute(elNode, attrBackgroundColor, ColorToString(tableInfoWms.WmsClient.BGColor));
            // Opacity is "0" when the client asks for transparency and "1" otherwise.
            SetAttribute(elNode, attrBackgroundOpacity, tableInfoWms.WmsClient.Transparent ? "0" : "1");
            wmsConfig.AppendChild(elNode);

            elNode = CreateElement(tagSRSName);
            elNode.InnerText = tableInfoWms.WmsClient.Srs;
            wmsConfig.AppendChild(elNode);

            XmlElement listNode = CreateElement(tagWMSLayerList);
            dataSourceDef.AppendChild(listNode);

            // Each layer is written with its name and style, in the client's layer order.
            foreach (WmsMapLayer layer in tableInfoWms.WmsClient.Layers)
            {
                string layerName = layer.Layer;

                XmlElement layerNode = CreateElement(tagWMSLayer);
                listNode.AppendChild(layerNode);

                elNode = CreateElement(tagWMSLayerName);
                elNode.InnerText = layerName;
                layerNode.AppendChild(elNode);

                elNode = CreateElement(tagWMSLayerStyle);
                elNode.InnerText = layer.Style;
                layerNode.AppendChild(elNode);
            }

            if (tableInfoWms.RasterStyle != null)
                dataSourceDef.AppendChild(SaveRasterStyle(tableInfoWms.RasterStyle, dataSourceDef));

            CreateTempColumnDefinitionSet(dataSourceDef, tableInfoWms.Columns);

            return dataSourceDef;
        }

        /// <summary>
        /// Extensible provider definition. It returns null without a table definition or when no
        /// persistence provider exists for its data provider. Otherwise the provider writes both
        /// the connection, through CreateConnectionMember, and the table definition.
        /// </summary>
        private XmlNode createEDPDataSource(TableMetadata metadata)
        {
            if (metadata.ITableDefinition == null)
                return null;
            TeltaTro.Data.Provider.ITableDefinition idef = metadata.ITableDefinition;
            TeltaTro.Data.Provider.IMxpPersistenceProvider persis = EDPPersistenceUtils.getProviderPersistence(idef.DataProvider);
            if (persis == null) return null;

            XmlElement dataSourceDef = CreateDataSourceTag(tagXDPDataSourceDefinition, metadata.Alias, metadata.ReadOnly);
            CreateConnectionMember(dataSourceDef, metadata.Table.SessionInfo, persis, idef.DataSourceDefinition);

            XmlElement dataDef = CreateElement(tagXDPDefined);
            dataSourceDef.AppendChild(dataDef);
            // The provider receives the services object to write its table definition.
            XmlNode tableNode = persis.WriteTableDefinition(idef, _services);
            dataDef.AppendChild(tableNode);

            return dataSourceDef;
        }

        /// <summary>
        /// Returns the table itself when it has no temporary columns. Otherwise it returns a search
        /// over all rows restricted to the columns before the first temporary one; for example,
        /// columns A, B and then temporary T give a query on A and B. Columns after the first
        /// temporary one are left out even when they are regular.
        /// </summary>
        private IFeatureCollection checkFeatureCollectionTempColumn(Table table)
        {
            int colid = FindFirstTempColumnIndex(table.TableInfo.Columns);
            //  Map the description to the structure
            if (colid != -1)
            {
                SearchInfo tsi = SearchInfoFactory.SearchAll();
                string[] colnames = new string[colid];
                for (int i = 0; i < colid; i++) colnames[i] = table.TableInfo.Columns[i].Alias;

                tsi.QueryDefinition.Columns = colnames;
                return Session.Current.Catalog.Search(table, tsi);
            }
            return table;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Saves without a parent, so a node from the named-resource resolver is returned as is
        /// rather than imported.
        /// </summary>
        internal XmlNode Save(Table table)
        {
            return Save(table, null);
        }
        /// <summary>
        /// Returns one table's definition, or null for hidden tables, result sets outside
        /// serialization and extensible tables without a definition. A named resource from the
        /// session resolver wins when the preference includes PreferNamedTables and serialization
        /// is off. Temporary tables other than result sets and memory tables are written as feature
        /// collections; all others are dispatched by table type.
        /// </summary>
        internal XmlNode Save(Table table, XmlElement parentNode)
        {
            XmlNode node = null;
            if (TeltaTro.Engine.Session.Current.NamedResourceResolver != null
                && ((int)this.PreferenceForNamedResource & (int)NameResourcePreference.PreferNamedTables) > 0
                && !this.Serializing)
            {
                node = TeltaTro.Engine.Session.Current.NamedResourceResolver.GetResourceName(table);
                if (node != null)
                {
                    node = (XmlElement)node;

                    // ImportNode copies the resolver's node into the parent's document so it can
                    // be appended there.
                    if (parentNode != null && node != null)
                        node = parentNode.OwnerDocument.ImportNode(node, true);
                }
            }


            if (node == null)
            {
                // Hidden tables are not saved
                if ((table.SessionInfo != null) && (table.SessionInfo.Hidden))
                    return null;

                // Such tables are written with their feature data and temporary column
                // definitions, with UseCache set from Temporary.
                if (table.TableInfo.Temporary
                    && (table.TableInfo.TableType != TableType.ResultSet &&
                    table.TableInfo.TableType != TableType.MemTable))
                {
                    IFeatureCollection fc = checkFeatureCollectionTempColumn(table);

                    node = CreateMemoryTableDataSource(table.Alias, fc, table.TableInfo.Temporary);
                    CreateTempColumnDefinitionSet(node as XmlElement, table.TableInfo.Columns);
                    return node;
                }

                // Unlisted types fall to the default case and raise NotSupportedException with the
                // alias and type in the message.
                TableType tableType = table.TableInfo.TableType;
                switch (tableType)
                {
                    case TableType.Native:
                        // Several types are written as TAB file definitions with the literal tag
                        // name, either directly or when their TablePath names an existing file.
                        return CreateFileDataSource(table.TableInfo as TableInfoNative, "TABFileDataSourceDefinition");
                    case TableType.NativeX:
                        return CreateFileDataSource(table.TableInfo as TableInfoNativeX, "TABFileDataSourceDefinition");
                    case TableType.Geopackage:
                        // When TablePath names an existing file, the table is saved as a TAB
                        // definition; otherwise the database path and table name are written
                        // directly.
                        TeltaTro.Data.TableInfoGeopackage geopackageInfo = table.TableInfo as TableInfoGeopackage;

                        //save the file table as TAB file definition
                        if(geopackageInfo.TablePath != null && System.IO.File.Exists(geopackageInfo.TablePath))
                            return CreateFileDataSource(geopackageInfo, "TABFileDataSourceDefinition");

                        return Create_GeoPackage_DataSource(geopackageInfo);

                    case TableType.Access:
                        TeltaTro.Data.TableInfoMSAccess accessInfo = table.TableInfo as TableInfoMSAccess;
                        //save the file table as TAB file definition
                        if (accessInfo.TablePath != null && System.IO.File.Exists(accessInfo.TablePath))
                            return CreateFileDataSource(accessInfo, "TABFileDataSourceDefinition");

                        return Create_ASCII_dBase_Access_DataSource(accessInfo);
                    case TableType.Ascii:
                        TeltaTro.Data.TableInfoAscii asciiInfo = table.TableInfo as TableInfoAscii;
                        if (asciiInfo.TablePath != null && System.IO.File.Exists(asciiInfo.TablePath))
                            return CreateFileDataSource(asciiInfo, "TABFileDataSourceDefinition");
                        return Create_ASCII_dBase_Access_DataSource(asciiInfo);
                    case TableType.dBase:
                        TeltaTro.Data.TableInfodBase dBaseInfo = table.TableInfo as TableInfodBase;
                        if (dBaseInfo.TablePath != null && System.IO.File.Exists(dBaseInfo.TablePath))
                            return CreateFileDataSource(dBaseInfo, "TABFileDataSourceDefinition");
                        return Create_ASCII_dBase_Access_DataSource(dBaseInfo);

                    case TableType.Raster:
                        return CreateFileDataSource(table.TableInfo as TableInfoRaster, tagRasterFileDataSourceDefinition);

                    case TableType.TileServer:
                        // Any TablePath other than the empty string selects the TAB file form,
                        // without checking that the file exists; the empty string selects the URL
                        // form.
                        if ((table.TableInfo as TableInfoTileServer).TablePath != "")
                            return CreateFileDataSource(table.TableInfo as TableInfoTileServer, "TABFileDataSourceDefinition");
                        return CreateTileServerURLDataSource(table.TableInfo as TableInfoTileServer, tagTileServerURLDataSourceDefinition);
                    case TableType.Grid:
                        return CreateFileDataSource(table.TableInfo as TableInfoGrid, tagGridFileDataSourceDefinition);

                    case TableType.Seamless:
                        return CreateFileDataSource(table.TableInfo as TableInfoSeamless, "TABFileDataSourceDefinition");
                    case TableType.Shapefile:
                        TableInfoShapefile shapefileInfo = table.TableInfo as TableInfoShapefile;
                        if (shapefileInfo.TablePath != null)
                        {
                            FileInfo fi = new FileInfo(shapefileInfo.TablePath);
                            // A shapefile is saved as a TAB definition only when its TablePath
                            // exists and has a .TAB extension, compared case-insensitively; any
                            // other path goes to CreateShapeFileDataSource.
                            if (fi.Exists && string.Compare(fi.Extension, ".TAB", System.StringComparison.OrdinalIgnoreCase) == 0)
                                return CreateFileDataSource(shapefileInfo, "TABFileDataSourceDefinition");
                        }
                        return CreateShapeFileDataSource(shapefileInfo);
                    case TableType.Drilldown:
                        return CreateFileDataSource(table.TableInfo as TableInfoDrilldown, "TABFileDataSourceDefinition");

                    case TableType.View:
                        // A view with a non-empty TablePath is saved as a file; otherwise only its
                        // query is saved.
                        if (table.TableInfo.TablePath != null
                            && table.TableInfo.TablePath.Length > 0)
                        {
                            return CreateFileDataSource(table.TableInfo, "TABFileDataSourceDefinition");
                        }
                        return CreateViewDataSource(table.TableInfo as TableInfoView);

                    case TableType.MemTable:
                        XmlNode metable;
                        // Serialization embeds a binary form; otherwise the rows are published as
                        // a feature collection.
                        if (_isInSerialization)
                        {
                            metable = CreateBinaryDataSource(table);
                        }
                        else
                        {
                            IFeatureCollection fc = checkFeatureCollectionTempColumn(table);

                            metable = CreateMemoryTableDataSource(table.Alias, fc, table.TableInfo.Temporary);
                        }
                        // Temporary column definitions are appended to the memory-table node in
                        // both cases.
                        CreateTempColumnDefinitionSet(metable as XmlElement, table.TableInfo.Columns);
                        return metable;

                    case TableType.Wms:
                        TeltaTro.Data.TableInfoWms wmsInfo = table.TableInfo as TableInfoWms;
                        if (wmsInfo.TablePath != null && System.IO.File.Exists(wmsInfo.TablePath))
                            return CreateFileDataSource(wmsInfo, "TABFileDataSourceDefinition");
                        return CreateWMSDataSource(wmsInfo);

                    case TableType.ResultSet:
                        if (_isInSerialization)
                            return CreateResultSetDataSource(table.TableInfo as TableInfoResultSet);
                        // Outside serialization a result set yields no node, and the method
                        // returns null.
                        break;
                    case TableType.Server:
                        TeltaTro.Data.TableInfoServer serverInfo = table.TableInfo as TableInfoServer;
                        // A server table with a non-empty TablePath is saved as a TAB file;
                        // otherwise the DBMS connection and query are written.
                        if (serverInfo.TablePath != null && serverInfo.TablePath.Length > 0)
                            return CreateFileDataSource(serverInfo, "TABFileDataSourceDefinition");
                        return CreateDBMSDataSource(serverInfo, table.SessionInfo);
                    case TableType.AdoNet:
                        // AdoNet tables cannot be saved and raise NotSupportedException with a
                        // resource message.
                        throw new System.NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Serialization.TableInfoAdoNet.Unsupported"));

                    case TableType.Extensible:
                        TableMetadata metainfo = table.TableInfo as TableMetadata;
                        // Extensible tables without a table definition fall out of the switch and
                        // return null.
                        if (metainfo != null && metainfo.ITableDefinition != null)
                            return createEDPDataSource(metainfo);
                        break;

                    default:
                        throw new System.NotSupportedException(
                            String.Format(Session.Current.Resources.GetString("TeltaTro.Persistence.TableTypeNotSupported"),
                            table.Alias, table.TableInfo.TableType.ToString()));
                }
            }
            return node;
        }

        /// <summary>
        /// True when a table does not refer to another table by ID. Views, result sets and
        /// point-reference tables return false and are written in later passes of Save(XmlElement).
        /// </summary>
        private bool hasNoTableDependency(Table table)
        {
            //No table dependences for Remote Tables and File-Based Tables
            if (table.TableInfo.TableType == TableType.View)
                return false;
            if (table.TableInfo.TableType == TableType.ResultSet)
                return false;
            if (table.TableInfo.SpatialSchema != null &&
                table.TableInfo.SpatialSchema.SchemaType == SpatialSchemaType.PointRef)
                return false;
            return true;
        }

        private void SaveAndAppendChildNode(XmlElement elParentNode, Table tlb)
        {
            XmlNode node = this.Save(tlb, elParentNode);
            // Save may return null, for hidden or skipped tables, and then nothing is appended.
            if (node != null) elParentNode.AppendChild(node);
        }

        /// <summary>
        /// True when any column is temporary or carries TempColumnInfo, the same test
        /// FindFirstTempColumnIndex uses.
        /// </summary>
        private bool hasTempColumns(TableInfo info)
        {
            foreach (Column col in info.Columns)
                if (col.Temporary || col.TempColumnInfo != null) return true;
            return false;
        }

        //
        //	Methods for serializing data sources
        //
        internal void Save(XmlElement elWorkSpace)
        {
            // Writes the DataSourceDefinitionSet in five passes over the catalog: independent
            // tables without temporary columns, point-reference tables, views, result sets, and
            // finally independent tables with temporary columns. An empty catalog still gets an
            // empty set element.
            Catalog catalog = TeltaTro.Engine.Session.Current.Catalog;

            //	Save data sources - locate all the data sources (that are using a native connection)
            XmlElement dataSourceDefinitionSet = CreateElement(tagDataSourceDefinitionSet);
            elWorkSpace.AppendChild(dataSourceDefinitionSet);

            if (catalog.Count > 0)
            {
                Table table = null;
                ITableEnumerator enumerator = catalog.EnumerateTables(TableFilterFactory.FilterAllTables());
                //authored the dependent data source id first
                //Id generated order with the same order as id will have
                while (enumerator.MoveNext())
                {
                    table = enumerator.Current;
                    // Every alias receives its ID here, including tables written in later passes,
                    // so later references resolve through tableAliasToID.
                    GetNextDataSourceID(table.Alias); //generate the ids in the same order as memtables will be serialized
                    if (hasNoTableDependency(table) && !hasTempColumns(table.TableInfo))
                        SaveAndAppendChildNode(dataSourceDefinitionSet, table);
                }
                // Reset lets the same enumerator walk the catalog again for the point-reference
                // tables.
                enumerator.Reset();
                //Then authored the datasource which depends on the generated id.
                while (enumerator.MoveNext())
                {
                    table = enumerator.Current;
                    if (table.TableInfo.SpatialSchema != null && table.TableInfo.SpatialSchema.SchemaType == SpatialSchemaType.PointRef)
                        SaveAndAppendChildNode(dataSourceDefinitionSet, table);
                }

                // serializing views
                enumerator = catalog.EnumerateTables(TableFilterFactory.FilterByTableType(TableType.View));
                // Views and result sets each get their own enumeration filtered by table type.
                while (enumerator.MoveNext())
                    SaveAndAppendChildNode(dataSourceDefinitionSet, enumerator.Current);

                // serializing result sets
                enumerator = catalog.EnumerateTables(TableFilterFactory.FilterByTableType(TableType.ResultSet));
                while (enumerator.MoveNext())
                    SaveAndAppendChildNode(dataSourceDefinitionSet, enumerator.Current);

                // Note here that this ordering insures that so the node with the temporary column datasource will be written last
                enumerator = catalog.EnumerateTables(TableFilterFactory.FilterAllTables());
                while (enumerator.MoveNext())
                {
                    table = enumerator.Current;
                    // The join and refine elements of these tables refer to other tables by ID
                    // through tableAliasToID.
                    if (hasNoTableDependency(table) && hasTempColumns(table.TableInfo))
                        SaveAndAppendChildNode(dataSourceDefinitionSet, table);
                }
            }
        }
        #endregion
    }

}
