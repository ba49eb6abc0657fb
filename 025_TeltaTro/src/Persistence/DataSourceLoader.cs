/*
 * Reads the data source definition elements of a workspace XML document and opens, or reuses, one
 * catalog table per definition. LoadDataSourceSet walks a set of definition nodes and calls
 * LoadDataSource, which picks a type-specific opener by element local name and namespace. Most
 * openers record the definition id against an alias in the shared ID dictionary. They then ask a
 * reuse helper whether an equal table is already open, and otherwise open a new table under a
 * valid name and rewrite the dictionary entry. Temporary column groups are merged in a second
 * pass, once every table in the set exists. The InSerialization flag changes how references are
 * resolved and lets mismatched tables be closed and replaced.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using TeltaTro.Wms;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Data.Provider;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.Persistence
{
    /// <summary>
    /// Loader for one workspace document; one instance keeps the workspace file name, default data
    /// directory and ID dictionary for all definitions it opens, so later definitions can refer to
    /// earlier ones by id.
    /// </summary>
    internal class DataSourceLoader : GenericLoader
    {
        /// <summary>
        /// Passed to named-connection lookups (GetNamedConnectionCollection and the OpenTable
        /// overloads that take a connection name) and stored as ConnectionLocalName on XDP tables
        /// found through the workspace collection.
        /// </summary>
        private string _workspaceFileName = null;
        /// <summary>
        /// Base directory handed to TableSearchPath.FileExists when a native file definition has
        /// neither an inline nor a named connection.
        /// </summary>
        private string _defaultDataDir = null;
        /// <summary>
        /// When true, references to other tables are read from element text instead of through the
        /// ID dictionary. Reuse helpers also close a same-alias table whose info differs, and
        /// temporary columns go through MergeColumnsDeserialization or are deferred.
        /// </summary>
        internal bool _isInSerialization = false;
        /// <summary>
        /// Only consulted in serialization mode: when true, parsed temporary column groups are
        /// parked on the table's m_tempColumnGroups instead of being merged immediately.
        /// </summary>
        internal bool _delayTempColumnCreation = false;
        /// <summary>
        /// One entry per definition that failed in LoadDataSourceSet while partial workspace
        /// loading is enabled: the definition id, the text of its first child and the exception
        /// message.
        /// </summary>
        internal List<Tuple<string, string, string>> m_erroneousLayers { get; set; }
        /// <summary>
        /// Maps definition id to the alias its table ended up with. AddID and updateAlias do
        /// nothing when it is null, while the non-serialization lookups in ParseTempColumnSource,
        /// loadSpatialSchemaPointRef and LoadDataSourceSet read it directly.
        /// </summary>
        private ObjDictionary _IDDictionary;
        /// <summary>
        /// Needed only by OpenEDPTable, which throws ArgumentNullException when it is null and
        /// passes it on to the provider that reads the table definition.
        /// </summary>
        private IMxpLoadServices _services = null;

        /// <summary>
        /// Only stores its arguments; the XML document goes to the base loader and the error list
        /// starts empty, so one loader collects errors across all sets it loads.
        /// </summary>
        public DataSourceLoader(IMxpLoadServices services, XmlDocument doc, ObjDictionary objDictionary, string defaultDataDir, string workspaceFileName)
            : base(doc)
        {
            // Any argument except the document may be null here; the members that use each one
            // check or require it at the point of use.
            _services = services;
            _defaultDataDir = defaultDataDir;
            _workspaceFileName = workspaceFileName;
            _IDDictionary = objDictionary;
            m_erroneousLayers = new List<Tuple<string, string, string>>();
        }

        /// <summary>
        /// Set by the caller before loading; it is read at every point where a definition refers to
        /// another table and where a differing open table may be closed.
        /// </summary>
        internal bool InSerialization
        {
            get { return _isInSerialization; }
            set { _isInSerialization = value; }
        }
        /// <summary>
        /// Has effect only together with InSerialization; see MergeTempColumnGroups.
        /// </summary>
        internal bool DelayTempColumnCreation
        {
            get { return _delayTempColumnCreation; }
            set { _delayTempColumnCreation = value; }
        }

        /// <summary>
        /// Reads a connection member element and returns the named connection name, or null. Inline
        /// connection info comes back through info. A ConnectionName child supplies the name
        /// directly; any other child is handed to LoadConnection. Children are processed in order
        /// and later ones overwrite earlier results. Callers therefore treat a non-null info as an
        /// inline connection, and a null info with a non-null name as a reference to a named
        /// connection.
        /// </summary>
        private string LoadConnectionMember(XmlNode connectionMemberNode, out TeltaTro.Data.NamedConnectionInfo info)
        {
            string retVal = null;
            info = null;
            foreach (XmlNode connNode in connectionMemberNode.ChildNodes)
            {
                // A child in the MXP namespace whose local name is the connection-name tag carries
                // only the name; info keeps whatever an earlier child set.
                if (tagConnectionName.Equals(connNode.LocalName) && nsMXPString.Equals(connNode.NamespaceURI))
                {
                    retVal = connNode.InnerText;
                }
                else
                {
                    // Every other child is treated as an inline connection definition; its name
                    // comes back through the out parameter.
                    info = LoadConnection(connNode, out retVal);
                    // When no connection info is produced, the name from that child is discarded
                    // as well, so a child that fails to load never yields a name without info.
                    if (info == null)
                        retVal = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Records which alias a definition id refers to; later lookups of other definitions
        /// resolve their references through this entry.
        /// </summary>
        private void AddID(string id,string dataSourceName)
        {
            if (_IDDictionary != null)
                _IDDictionary.Add(id, dataSourceName);
        }

        /// <summary>
        /// Remove then Add replaces the mapping, so an id always points at the alias the table
        /// actually got, even after renaming.
        /// </summary>
        private void updateAlias(string id, string newAlias)
        {
            if (_IDDictionary != null)
            {
                _IDDictionary.Remove(id);
                _IDDictionary.Add(id, newAlias);
            }
        }

        /// <summary>
        /// Decides whether an already open table can stand in for the described one; null tells the
        /// caller to open a new table. An alias miss falls back to a lookup by TablePath, and a hit
        /// renames the id. On an alias hit with unequal TableInfo, a table open on the same path
        /// wins. Otherwise null is returned, and the alias table is closed first in serialization
        /// mode. Example: alias Roads with path a.tab, catalog holding Roads from b.tab and a.tab
        /// open as Roads_2, returns Roads_2 and maps the id to Roads_2.
        /// </summary>
        private Table GetTableUnlessDifferent(string id,TableInfo info)
        {
            // The lookup is by the alias written in the workspace, which may already be taken by
            // an unrelated table.
            Table tlb = Session.Current.Catalog.GetTable(info.Alias);
            if (tlb == null)
            {
                if (info.TablePath != null)
                {
                    tlb = Session.Current.Catalog.GetTableFromPath(info.TablePath);
                    if (tlb != null)
                    { 
                        //File might have removed which results in opening file with other alias.Remove id with old alias and
                        //address with new alias.
                        updateAlias(id, tlb.Alias);
                    }
                }
                // Null here means neither the alias nor the path is open, and the caller opens the
                // table itself.
                return tlb;
            }
            else
            {
                // Reuse needs TableInfo.Equals to hold; an alias match alone is not enough.
                if(!(tlb.TableInfo.Equals(info)))
                {
                    // Check path in case table is file based and exists with different alias.
                    if (info.TablePath != null)
                    {
                        // A file-based table can be open under a different alias, so the path
                        // check runs before giving up on reuse.
                        Table tlbDup = Session.Current.Catalog.GetTableFromPath(info.TablePath);
                        if (tlbDup != null)
                        {
                            updateAlias(id, tlbDup.Alias);
                            return tlbDup;
                        }
                    }
                    // if we dont have the dup and we are serializing, we need close and  create the table instead of returning null
                    if (_isInSerialization)
                        Session.Current.Catalog.CloseTable(tlb.Alias);
                    // Outside serialization the differing table stays open beside the new one the
                    // caller opens under a valid name.
                    tlb = null;
                }
                // Reached either with the equal table or with null after a mismatch.
                return tlb;
            }
        }

        /// <summary>
        /// Same reuse rules as GetTableUnlessDifferent, for native tables. Instead of a supplied
        /// TableInfo, the comparison info is built by TableInfo.CreateFromFile from the resolved
        /// path, so two workspaces using differently aliased connections to the same file still
        /// compare equal.
        /// </summary>
        private Table GetTableNativeUnlessDifferent(string id, string alias, string tablePath)
        {
            // A miss on the alias drops to the path lookup below and, when found, rewrites the
            // id's alias.
            Table tlb = Session.Current.Catalog.GetTable(alias);
            if (tlb == null)
            {
                if (tablePath != null)
                {
                    tlb = Session.Current.Catalog.GetTableFromPath(tablePath);
                    if (tlb != null)
                    {	//File might have removed which results in opening file with otheralias.Removeid
                        //with old alias and address with new alias.
                        updateAlias(id, tlb.Alias);
                    }
                }
                return tlb;
            }
            else
            {
                // If this is a Native table, Compare the connection strings instead of table names as Named connections can have different aliases in different workspaces.
                TableInfo tlbInfo = tlb.TableInfo;
                // Reads the table description from the file at tablePath, so the comparison
                // reflects the file on disk rather than anything stored in the workspace.
                TableInfo newTblInfo = TableInfo.CreateFromFile(tablePath);
                // Compare Tables
                if (!(tlbInfo.Equals(newTblInfo)))
                {
                    // Check path in case table is file based and exists with different alias.
                    if (tablePath != null)
                    {
                        // A table already open on this path under another alias is reused, and the
                        // id is remapped to it.
                        Table tlbDup = Session.Current.Catalog.GetTableFromPath(tablePath);
                        if (tlbDup != null)
                        {
                            updateAlias(id, tlbDup.Alias);
                            return tlbDup;
                        }
                    }
                    // if we dont have the dup and we are serializing, we need close and  create the table instead of returning null
                    if (_isInSerialization)
                        Session.Current.Catalog.CloseTable(tlb.Alias);
                    // Null makes OpenNativeTable open the file itself under a fresh valid name.
                    tlb = null;
                }
                return tlb;
            }
        }

        /// <summary>
        /// Parses a three-part condition: operand, operator, operand, taken from the first three
        /// child nodes by position. It returns 0 when the first operand is the attribute-name
        /// element and the third is the tagName element, and 1 for the reverse order. It returns -1
        /// when there are fewer than three children, the second child is not the operator, or the
        /// third child is not the partner expected for the first. Example: AttributeName "ID",
        /// Operator "eq", join-attribute "CODE" with tagName the join tag gives 0, A="ID", op="eq",
        /// B="CODE".
        /// </summary>
        private int  ParseAttributeConditionNode(XmlElement elParent, string tagName,
            out string AString, out string op, out string BString)
        {
            /* A returned value of 0, means that 
             * A's the attribute, and B's the custom one
             * a returned value of 1 means that b's the attribute and A's the custom one
             */
            AString = null;
            op = null;
            BString = null;
            int retVal = -1;
            // With fewer than three children all out values stay null.
            if ( elParent.ChildNodes.Count < 3 )
                return retVal;
            XmlNode nodeA = elParent.ChildNodes[0];
            // AString is set from the first child before its tag is checked, so it can hold text
            // even when -1 is returned.
            AString = nodeA.InnerText;
            if (tagAttributeName.Equals(nodeA.LocalName) && nsMXPString.Equals(nodeA.NamespaceURI))
                retVal = 0;
            else if (tagName.Equals(nodeA.LocalName) && nsMXPString.Equals(nodeA.NamespaceURI))
                retVal = 1;

            // The operator must sit in the middle position; any other element there ends parsing
            // with -1.
            XmlNode nodeOp = elParent.ChildNodes[1];
            if (tagOperator.Equals(nodeOp.LocalName) && nsMXPString.Equals(nodeOp.NamespaceURI))
                op = nodeOp.InnerText;
            else
                return -1;

            XmlNode nodeB = elParent.ChildNodes[2];
            // The third child must carry the tag opposite to the first one. If the first child
            // matched neither tag, retVal is already -1 and the else branch returns -1 whatever
            // the third child is.
            if (retVal == 0)
            {
                if (tagName.Equals(nodeB.LocalName) && nsMXPString.Equals(nodeB.NamespaceURI))
                    BString = nodeB.InnerText;
                else
                    return -1;
            }
            else
            {
                if (tagAttributeName.Equals(nodeB.LocalName) && nsMXPString.Equals(nodeB.NamespaceURI))
                    BString = nodeB.InnerText;
                else
                    return -1;
            }
            return retVal;
        }
        /// <summary>
        /// Maps a stored operator string to an Operator value. swap gives the inverse relation for
        /// the two directional operators, because the caller reverses operand order. Example: a
        /// stored "A contains B" read as "B op A" becomes Within. Envelope intersection and
        /// equality are symmetric and ignore swap. Any string that matches none of the constants
        /// becomes Intersects. op must not be null, since Equals is called on it.
        /// </summary>
        private Operator convertOperator(bool swap, string op)
        {
            if (op.Equals(valOpContains))
                return swap ? Operator.Within : Operator.Contains;
            else if (op.Equals(valOpContainsCentroid))
                return swap ? Operator.CentroidWithin : Operator.ContainsCentroid;
            else if (op.Equals(valOpMBRIntersects))
                return Operator.EnvelopesIntersect;
            else if (op.Equals(valOpEq))
                return Operator.Equal;
                //The default...
            return Operator.Intersects;
        }

        /// <summary>
        /// Fills the binding and join details of one temporary column group. The compute attribute
        /// selects Static or Dynamic; any other value, including a missing attribute, gives
        /// DynamicCopy. An optional join source table and join condition follow, then an optional
        /// refine table and refine condition. Each missing element ends parsing early and leaves
        /// the remaining fields unset. In serialization the referenced table alias is the element
        /// text; otherwise the ref attribute is looked up in the ID dictionary.
        /// </summary>
        private void ParseTempColumnSource(TeltaTro.Data.TemporaryColumnInfo tempColumnInfo,
            XmlElement elTempColumnDef)
        {
            string attrName = null;
            attrName = GetAttribute(elTempColumnDef, attrCompute, null);
            if (attrName == valStatic)
                tempColumnInfo.ColumnBindType = TeltaTro.Data.BindType.Static;
            else if (attrName == valDynamic)
                tempColumnInfo.ColumnBindType = TeltaTro.Data.BindType.Dynamic;
            else
                tempColumnInfo.ColumnBindType = TeltaTro.Data.BindType.DynamicCopy;

            // Without a join data source reference the group has no source table, and only the
            // bind type is set.
            XmlElement eJoinTable = elTempColumnDef[tagJoinDataSourceRef, nsMXPString];
            if ( eJoinTable == null )
                return;
            string sourceTableId = GetAttribute (eJoinTable, attrRef, null);
            string sourceTable;
            // Serialized documents carry the alias itself; workspace documents carry an id that
            // must already be in the dictionary, so the referenced table has to have been loaded
            // first.
            if (_isInSerialization)
                sourceTable = eJoinTable.InnerText;
            else
                sourceTable = _IDDictionary[sourceTableId] as string;

            tempColumnInfo.SourceTableAlias = sourceTable;

            // The join condition is optional, and an empty condition element is treated as absent.
            XmlElement eTempColumnJoinCondition = elTempColumnDef[tagCustomAttributeJoinCondition, nsMXPString];
            if ( eTempColumnJoinCondition == null )
                return;
            if ( eTempColumnJoinCondition.FirstChild == null )
                return;
            string columnA, opX, columnB;
            // The join-attribute tag marks the column of the source table; the plain attribute
            // name marks the column of this table.
            int sourceJoinColumn = 
                ParseAttributeConditionNode(eTempColumnJoinCondition, tagJoinAttributeName,
                    out columnA, out opX, out columnB );
            // Result 0 means the condition reads "this table's column op source column". The
            // source column is therefore B, and the operator is swapped so it reads from the
            // source side. Result -1 leaves all three fields unset and parsing continues with the
            // refine part.
            if (sourceJoinColumn == 0)
            {
                tempColumnInfo.SourceMatchColumnAlias = columnB;
                tempColumnInfo.SourceTableJoinOperator = convertOperator(true, opX);
                tempColumnInfo.TableMatchColumnAlias = columnA;
            }
            else if (sourceJoinColumn == 1)
            {
                tempColumnInfo.SourceMatchColumnAlias = columnA;
                tempColumnInfo.SourceTableJoinOperator = convertOperator(false, opX);
                tempColumnInfo.TableMatchColumnAlias = columnB;
            }

            // The refine reference is read the same way as the join reference, into
            // RefineTableAlias.
            eJoinTable = elTempColumnDef[tagRefineDataSourceRef, nsMXPString];
            if (eJoinTable == null)
                return;
            sourceTableId = GetAttribute(eJoinTable, attrRef, null);
            if (_isInSerialization)
                sourceTable = eJoinTable.InnerText;
            else
                sourceTable = _IDDictionary[sourceTableId] as string;

            tempColumnInfo.RefineTableAlias = sourceTable;

            eTempColumnJoinCondition = elTempColumnDef[tagCustomAttributeRefineCondition, nsMXPString];
            if (eTempColumnJoinCondition == null)
                return;
            if (eTempColumnJoinCondition.FirstChild == null)
                return;
            // The return value is not checked here; the first operand always goes to
            // SourceRefineColumnAlias and the third to RefineMatchColumnAlias.
            ParseAttributeConditionNode(eTempColumnJoinCondition, tagRefineAttributeName,
                    out columnA, out opX, out columnB);
            tempColumnInfo.SourceRefineColumnAlias = columnA;
            // The refine operator is converted without swap and stored in SourceTableJoinOperator,
            // replacing the value set by the join condition.
            tempColumnInfo.SourceTableJoinOperator = convertOperator(false, opX);;
            tempColumnInfo.RefineMatchColumnAlias = columnB;
        }
        /// <summary>
        /// Sets a column's expression from the first child of the column element only. The
        /// attribute-name form is tried first and used as is. Otherwise the first child's local
        /// name picks one of the typed value forms, string, numeric, date, datetime, time, boolean
        /// or spatial, and the matching expression element is read. An unknown form or missing text
        /// leaves ColumnExpression unchanged.
        /// </summary>
        private void ParseExpression(Column col, XmlElement elColumn)
        {
            XmlNode node = elColumn.FirstChild;
            // A column element with no children keeps its current expression.
            if (node == null)
                return;
            string expr = null;
            expr = this.NodeText(node, tagAttributeName);
            // A plain attribute reference takes priority over every typed value form.
            if (expr != null)
            {
                col.ColumnExpression = expr;
                return;
            }
            //Maybe it's a typed value
            if (tagStringValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroStringExpression);
            else if (tagNumericValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroNumericExpression);
            else if (tagDateValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroDateExpression);
            else if (tagDateTimeValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroDateTimeExpression);
            else if (tagTimeValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroTimeExpression);
            else if (tagBooleanValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroBooleanExpression);
            else if (tagSpatialValueExpression.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                expr = this.NodeText(node, tagTeltatroSpatialExpression);
            // Only a successfully read typed expression overwrites the column's expression.
            if (expr != null)
                col.ColumnExpression = expr;
        }
        /// <summary>
        /// Builds one TemporaryColumnInfo for the given table alias from a group element, or
        /// returns null when the group has no custom attribute list. Source and join settings are
        /// parsed first because the bind type decides the column type. Each list child becomes a
        /// column: plain custom attributes use ParseColumn, geometry attributes get a
        /// GeometryColumn in the named coordinate system, and style attributes get a style column.
        /// Other children are skipped. The loop variable is XmlElement, so every child of the list
        /// has to be an element.
        /// </summary>
        private TeltaTro.Data.TemporaryColumnInfo MergeTempColumnsDef(string tableAlias, 
            XmlElement elTempColumnDef)
        {
            XmlElement tempCols = elTempColumnDef[tagCustomAttributeList, nsMXPString];
            if (tempCols == null)
                return null;

            TeltaTro.Data.TemporaryColumnInfo tempColumnInfo = 
                new TeltaTro.Data.TemporaryColumnInfo(tableAlias);

            ParseTempColumnSource(tempColumnInfo, elTempColumnDef);
            // TempColumns is created on demand with room for five entries; the list grows as
            // needed.
            if ( tempColumnInfo.TempColumns == null )
                tempColumnInfo.TempColumns = new ArrayList(5);
            foreach (XmlElement eTemporary in tempCols.ChildNodes)
            {
                if (tagCustomAttribute.Equals(eTemporary.LocalName) && nsMXPString.Equals(eTemporary.NamespaceURI))
                {
                    Column column = ParseColumn(eTemporary);
                    // In Dynamic groups plain columns are expression columns; Static and
                    // DynamicCopy groups store them as temporary physical columns.
                    column.ColumnType = tempColumnInfo.ColumnBindType == BindType.Dynamic ?
                            ColumnType.Expression : ColumnType.TemporaryPhysical;
                    // The column is added before its expression is parsed; ParseExpression updates
                    // the same object, so the list entry sees the expression.
                    tempColumnInfo.TempColumns.Add(column);
                    ParseExpression(column, eTemporary);
                    continue;
                }
                if (tagCustomGeometryAttribute.Equals(eTemporary.LocalName) && nsMXPString.Equals(eTemporary.NamespaceURI))
                {
                    // Name and coordinate system come from attributes; a missing srsName is passed
                    // to the factory as null.
                    string geomName = GetAttribute(eTemporary, attrName, null);
                    string coordSysName = GetAttribute(eTemporary, attrSrsName, null);
                    CoordSys coordSys = Session.Current.CoordSysFactory.CreateCoordSys(coordSysName); 
                    GeometryColumn column = new GeometryColumn(geomName, coordSys);
                    // Geometry and style columns are always temporary physical, whatever the bind
                    // type.
                    column.ColumnType = ColumnType.TemporaryPhysical;
                    tempColumnInfo.TempColumns.Add(column);
                    ParseExpression(column, eTemporary);
                    continue;
                }
                if (tagCustomStyleAttribute.Equals(eTemporary.LocalName) && nsMXPString.Equals(eTemporary.NamespaceURI))
                {
                    Column column = 
                        ColumnFactory.CreateStyleColumn();
                    column.ColumnType = ColumnType.TemporaryPhysical;
                    tempColumnInfo.TempColumns.Add(column);
                    ParseExpression(column, eTemporary);
                    continue;
                }
            }
            return tempColumnInfo;
        }
        /// <summary>
        /// Collects the temporary column groups under a definition and applies them to the table.
        /// Each child of the definitions list is one group, and groups without a custom attribute
        /// list are dropped. When the list element exists but yields no groups, an empty list is
        /// still applied. Outside serialization the groups go to MergeColumnsPersistence. In
        /// serialization they go to MergeColumnsDeserialization, or are parked on the table when
        /// DelayTempColumnCreation is set.
        /// </summary>
        private void MergeTempColumnGroups(Table tlb, XmlNode nodeFileSourceDefinition)
        {
            XmlElement tempColGrps = nodeFileSourceDefinition[tagCustomAttributesDefinitionList, nsMXPString];
            // Definitions without a column groups list leave the table's columns untouched.
            if (tempColGrps == null)
                return;

            // Initial capacity of three; the list grows if there are more groups.
            ArrayList tempColInfoList = new ArrayList(3);
            foreach (XmlElement eTempColGrp in tempColGrps.ChildNodes)
            {
                // Every group is created for this table's alias, the one it has after any
                // renaming.
                TeltaTro.Data.TemporaryColumnInfo tempColInfo = MergeTempColumnsDef(tlb.Alias, eTempColGrp);
                if ( tempColInfo != null )
                    tempColInfoList.Add(tempColInfo);
            }

            if (_isInSerialization)
            {
                if ( DelayTempColumnCreation )
                    tlb.m_tempColumnGroups = tempColInfoList;
                else
                    tlb.MergeColumnsDeserialization( tempColInfoList );
            }
            else
            {
                tlb.MergeColumnsPersistence(tempColInfoList);
            }
        }
        /// <summary>
        /// Opens a native file table, also used for raster and grid definitions. The id attribute
        /// must exist. Name, connection member and file name are read from the children, with later
        /// ones overwriting earlier ones. The file path is then resolved in one of three ways:
        /// through an inline connection, a named connection, or the table search path. Each way
        /// tries reuse first and otherwise opens under a valid name and remaps the id. Temporary
        /// column groups are merged only when processAddColumns is true.
        /// </summary>
        private Table OpenNativeTable(XmlNode nodeFileSourceDefinition, bool processAddColumns = true)
        {
            string id = null;
            string name = null;
            string fileName = null;
            NamedConnectionInfo info = null;
            string connectionName = null;
            Table tlb = null;
            // Reading Value on a missing id attribute throws, so the id is mandatory for every
            // definition.
            id = nodeFileSourceDefinition.Attributes["id"].Value;
            foreach (XmlNode node in nodeFileSourceDefinition.ChildNodes)
            {
                if (tagDataSourceName.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                {
                    name = node.InnerText;
                    // The id is recorded under the workspace name before any reuse check; later
                    // steps may replace it with the alias actually used.
                    AddID(id, name);
                }
                else if (tagConnectionMember.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                {
                    connectionName = LoadConnectionMember(node, out info);
                }
                else if (tagFileName.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                {
                    fileName = node.InnerText;
                }
            }
            if (info != null)
            {
                // The stored relative name is kept for SessionInfo.RelativePath before being
                // combined. Example: connection string D:\data and file roads.tab give
                // D:\data\roads.tab. Path.Combine returns the file name unchanged when it is
                // already rooted.
                string fileNameOnly = fileName;
                // fileName is relative name if connection exists
                fileName = Path.Combine(info.ConnectionString, fileName);
                tlb = GetTableNativeUnlessDifferent(id, name, fileName);
                if (tlb == null)
                {
                    // The workspace name may clash with an open table, so a valid name is
                    // requested and the id mapped to it before opening.
                    name = Session.Current.Catalog.GetValidTableName(null, name);
                    updateAlias(id, name);
                    tlb = Session.Current.Catalog.OpenTable(fileName, name);
                }
                // uses connection but stores null connection name with connection string. This is done so that in the future 
                // if the user converts from native to dbms the connection string used is correct.
				// setting toled IsConnectionStringInplace to true as the connection string contains the full path or the path with symbols defined in connection
                tlb.SessionInfo.IsConnectionStringInPlace = true;
                // The session info keeps both pieces: the relative name with symbols and the
                // connection string as absolute base.
                tlb.SessionInfo.RelativePath = fileNameOnly;// relative name with symbols
                tlb.SessionInfo.Path = info.ConnectionString;// Absolute path and not symbol
                if (processAddColumns)
                    MergeTempColumnGroups(tlb, nodeFileSourceDefinition);
                return tlb;
            }
            else if (connectionName != null)
            {
                // connection name exist resolve connection to full path
                string resolvedPath = Session.Current.Catalog.NamedConnections.ResolveNamedConnection(connectionName, TeltaTro.Data.ConnectionMethod.FilePath, fileName);
                tlb = GetTableNativeUnlessDifferent(id, name, resolvedPath);
                if (tlb == null)
                {
                    name = Session.Current.Catalog.GetValidTableName(null, name);
                    updateAlias(id, name);
                    tlb = Session.Current.Catalog.OpenTable(_workspaceFileName, connectionName, name, fileName);
                }
                if (processAddColumns)
                    MergeTempColumnGroups(tlb, nodeFileSourceDefinition);
                return tlb;
            }
            // No connection. find relative paths from context
            // if not found use absolute path.

            string retPath, retRelPath;
            // The search path starts at the default data directory; when the file is not found
            // there, the stored name is used as an absolute or current-directory path.
            if (!Session.Current.TableSearchPath.FileExists(_defaultDataDir, fileName, out retRelPath, out retPath))
                retPath = fileName;
            tlb = GetTableNativeUnlessDifferent(id, name, retPath);
            if (tlb == null)
            {
                name = Session.Current.Catalog.GetValidTableName(null, name);
                updateAlias(id, name);
                tlb = Session.Current.Catalog.OpenTable(retPath, name);
                // Only a freshly opened table gets the relative path from the search; a reused
                // table keeps its own session path.
                tlb.SessionInfo.Path = retRelPath;
            }

            if (processAddColumns)
                MergeTempColumnGroups(tlb, nodeFileSourceDefinition);
            return tlb;
        }

        /// <summary>
        /// Chooses the server toolkit for a DBMS connection method. File path connections are
        /// rejected with a localized ArgumentException, because they cannot back a server table.
        /// OracleOci uses the OCI toolkit and every other method uses ODBC.
        /// </summary>
        private ServerToolkit getToolkit(ConnectionMethod method)
        {
            if (method == ConnectionMethod.FilePath)
                throw new System.ArgumentException(Session.Current.Resources.GetString("TeltaTro.Persistence.WrongConnectionMethod"));
            else if (method == ConnectionMethod.OracleOci)
                return ServerToolkit.Oci;
            return ServerToolkit.Odbc;
        }
        /// <summary>
        /// Builds a WMS client from the connection's capabilities document and the layer settings
        /// read by OpenWMSTable. The capabilities URL is used only when it is longer than seven
        /// characters; otherwise the map request URL is queried. info must not be null, as both
        /// URLs are read from it.
        /// </summary>
        private WmsClient createWmsClient(NamedConnectionInfo info, string version, 
            string srsName, string mimeType,
            Color backColor, bool transparency, string exceptionType)
        {
            string url = info.WmsMapRequestUrl;
            if ( info.WmsCapabilitiesRequestUrl != null && info.WmsCapabilitiesRequestUrl.Length > 7 )
                url = info.WmsCapabilitiesRequestUrl;
            // Capabilities are fetched for the requested version when the client is built, so
            // opening a WMS definition contacts the server.
            TeltaTro.Wms.ICapabilities cap = WmsClientUtilities.GetCapabilities(url, version);
            WmsClient wmsClient = new WmsClient(cap);
            wmsClient.Srs = srsName;
            wmsClient.MimeType = mimeType;
            wmsClient.BGColor = backColor;
            wmsClient.Transparent = transparency;
            wmsClient.ExceptionType = exceptionType;
            return wmsClient;
        }

        /// <summary>
        /// Opens a WMS table. The table and client are built only when a configuration element is
        /// present; without one, no table is created. Version, exception format, image format and
        /// coordinate system come from the configuration, plus optional background colour and
        /// opacity. A client is made from inline or named connection info, the listed layers are
        /// added, and the resulting TableInfoWms is compared against open tables for reuse before
        /// opening under a valid name.
        /// </summary>
        private Table OpenWMSTable(XmlNode nodeSourceDefinition, bool processAddColumns = true)
        {
            Color color = Color.Black;
            WmsClient wmsClient = null;
            int percentTransparency = 0;
            string name = null;
            string version = null;
            string imageFormat = null;
            string exceptionFormat = null;
            string coordSys = null;
            TeltaTro.Data.NamedConnectionInfo info = null;
            string connectionName = null;
            Table tlb = null;
            TableInfoWms tableInfo = null;

            string id = nodeSourceDefinition.Attributes["id"].Value;
            // Unlike the file openers, a missing name is tolerated here; the id is then not
            // recorded.
            name = this.NodeText(nodeSourceDefinition, tagDataSourceName);
            if (name != null)
            {
                AddID(id, name);
            }

            XmlNode nodeConnMem = nodeSourceDefinition[tagConnectionMember, nsMXPString];
            if (nodeConnMem != null)
            {
                connectionName = LoadConnectionMember(nodeConnMem, out info);
            }

            XmlNode nodeConfig = nodeSourceDefinition[tagWMSConfiguration, nsMXPString];
            if (nodeConfig != null)
            {
                version = this.NodeText(nodeConfig, tagWMSVersion);
                exceptionFormat = this.NodeText(nodeConfig, tagWMSExceptionFormat);
                imageFormat = this.NodeText(nodeConfig, tagWMSImageFormat);
                coordSys = this.NodeText(nodeConfig, tagSRSName);

                // optional image style
                nodeConnMem = nodeConfig[tagWMSImageStype, nsMXPString];
                if (nodeConnMem != null)
                {
                    string colString = GetAttribute(nodeConnMem, attrBackgroundColor, null);
                    // The opacity attribute defaults to 0, and the client is marked transparent
                    // only when it is 0. Example: 50 gives an opaque client with the given
                    // background colour.
                    percentTransparency = GetAttribute(nodeConnMem, attrBackgroundOpacity, 0);
                    if (colString != null)
                        color = ColorFromString(colString);
                }

                // retrieve connection info so that we can create the server connection
                NamedConnectionInfoCollection infoCol = null;
                TableSessionInfo sessionInfo = null;
                // An inline connection also marks the session info so the connection string is
                // kept with the table; named connections pass null session info.
                if (info != null)
                {
                    sessionInfo = new TableSessionInfo();
                    sessionInfo.IsConnectionStringInPlace = true;
                }
                else if (connectionName != null)
                {
                    // When the workspace has its own connection collection, only that collection
                    // is searched; the global named connections are used only when there is none.
                    infoCol = Session.Current.Catalog.GetNamedConnectionCollection(_workspaceFileName);
                    if (infoCol != null)
                        info = infoCol.Get(connectionName);
                    else
                        info = Session.Current.Catalog.NamedConnections.Get(connectionName);
                }

                // The client must be complete, layers included, before the TableInfoWms is built,
                // because the reuse comparison uses that info.
                wmsClient = createWmsClient(info, version, coordSys, imageFormat, color, (percentTransparency == 0), exceptionFormat);

                // wmsLayerList contains a list of wmsLayer and wmsLayerStyle
                nodeConfig = nodeSourceDefinition[tagWMSLayerList, nsMXPString];
                if (nodeConfig != null)
                {
                    // Only WMS layer children are added, in document order, each with its name and
                    // style text.
                    foreach (XmlNode node in nodeConfig.ChildNodes)
                    {
                        if (tagWMSLayer.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                            wmsClient.AddLayer(NodeText(node, tagWMSLayerName), NodeText(node, tagWMSLayerStyle));
                    }
                }
                tableInfo = new TableInfoWms(name, wmsClient);
                tlb = GetTableUnlessDifferent(id, tableInfo);
                if (tlb == null)
                {
                    // The alias is made valid on the info object before opening, then read back
                    // from the table for the dictionary.
                    tableInfo.Alias = Session.Current.Catalog.GetValidTableName(null, tableInfo.Alias);
                    tlb = Session.Current.Catalog.OpenTable(tableInfo, sessionInfo);
                    updateAlias(id, tlb.Alias);
                }
            }
            // The raster style, given directly or by name, is applied only when a table info was
            // built, that is when a configuration element existed.
            XmlElement rasterStyleElem = (XmlElement)GetStyleOrNamedStyleNode(nodeSourceDefinition, tagRasterStyle, nsMXPString);
            if (rasterStyleElem != null && tableInfo != null)
            {
                tableInfo.RasterStyle = LoadRasterStyle(rasterStyleElem);
            }
            if (processAddColumns)
                MergeTempColumnGroups(tlb, nodeSourceDefinition);
            return tlb;
        }

        /// <summary>
        /// Opens a DBMS table. Children give the name, connection, table name or explicit query,
        /// cache settings and optional metadata. The spatial metadata is tried in order: an XY
        /// point schema, a point reference to another table, or a geometry attribute that becomes a
        /// GeometryColumn hint. Style, dimension, default view and key columns refine that. An
        /// inline connection opens through the connection string; a named connection opens through
        /// the workspace collection. With neither, null is returned.
        /// </summary>
        private Table OpenDBMSTable(XmlNode nodeSourceDefinition)
        {
            string id = null;
            string name = null;
            string tableName = null;
            string query = null;
            NamedConnectionInfo info = null;
            string connectionName = null;
            Table tlb = null;
            SpatialSchema schema = null;
            CacheParameters cache = null;
            StringCollection keyColumns = null;
            GeometryColumn featureColumn = null;
            Column styleColumn = null;
            Columns colsHints = null;

            id = nodeSourceDefinition.Attributes["id"].Value;
            foreach (XmlNode node in nodeSourceDefinition.ChildNodes)
            {
                if (tagDataSourceName.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                {
                    name = node.InnerText;
                    AddID(id, name);
                }
                else if (tagConnectionMember.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                    connectionName = LoadConnectionMember(node, out info);
                else if (tagDBTable.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                    tableName = node.InnerText;
                else if (tagDBQuery.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                    query = node[tagQuery, nsMXPString].InnerText;
                else if (tagDBDataSourceCache.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                    cache = loadCacheParameters(node);
                else if (tagDBDataSourceMetadata.Equals(node.LocalName) && nsMXPString.Equals(node.NamespaceURI))
                {
                    // optional spatial info
                    XmlElement spatialInfo = node[tagFeatureXYAttributes, nsMXPString];
                    // The three spatial forms exclude each other: the first one present wins and
                    // the later forms are not read.
                    if (spatialInfo != null)
                        schema = loadSpatialSchemaXY(spatialInfo);
                    else
                    {
                        spatialInfo = node[tagDataSourceGeometryReference, nsMXPString];
                        if (spatialInfo != null)
                            schema = loadSpatialSchemaPointRef(spatialInfo);
                        else
                        {
                            spatialInfo = node[tagFeatureGeometryAttribute, nsMXPString];
                            if (spatialInfo != null)
                            {
                                // The srsName attribute is required for a geometry attribute;
                                // reading Value on a missing attribute throws.
                                string coordSysName = spatialInfo.Attributes[attrSrsName].Value;
                                CoordSys coordSys = Session.Current.CoordSysFactory.CreateCoordSys(coordSysName);
                                featureColumn = new GeometryColumn(spatialInfo.InnerText, coordSys);
                            }
                        }
                    }
                    if (schema != null || featureColumn != null)
                    {
                        spatialInfo = node[tagFeatureStyle, nsMXPString];
                        // A default style goes to the schema when there is one, otherwise to the
                        // geometry column; at this point one of the two is set.
                        if (spatialInfo != null)
                            if (schema != null)
                                schema.DefaultStyle = LoadStyle(spatialInfo.FirstChild); // Assumes used w/ schema
                            else
                                featureColumn.DefaultStyle = LoadStyle(spatialInfo.FirstChild);

                        spatialInfo = node[tagFeatureStyleAttribute, nsMXPString];
                        // With a schema the style attribute names a MapBasic style string column;
                        // without one it becomes a separate Style column hint.
                        if (spatialInfo != null)
                            if (schema != null)
                            {
                                schema.StyleColumn = spatialInfo.InnerText;
                                schema.StyleType = StyleType.MapBasicString;
                            }
                            else
                                styleColumn = new Column(spatialInfo.InnerText, MIDbType.Style);
                    }

                    if (featureColumn != null)
                    {
                        spatialInfo = node[tagFeatureGeometryAttributeDimension, nsMXPString];
                        if (spatialInfo != null)
                        {
                            // The dimension text selects the predominant geometry type: zero is
                            // multipoint, one multicurve, two multipolygon, composite a feature
                            // geometry collection. Any other text leaves the column's default.
                            switch (spatialInfo.InnerText)
                            {
                                case valDimensionZero:
                                    featureColumn.PredominantGeometryType = GeometryType.MultiPoint;
                                    break;

                                case valDimensionOne:
                                    featureColumn.PredominantGeometryType = GeometryType.MultiCurve;
                                    break;

                                case valDimensionTwo:
                                    featureColumn.PredominantGeometryType = GeometryType.MultiPolygon;
                                    break;

                                case valDimensionComposite:
                                    featureColumn.PredominantGeometryType = GeometryType.FeatureGeometryCollection;
                                    break;
                            }
                        }

                        spatialInfo = node[tagFeatureDefaultView, nsMXPString];
                        if (spatialInfo != null)
                        {
                            // The default view is optional in effect: any failure reading the GML
                            // envelope is swallowed and DefaultView stays unset.
                            try
                            {
                                DRect bbox = GmlReader.ParseEnvelopeAsDRect(new XmlNodeReader(spatialInfo[tagEnvelope, nsGMLString]));
                                featureColumn.DefaultView = bbox;
                            }
                            catch (Exception) { }
                        }
                        // Column hints carry the geometry column and, when present, the style
                        // column; they are only built for the geometry attribute form.
                        colsHints = new Columns();
                        colsHints.Add(featureColumn);
                        if (styleColumn != null)
                            colsHints.Add(styleColumn);

                    }

                    spatialInfo = node[tagKeyAttributes, nsMXPString];
                    if (spatialInfo != null)
                    {
                        keyColumns = new StringCollection();
                        // Only attribute-name children count as key columns; other children are
                        // ignored.
                        foreach (XmlNode keyAttrNode in spatialInfo.ChildNodes)
                        {
                            if (tagAttributeName.Equals(keyAttrNode.LocalName) && nsMXPString.Equals(keyAttrNode.NamespaceURI))
                                keyColumns.Add(keyAttrNode.InnerText);
                        }
                    }
                }
            }

            // Without an explicit query, every column of the named table is selected, with the
            // name in double quotes. Example: Roads gives select * from "Roads"; a missing table
            // name yields empty quotes.
            if (query == null)
                query = "select * from \"" + tableName + "\"";

            TableInfoServer infoServ = new TableInfoServer(name);
            infoServ.Query = query;
            infoServ.SpatialSchema = schema;
            infoServ.ColumnHints = colsHints;
            if (cache != null)
                infoServ.CacheSettings = cache;

            // Explicit keys are set only when at least one key column was listed; otherwise the
            // key type stays as TableInfoServer sets it.
            if (keyColumns != null && keyColumns.Count > 0)
            {
                infoServ.KeyType = KeyType.Explicit;
                infoServ.KeyColumns = keyColumns;
            }

            if (info != null)
            {
                infoServ.ConnectString = info.ConnectionString;
                // getToolkit throws for file path connections, so an inline file connection cannot
                // open a DBMS table.
                infoServ.Toolkit = this.getToolkit(info.ConnectionMethod);
                infoServ.Alias = name;
                TableSessionInfo mixtSessonInfo = new TableSessionInfo();
                mixtSessonInfo.IsConnectionStringInPlace = true;

                // The reuse check runs after alias, connect string and toolkit are set, so all of
                // them take part in the comparison.
                tlb = GetTableUnlessDifferent(id, infoServ);
                if (tlb == null)
                {
                    infoServ.Alias = Session.Current.Catalog.GetValidTableName(null, infoServ.Alias);
                    updateAlias(id, infoServ.Alias);
                    tlb = Session.Current.Catalog.OpenTable(infoServ, mixtSessonInfo);
                }
                return tlb;
            }
            if (connectionName != null)
            {
                TeltaTro.Data.NamedConnectionInfoCollection infoCol =
                    Session.Current.Catalog.GetNamedConnectionCollection(_workspaceFileName);
                // The named connection is looked up only in the workspace's collection; when
                // found, its details fill the table info so a matching open table can be reused.
                if (infoCol != null)
                {
                    info = infoCol.Get(connectionName);

                    if (info != null)
                    {
                        infoServ.Toolkit = this.getToolkit(info.ConnectionMethod);
                        infoServ.Alias = name;
                        infoServ.ConnectString = info.ConnectionString;
                        tlb = GetTableUnlessDifferent(id, infoServ);
                    }
                }

                if (tlb == null)
                {
                    // When no reuse was possible, the catalog resolves the connection by workspace
                    // and name itself; the table's alias is then recorded for the id.
                    tlb = Session.Current.Catalog.OpenTable(_workspaceFileName, connectionName, infoServ);
                    updateAlias(id, tlb.Alias);
                }
            }

            return tlb;
        }

        /// <summary>
        /// Returns the first GeometryColumn in column order, or null when there is none.
        /// </summary>
        private GeometryColumn FindGeometryColumn(Columns cols)
        {
            for (int i = 0; i < cols.Count; i++)
                if (cols[i] is GeometryColumn)
                    return cols[i] as GeometryColumn;
            return null;
        }

        /// <summary>
        /// Builds a Column from an attribute definition element. The name and type attributes are
        /// required. The type text is split on single spaces and the second token names the data
        /// type, so at least two tokens must be present. Decimal columns read width and precision
        /// from a later token, string columns read their width from the third token, and every
        /// other type becomes a plain Column of the mapped type.
        /// </summary>
        private Column ParseColumn(XmlNode colNode)
        {
            string colName = colNode.Attributes[attrName].Value;
            string[] typeStr = colNode.Attributes[attrType].Value.Split(' ');
            TeltaTro.Data.MIDbType midbtype = DataTypeMap.GetMIDbType(typeStr[1]);
            TeltaTro.Data.Column column = null;
            int decimalColumnWidth = -1;
            int decimalColumnPrecision = 0;
            switch (midbtype)
            {
                case TeltaTro.Data.MIDbType.dBaseDecimal:
                    // Tokens from the third on are scanned. Bracketed or parenthesised tokens are
                    // skipped, and the first other token is read as width.precision. Example:
                    // tokens t0, t1, "12.3", with t1 mapping to decimal, give width 12 and
                    // precision 3. That token must contain a dot, since the part after it is read
                    // by index.
                    if (typeStr.Length > 2)
                    {
                        for (int i = 2; i < typeStr.Length; i++)
                        {
                            string parameter = typeStr[i];
                            if (!(parameter.StartsWith("[") || parameter.StartsWith("(") || parameter.EndsWith("]") || parameter.EndsWith(")")))
                            {
                                    // typeStr is reused for the split result; the break right
                                    // after keeps the loop from reading the replaced array.
                                    typeStr = parameter.Split('.');
                                    decimalColumnWidth = System.Xml.XmlConvert.ToInt32(typeStr[0]);
                                    decimalColumnPrecision = System.Xml.XmlConvert.ToInt32(typeStr[1]);
                                    break;
                            }
                        }
                    }
                    // With no usable width token, a decimal column defaults to width 10 and
                    // precision 0.
                    if (decimalColumnWidth == -1)
                    {
                        decimalColumnWidth = 10;
                        decimalColumnPrecision = 0;
                    }
                    column = ColumnFactory.CreateDecimalColumn(colName, decimalColumnWidth, decimalColumnPrecision);
                    break;

                case TeltaTro.Data.MIDbType.String:
                    int width;
                    // The third token is taken as the width without filtering; a missing token
                    // gives width 10.
                    if (typeStr.Length > 2)
                        width = System.Xml.XmlConvert.ToInt32(typeStr[2]);
                    else
                        width = 10;
                    column = ColumnFactory.CreateStringColumn(colName, width);
                    break;

                default:
                    column = new Column(colName, midbtype);
                    break;
            }
            return column;
        }

        /// <summary>
        /// Builds cache settings from attributes on the cache element. A missing or false use-cache
        /// attribute turns caching off and nothing else is read. Otherwise storage defaults to an
        /// in-memory table unless the cache type attribute names native storage. Cache-all selects
        /// All; without it the type is On, and the optional age, record, view and size limits are
        /// read.
        /// </summary>
        private CacheParameters loadCacheParameters(XmlNode aNode)
        {
            CacheParameters cache = new CacheParameters();

            bool cacheOn = false;
            if (aNode.Attributes[attrUseCache] != null)
                cacheOn = XmlConvert.ToBoolean(aNode.Attributes[attrUseCache].Value);

            if (!cacheOn)
                cache.CacheType = CacheOption.Off;
            else
            {
                cache.StorageType = CacheStorageType.MemTable;
                XmlAttribute attr = aNode.Attributes[attrCacheType];
                if (attr != null && attrCacheTypeNative.Equals(attr.Value))
                    cache.StorageType = CacheStorageType.Native;

                bool cacheAll = false;
                if (aNode.Attributes[attrCacheAll] != null)
                    cacheAll = XmlConvert.ToBoolean(aNode.Attributes[attrCacheAll].Value);

                if (cacheAll)
                    cache.CacheType = CacheOption.All;
                else
                {
                    // cache all is off: so set cache type and maxAge, maxRecords, maxViews or maxSize
                    cache.CacheType = CacheOption.On;
                    XmlAttribute attrMaxAge = aNode.Attributes[attrCacheMaxAge];
                    XmlAttribute attrMaxRec = aNode.Attributes[attrCacheMaxRecords];
                    XmlAttribute attrMaxViews = aNode.Attributes[attrCacheMaxViews];
                    XmlAttribute attrMaxSize = aNode.Attributes[attrCacheMaxSize];
                    // Max age is parsed as a double and converted with Convert.ToInt32, which
                    // rounds half to even. Example: "2.5" gives 2 and "3.7" gives 4.
                    if (attrMaxAge != null)
                        cache.MaxAge = System.Convert.ToInt32(System.Xml.XmlConvert.ToDouble(attrMaxAge.Value));
                    if (attrMaxRec != null)
                        cache.MaxRecords = System.Xml.XmlConvert.ToInt32(attrMaxRec.Value);
                    if (attrMaxViews != null)
                        cache.MaxViews = System.Xml.XmlConvert.ToInt32(attrMaxViews.Value);
                    // The size limit, read as kilobytes, sets the disk limit for native storage
                    // and the memory limit otherwise, with the same rounding as max age.
                    if (attrMaxSize != null)
                    {
                        double maxSizeInKB = System.Xml.XmlConvert.ToDouble(attrMaxSize.Value);
                        if (cache.StorageType == CacheStorageType.Native)
                            cache.MaxDisk = System.Convert.ToInt32(maxSizeInKB);
                        else
                            cache.MaxMemory = System.Convert.ToInt32(maxSizeInKB);
                    }
                }
            }
            return cache;
        }

        /// <summary>
        /// Builds an XY point schema. srsName and the X and Y attribute elements are required. The
        /// coordinate system is stored as its MapBasic string. An optional null point is joined
        /// from its x and y attributes with a comma. Example: x="-1" y="-1" gives "-1,-1".
        /// </summary>
        private SpatialSchemaXY loadSpatialSchemaXY(XmlNode aNode)
        {
            SpatialSchemaXY schema = new SpatialSchemaXY();
            String srsName = aNode.Attributes[attrSrsName].Value;
            CoordSys aCoordSys = Session.Current.CoordSysFactory.CreateCoordSys(srsName);
            schema.CoordSysString = aCoordSys.MapBasicString;
            schema.XColumn = aNode[tagXAttribute, nsMXPString].InnerText;
            schema.YColumn = aNode[tagYAttribute, nsMXPString].InnerText;

            XmlElement nullPoint = aNode[tagNullPointValue, nsMXPString];
            if (nullPoint != null)
                schema.NullPoint = String.Format("{0},{1}", nullPoint.Attributes["x"].Value, nullPoint.Attributes["y"].Value);
            return schema;
        }

        /// <summary>
        /// Builds a schema that places points by matching a column against another table. The
        /// referenced table must already be open, so its definition has to be loaded earlier. It is
        /// found by element text in serialization, or through the ID dictionary by the ref
        /// attribute otherwise. A missing table or a table without a geometry column raises a
        /// localized exception. The coordinate system comes from that table's first geometry
        /// column; the match and reference column elements are required.
        /// </summary>
        private SpatialSchemaPointRef loadSpatialSchemaPointRef(XmlNode aNode)
        {
            SpatialSchemaPointRef schema = new SpatialSchemaPointRef();
            XmlElement node = aNode[tagDataSourceRef, nsMXPString];

            string refTable = null;
            if (_isInSerialization)
                refTable = node.InnerText;
            else
                refTable = _IDDictionary[node.Attributes[attrRef].Value] as string;
            Table tb = Session.Current.Catalog.GetTable(refTable);

            // Message resources take the referenced alias as their only format argument.
            if (tb == null)
                throw new Exception(String.Format(Session.Current.Resources.GetString("TeltaTro.Persistence.NoReferencedTableFound"), refTable));

            GeometryColumn col = FindGeometryColumn(tb.TableInfo.Columns);
            if (col == null)
                throw new Exception(String.Format(Session.Current.Resources.GetString("TeltaTro.Persistence.NoGeometryColumn"), refTable));

            schema.CoordSysString = col.CoordSys.MapBasicString;
            schema.RefTable = refTable;
            schema.RefTableLocation = tb.TableInfo.TablePath;
            schema.MatchColumn = aNode[tagMatchAttribute, nsMXPString].InnerText;
            schema.RefColumn = aNode[tagRefMatchAttribute, nsMXPString].InnerText;
            return schema;
        }

        /// <summary>
        /// Applies the metadata element of an ASCII, dBase or Access definition to its TableInfo.
        /// ASCII tables need both the separator and headings attributes. Optional column
        /// definitions are appended, then the character set. Spatial information can add a feature
        /// geometry column, an XY schema or a point-reference schema. Style settings apply only
        /// when a schema was set.
        /// </summary>
        private void LoadFileDataSourceMetadata(XmlNode metaDataNode, TableInfo info)
        {
            if (info is TableInfoAscii)
            {
                TableInfoAscii tabAscii = info as TableInfoAscii;
                // The first character of the separator attribute replaces the default space; an
                // empty attribute keeps the space. Example: ",;" gives ','.
                tabAscii.Delimiter = ' '; // Space Delimited by default
                if (metaDataNode.Attributes[attrValueSeparator].Value.Length > 0)
                    tabAscii.Delimiter = metaDataNode.Attributes[attrValueSeparator].Value[0];
                tabAscii.Titles = System.Xml.XmlConvert.ToBoolean(
                    metaDataNode.Attributes[attrHeadings].Value);
            }

            // optional columns
            XmlElement columns = metaDataNode[tagFileAttributeDefinitionList, nsMXPString];
            if (columns != null)
            {
                foreach (XmlNode colNode in columns.ChildNodes)
                    if (tagFileAttributeDefinition.Equals(colNode.LocalName) && nsMXPString.Equals(colNode.NamespaceURI))
                        info.Columns.Add(ParseColumn(colNode));
            }

            XmlElement charSet = metaDataNode[tagFileCharSet, nsMXPString];
            if (charSet != null)
                info.CharSet = CharSetConverter.ToCharSet(charSet.InnerText);

            // optional spatial info
            // look for the element containing the srsName.
            XmlElement spatialInfo = metaDataNode[tagMapFileReference, nsMXPString];
            // A map file reference adds a feature geometry column; a missing srsName is passed to
            // the factory as null.
            if (spatialInfo != null)
            {
                string coordSysName = null;
                if (spatialInfo.Attributes[attrSrsName] != null)
                    coordSysName = spatialInfo.Attributes[attrSrsName].Value;
                CoordSys coordSys = Session.Current.CoordSysFactory.CreateCoordSys(coordSysName);
                info.Columns.Add(ColumnFactory.CreateFeatureGeometryColumn(coordSys));
            }

            spatialInfo = metaDataNode[tagFileXYAttributes, nsMXPString];
            if (spatialInfo != null)
                info.SpatialSchema = loadSpatialSchemaXY(spatialInfo);

            // When both XY and point-reference elements exist, the point-reference schema is read
            // second and replaces the XY one.
            spatialInfo = metaDataNode[tagDataSourceGeometryReference, nsMXPString];
            if (spatialInfo != null)
                info.SpatialSchema = loadSpatialSchemaPointRef(spatialInfo);

            spatialInfo = metaDataNode[tagFeatureStyle, nsMXPString];
            // Style settings need a schema, so a table with only a geometry column from a map file
            // reference ignores them.
            if (spatialInfo != null && info.SpatialSchema != null)
                info.SpatialSchema.DefaultStyle = LoadStyle(spatialInfo.FirstChild);
            
            spatialInfo = metaDataNode[tagFeatureStyleAttribute, nsMXPString];
            if (spatialInfo != null && info.SpatialSchema != null)
            {
                info.SpatialSchema.StyleColumn = spatialInfo.InnerText;
                info.SpatialSchema.StyleType = StyleType.MapBasicString;
            }
        }

        /// <summary>
        /// Opens a tile server table. The id, name, server type, read and request timeouts,
        /// IgnoreExceptions and coordinate system elements are required. The type string must match
        /// a TileServerType member exactly, since Enum.Parse is case-sensitive here. It selects
        /// WMTS settings, custom level/row/column settings, or generic URL settings. Optional min
        /// and max levels apply to all types. Reuse is tried before opening under a valid name.
        /// </summary>
        private Table OpenTileServerTableWithURL(XmlNode nodeSourceDefinition)
        {
            string id = null;
            string tilesetName = null;
            /*Required Values*/
            id = nodeSourceDefinition.Attributes["id"].Value;
            tilesetName = nodeSourceDefinition[tagDataSourceName, nsMXPString].InnerText;
            AddID(id, tilesetName);
            TableInfoTileServer tilesetInfo = new TableInfoTileServer(tilesetName);

            tilesetInfo.TileServerInfoType = (TileServerType) Enum.Parse(typeof(TileServerType), nodeSourceDefinition[tagTileServerInfoType, nsMXPString].InnerText);
            if (tilesetInfo.TileServerInfoType == TileServerType.WMTS)
            {
                // The WMTS and custom parameter elements are found by qualified name without a
                // namespace, unlike the elements read from them.
                XmlNode wmtsParams = nodeSourceDefinition[tagWMTSParams];
                tilesetInfo.WMTSCapablitiesUrl = wmtsParams[tagWMTSTileServerCapabilitiesUrl, nsMXPString].InnerText;
                tilesetInfo.WMTSGetTilesUrl = wmtsParams[tagWMTSTileServerGetTilesUrl, nsMXPString].InnerText;
                tilesetInfo.WMTSVersion = wmtsParams[tagWMTSTileServerVersion, nsMXPString].InnerText;
                if (wmtsParams[tagWMTSCoordinateOrderOverride, nsMXPString] != null)
                    tilesetInfo.OverrideCoordinateOrder = Boolean.Parse(wmtsParams[tagWMTSCoordinateOrderOverride, nsMXPString].InnerText);
            }
            else if (tilesetInfo.TileServerInfoType == TileServerType.CustomLevelRowColumn)
            {
                XmlNode customTileServerParams = nodeSourceDefinition[tagCustomTSParams];
                tilesetInfo.TileServerUrl = customTileServerParams[tagTileServerURL, nsMXPString].InnerText;

                string customResolutions = customTileServerParams[tagCustomTSResolutions, nsMXPString].InnerText;
                // Resolutions are space-separated numbers parsed with the current culture's number
                // format. Example: "156543.03 78271.52" gives two levels.
                tilesetInfo.CustomResolutions = Array.ConvertAll<String, double>(customResolutions.Split(' '), double.Parse).ToList<double>();
                List<DPoint> origins = new List<DPoint>();
                string[] originValues = customTileServerParams[tagCustomTSOrigins, nsMXPString].InnerText.Split(' ');
                // Origins are consumed as x y pairs; a trailing unpaired value is ignored.
                // Example: "0 100 50 200" gives (0,100) and (50,200).
                for(int i = 0; i + 1 < originValues.Length; i+=2)
                {
                    origins.Add(new DPoint(double.Parse(originValues[i]), double.Parse(originValues[i + 1])));
                }
                tilesetInfo.CustomTileOrigins = origins;
                tilesetInfo.StartTileNum = Int32.Parse(customTileServerParams[tagTSStartTileNum, nsMXPString].InnerText);
                tilesetInfo.Origin = (TileServerOrigin)Enum.Parse(typeof(TileServerOrigin), customTileServerParams[tagTSOrigin, nsMXPString].InnerText);
            }
            else
            {
                XmlNode tileParams = nodeSourceDefinition[tagTSParams];
                tilesetInfo.TileServerUrl = tileParams[tagTileServerURL, nsMXPString].InnerText;
                // Tile height and width are read from elements literally named Height and Width;
                // either may be missing, and the default of the table info is then kept.
                if (tileParams["Height", nsMXPString] != null)
                    tilesetInfo.TileHeight = Int32.Parse(tileParams["Height", nsMXPString].InnerText);
                if (tileParams["Width", nsMXPString] != null)
                    tilesetInfo.TileWidth = Int32.Parse(tileParams["Width", nsMXPString].InnerText);

                if (tileParams[tagTSStartTileNum, nsMXPString] != null)
                    tilesetInfo.StartTileNum = Int32.Parse(tileParams[tagTSStartTileNum, nsMXPString].InnerText);
                
                // The origin element is required for generic servers, while attribution text and
                // font are optional.
                tilesetInfo.Origin = (TileServerOrigin)Enum.Parse(typeof(TileServerOrigin), tileParams[tagTSOrigin, nsMXPString].InnerText);
                if (tileParams[tagTSAttributionText, nsMXPString] != null)
                  tilesetInfo.AttributionText = tileParams[tagTSAttributionText, nsMXPString].InnerText;
                if (tileParams[tagTSAttributionFont, nsMXPString] != null)
                  tilesetInfo.AttributionFont = tileParams[tagTSAttributionFont, nsMXPString].InnerText;
            }
            if (nodeSourceDefinition[tagTSMaxLevel, nsMXPString] != null)
                tilesetInfo.MaxLevel = Int32.Parse(nodeSourceDefinition[tagTSMaxLevel, nsMXPString].InnerText);
            if (nodeSourceDefinition[tagTSMinLevel, nsMXPString] != null)
               tilesetInfo.MinLevel = Int32.Parse(nodeSourceDefinition[tagTSMinLevel, nsMXPString].InnerText);

            // Timeouts and IgnoreExceptions have no default; a missing element throws while the
            // table is being read.
            tilesetInfo.ReadTimeout = Int32.Parse(nodeSourceDefinition[tagTSReadTimeout, nsMXPString].InnerText);
            tilesetInfo.RequestTimeout = Int32.Parse(nodeSourceDefinition[tagTSRequestTimeout, nsMXPString].InnerText);
            tilesetInfo.IgnoreExceptions = Boolean.Parse(nodeSourceDefinition[tagTSIgnoreExceptions, nsMXPString].InnerText);

            // The coordinate system is stored as a MapBasic string, not as an srsName.
            CoordSys coordsys = Session.Current.CoordSysFactory.CreateFromMapBasicString(nodeSourceDefinition[tagTSCoordsys, nsMXPString].InnerText);
            tilesetInfo.Coordsys = coordsys;

            // All tile settings are in place before the reuse comparison, so a table with
            // different tiling is not reused.
            Table tlb = GetTableUnlessDifferent(id, tilesetInfo);
            if (tlb == null)
            {
                tilesetInfo.Alias = Session.Current.Catalog.GetValidTableName(null, tilesetInfo.Alias);
                tlb = Session.Current.Catalog.OpenTable(tilesetInfo);
                updateAlias(id, tlb.Alias);
            }
            return tlb;
        }

        /// <summary>
        /// Opens a GeoPackage table. The name and database table name elements are required. An
        /// optional connection supplies a base directory for the file name. The connection can be
        /// inline or a named connection from the session's global collection; the workspace
        /// collection is not searched here. Reuse is tried before opening under a valid name.
        /// Temporary column groups are not merged in this method.
        /// </summary>
        private Table Open_GeoPackage_Table(XmlNode nodeSourceDefinition, bool processAddColumns = true)
        {
            string id = null;
            string name = null;
            string databaseTableName = null;
            string databasePath = null;

            NamedConnectionInfo namedConnectionInfo = null;
            XmlElement connectionMemberElement = null;

            TableInfo tableinfo = null;

            id = nodeSourceDefinition.Attributes["id"].Value;


            name = nodeSourceDefinition[tagDataSourceName, nsMXPString].InnerText;
            AddID(id, name);

            databaseTableName = nodeSourceDefinition[tagGPKGTableName, nsMXPString].InnerText;

            // See if resource is a named connection, might need to a connection to get to it db as well.
            connectionMemberElement = nodeSourceDefinition[tagConnectionMember, nsMXPString];
            if (connectionMemberElement != null)
            {
                string connectionName = LoadConnectionMember(connectionMemberElement, out namedConnectionInfo);
                // A named connection is looked up only when no inline connection was loaded.
                if (namedConnectionInfo == null)
                    namedConnectionInfo = Session.Current.Catalog.NamedConnections.Get(connectionName);
            }

            connectionMemberElement = nodeSourceDefinition[tagFileName, nsMXPString];
            if (connectionMemberElement != null)
            {
                // Example: base D:\gpkg and file world.gpkg give D:\gpkg\world.gpkg; without a
                // connection the stored file name is used unchanged.
                if (namedConnectionInfo != null)
                    databasePath = Path.Combine(namedConnectionInfo.ConnectionString, connectionMemberElement.InnerText);
                else
                    databasePath = connectionMemberElement.InnerText;
            }

            // Try to open the table.
            tableinfo = new TableInfoGeopackage(name)
            {
                DatabasePath = databasePath,
                DatabaseTableName = databaseTableName
            };

            Table tlb = GetTableUnlessDifferent(id, tableinfo);
            if (tlb == null)
            {
                tableinfo.Alias = Session.Current.Catalog.GetValidTableName(null, tableinfo.Alias);
                tlb = Session.Current.Catalog.OpenTable(tableinfo);
                updateAlias(id, tlb.Alias);
            }

            return tlb;
        }
        
        /// <summary>
        /// Opens ASCII, dBase or Access tables; the element's local name picks the kind, and
        /// anything not ASCII or dBase is treated as Access. The name is required. An inline
        /// connection, when present, prefixes the data file path; a named connection's name is not
        /// used. Metadata is applied before reuse is checked, so columns and schema take part in
        /// the comparison. Temporary columns are merged afterwards when processAddColumns is true.
        /// </summary>
        private Table Open_ASCII_dBase_Access_Table(XmlNode nodeSourceDefinition, bool processAddColumns = true)
        {
            string id = null;
            string name = null;
            string dataPath = null;
            string tablePath = null;
            string tableType = null;
            NamedConnectionInfo info = null;//The connection (validate)
            XmlElement nodeConnMem = null;
            TableInfoMSAccess accessInfo = null;//The table
            TableInfo tlbInfo = null;
            Table tlb = null;

            id = nodeSourceDefinition.Attributes["id"].Value;
            name = nodeSourceDefinition[tagDataSourceName, nsMXPString].InnerText;
            AddID(id, name);
            nodeConnMem = nodeSourceDefinition[tagConnectionMember, nsMXPString];
            if (nodeConnMem != null)
                LoadConnectionMember(nodeConnMem, out info);
            nodeConnMem = nodeSourceDefinition[tagFileName, nsMXPString];
            if (nodeConnMem != null)
            {
                if (info != null)
                    dataPath = Path.Combine(info.ConnectionString, nodeConnMem.InnerText);
                else
                    dataPath = nodeConnMem.InnerText;
                // The table path is built from the stored name, not the combined path. It is
                // lower-cased, and every "txt" is replaced with "tab". Example: Data\Roads.TXT
                // gives data\roads.tab.
                tablePath = nodeConnMem.InnerText.ToLower().Replace("txt", "tab");
            }
            // These comparisons check only the local name; the caller has already checked the
            // namespace.
            if (tagAsciiFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName))
            {
                tableType = tagAsciiFileDataSourceMetadata;
                tlbInfo = new TableInfoAscii(name)
                {
                    DataPath = dataPath,
                    TablePath = tablePath
                };
            }
            else if (tagDBaseFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName))
            {
                tableType = tagDBaseFileDataSourceMetadata;
                tlbInfo = new TableInfodBase(name)
                {
                    DataPath = dataPath,
                    TablePath = tablePath
                };
            }
            else //MS Access
            {
                tableType = tagAccessFileDataSourceMetadata;
                accessInfo = new TableInfoMSAccess(name);
                accessInfo.DataPath = dataPath;
                accessInfo.TablePath = tablePath;
                // Access definitions require the table name element; the password element is
                // optional.
                accessInfo.AccessTableName = nodeSourceDefinition[tagAccessTableName, nsMXPString].InnerText;
                nodeConnMem = nodeSourceDefinition[tagAccessPassword, nsMXPString];
                if (nodeConnMem != null)
                    accessInfo.Password = nodeConnMem.InnerText;
                tlbInfo = accessInfo;
            }
            // The metadata element name depends on the table kind, so each kind reads only its own
            // metadata element.
            nodeConnMem = nodeSourceDefinition[tableType, nsMXPString];
            if (nodeConnMem != null)
                LoadFileDataSourceMetadata(nodeConnMem, tlbInfo);
            //
            // We need to differentiate between the case in which we are opening an existing file
            // and a new file output. If the file is being read in (e.g. workspace loading),
            // we could be trying to open the same file from different workspaces -  in this case we 
            // should re-use the open table. If on the other hand we are creating a fresh file we need to
            // ensure that there are no other tables open on the same path.
            //
            tlb = GetTableUnlessDifferent(id, tlbInfo);
            if (tlb == null)
            {
                tlbInfo.Alias = Session.Current.Catalog.GetValidTableName(null, tlbInfo.Alias);
                tlb = Session.Current.Catalog.OpenTable(tlbInfo);
                updateAlias(id, tlb.Alias);
            }
            if (processAddColumns)
                MergeTempColumnGroups(tlb, nodeSourceDefinition);
            return tlb;
        }

        /// <summary>
        /// Opens a view defined by a query. The name and the query inside the SQL query element are
        /// required, and the read-only attribute is optional. Reuse is checked by alias only,
        /// without a path fallback. A missing alias opens the view under the stored name, keeping
        /// the id mapping from AddID. An alias held by a different view makes the new one open
        /// under a valid name with the id remapped.
        /// </summary>
        private Table OpenViewTable(XmlNode nodeSourceDefinition)
        {
            string id = null;
            string alias = null;
            bool? readOnly = null;
            /*Required Values*/
            id = nodeSourceDefinition.Attributes["id"].Value;
            alias = nodeSourceDefinition[tagDataSourceName, nsMXPString].InnerText;

            AddID(id, alias);
            
            TableInfoView viewInfo = new TableInfoView(alias);

            XmlNode viewDefn = nodeSourceDefinition[tagTeltaTroSQLQuery, nsMXPString];
            viewInfo.Query = viewDefn[tagQuery, nsMXPString].InnerText;

            // ReadOnly is applied only when the attribute is present; otherwise the view keeps its
            // default.
            if (nodeSourceDefinition.Attributes[attrReadOnly] != null)
                readOnly = XmlConvert.ToBoolean(nodeSourceDefinition.Attributes[attrReadOnly].Value);
            if (readOnly != null)
                viewInfo.ReadOnly = readOnly.Value;

            Table tlb = Session.Current.Catalog.GetTable(alias);
            if (tlb == null)
                tlb = Session.Current.Catalog.OpenTable(viewInfo);
            else
                if (!(tlb.TableInfo.Equals(viewInfo)))
                {
                    viewInfo.Alias = Session.Current.Catalog.GetValidTableName(null, viewInfo.Alias);
                    tlb = Session.Current.Catalog.OpenTable(viewInfo);
                    updateAlias(id, tlb.Alias);
                }
            return tlb;
        }

        /// <summary>
        /// Opens a shapefile table. The name is optional, and a missing name means no id is
        /// recorded. An inline connection can prefix the file path. The shapefile metadata element
        /// is required, since its child lookups are not null-checked. Attribute and geometry column
        /// definitions, character set, default style and persistent cache come from it. An open
        /// table with the same alias and equal info is reused. A same-alias table that differs is
        /// closed only in serialization, and the new one opens under a valid name.
        /// </summary>
        private Table OpenShapeFileTable(XmlNode nodeSourceDefinition, bool processAddColumns = true)
        {
            NamedConnectionInfo info = null;
            string id = null;
            string name = null;

            id = nodeSourceDefinition.Attributes["id"].Value;
            name = this.NodeText(nodeSourceDefinition, tagDataSourceName);
            if (name != null)
            {
                AddID(id, name);
            }
            XmlElement nodeConnMem = nodeSourceDefinition[tagConnectionMember, nsMXPString];
            if (nodeConnMem != null)
                LoadConnectionMember(nodeConnMem, out info);
            TableInfoShapefile shapeInfo = new TableInfoShapefile(name);
            nodeConnMem = nodeSourceDefinition[tagFileName, nsMXPString];
            if (nodeConnMem != null)
            {
                if (info != null)
                    shapeInfo.DataPath = Path.Combine(info.ConnectionString, nodeConnMem.InnerText);
                else
                    shapeInfo.DataPath = nodeConnMem.InnerText;
                // Unlike the ASCII path, the table path comes from the combined data path,
                // lower-cased with every "dbf" replaced by "tab". Example: D:\shp\Roads.DBF gives
                // d:\shp\roads.tab.
                shapeInfo.TablePath = shapeInfo.DataPath.ToLower().Replace("dbf", "tab");
            }
            XmlElement shapefileDef = nodeSourceDefinition[tagShapeFileDataSourceMetadata, nsMXPString];
            XmlElement cols = shapefileDef[tagShapeFileAttributeDefinitionList, nsMXPString];
            if (cols != null)
            {
                foreach (XmlNode colNode in cols.ChildNodes)
                {
                    // Plain attribute definitions go through ParseColumn; geometry definitions
                    // build a GeometryColumn from their name and srsName attributes; other
                    // children are skipped.
                    if (tagFileAttributeDefinition.Equals(colNode.LocalName) && nsMXPString.Equals(colNode.NamespaceURI))
                        shapeInfo.Columns.Add(ParseColumn(colNode));
                    else
                    if (tagFileGeometryAttributeDefinition.Equals(colNode.LocalName) && nsMXPString.Equals(colNode.NamespaceURI))
                    {
                        string colName = GetAttribute(colNode, attrName, null);
                        string coordSysName = GetAttribute(colNode, attrSrsName, null);
                        CoordSys coordSys = Session.Current.CoordSysFactory.CreateCoordSys(coordSysName);
                        GeometryColumn geomCol = new GeometryColumn(colName, coordSys);
                        shapeInfo.Columns.Add(geomCol);
                    }
                }
            }
            nodeConnMem = shapefileDef[tagFileCharSet, nsMXPString];
            if (nodeConnMem != null)
                shapeInfo.CharSet = CharSetConverter.ToCharSet(nodeConnMem.InnerText);
            nodeConnMem = shapefileDef[tagFeatureStyle, nsMXPString];
            if (nodeConnMem != null)
                shapeInfo.DefaultStyle = LoadStyle(nodeConnMem.FirstChild);
            nodeConnMem = shapefileDef[tagShapeFilePersistentCache, nsMXPString];
            if (nodeConnMem != null)
            {
                bool persistCache = false;
                String val = nodeConnMem.InnerText;
                // Only TRUE in any letter case enables the persistent cache; any other text
                // disables it.
                if (val != null && String.Compare(val, "TRUE", StringComparison.OrdinalIgnoreCase) == 0)
                    persistCache = true;
                shapeInfo.PersistentCache = persistCache;
            }
            Table shapeTbl = Session.Current.Catalog.GetTable(name);
            if (shapeTbl != null)
            {
                if (shapeTbl.TableInfo.Equals(shapeInfo))
                {
                    if (processAddColumns)
                        MergeTempColumnGroups(shapeTbl, nodeSourceDefinition);
                    return shapeTbl;
                }
                else
                    if ( _isInSerialization )
                        shapeTbl.Close();
            }
            // Reached when no equal table exists; the table opens under a valid name and the id is
            // remapped to it.
            name = Session.Current.Catalog.GetValidTableName(null, name);
            shapeInfo.Alias = name;
            shapeTbl = Session.Current.Catalog.OpenTable(shapeInfo);
            updateAlias(id, shapeTbl.Alias);
            if (processAddColumns)
                MergeTempColumnGroups(shapeTbl, nodeSourceDefinition);
            return shapeTbl;
        }

        /// <summary>
        /// Recreates a result set table from its query and member list. The query and the selection
        /// condition with its string list are required. An open table with the same alias whose
        /// result set matches the query is cleared and refilled. Otherwise the query runs on a new
        /// connection to create a result set under a valid name, and the members are added. A
        /// differing same-alias table is closed first only in serialization.
        /// </summary>
        private Table OpenResultSetTable(XmlNode nodeSourceDefinition)
        {
            string id = nodeSourceDefinition.Attributes["id"].Value;
            string name = this.NodeText(nodeSourceDefinition, tagDataSourceName);
            if (name != null)
            {
                AddID(id, name);
            }

            XmlElement nodeQuery = nodeSourceDefinition[tagTeltaTroSQLQuery, nsMXPString];
            string query = NodeText(nodeQuery, tagQuery);

            XmlElement nodeStringList = nodeSourceDefinition[tagResultSetSelectionCondition, nsMXPString]
                [tagStringFilter, nsMXPString][tagStringList, nsMXPString];
            // The delimiter defaults to ";", and each of its characters acts as a separator.
            // Example: "1;4;9" gives members 1, 4 and 9.
            string delimiter = GetAttribute(nodeStringList, attrDelimiter, ";");
            List<string> members = new List<string>(nodeStringList.InnerText.Split(delimiter.ToCharArray()));

            Table tlb = Session.Current.Catalog.GetTable(name);
            if (tlb != null)
            {
                // The existing table must be a result set; as returns null for any other table
                // info.
                if ((tlb.TableInfo as TableInfoResultSet).SameAs(query))
                {
                    tlb.Clear();
                    tlb.AddMembers(members);
                    return tlb;
                }
                else
                    if ( _isInSerialization )
                        tlb.Close();
            }

            MIConnection cnn = new MIConnection();
            GalveTec command = cnn.CreateCommand();
            // The connection is opened after the command is created; the finally block closes it
            // even when creating the result set throws.
            cnn.Open();
            try
            {
                command.CommandText = query;
                name = Session.Current.Catalog.GetValidTableName(null, name);
                // The second argument is passed as true; the result set is registered under the
                // validated name, which is then mapped to the id.
                tlb = command.CreateResultSet(name, true);
                updateAlias(id, tlb.Alias);
                tlb.AddMembers(members);
            }
            finally
            {
                cnn.Close();
            }

            return tlb;
        }

        /// <summary>
        /// Opens an in-memory table from an inline feature collection. The name must be present
        /// because StartsWith is called on it. A name prefix marks bulk loading, in which features
        /// come as one binary payload instead of parsed GML. Without a feature collection element
        /// no table is created. In serialization an open table with equal info, ignoring temporary
        /// columns, is emptied and refilled instead of replaced.
        /// </summary>
        private Table OpenMemTable(XmlNode nodeSourceDefinition, bool processAddColumns = true)
        {
            Table memTbl = null;
            string name = null;
            IFeatureCollection fc = null;
            bool cached = false;
            bool bulkload = false;
            TableInfoMemTable info = null;

            string id = nodeSourceDefinition.Attributes["id"].Value;
            name = this.NodeText(nodeSourceDefinition, tagDataSourceName);
            // The four-character prefix is stripped before the name is used. Example: #B#_Points
            // opens as Points with bulk loading on.
            if (name.StartsWith("#B#_"))
            {
                name = name.Substring(4);
                bulkload = true;
            }
            if (name != null)
            {
                AddID(id, name);
            }

            XmlElement nodeConnMem = nodeSourceDefinition[tagFeatureCollectionDataSourceCache, nsMXPString];
            // The cache element's use-cache attribute, default false, marks the table info as
            // temporary.
            if (nodeConnMem != null)
                cached = GetAttribute(nodeConnMem, attrUseCache, false);

            nodeConnMem = nodeSourceDefinition["FeatureCollection", nsMXPString];
            XmlReader rdr = null;
            if (nodeConnMem != null)
            {
                rdr = new XmlNodeReader(nodeConnMem);
                IFeatureCollection features = GmlHandlerFactory.CreateFeatureCollection(nsMXPString, rdr); // parses a FeatureCollection or FeatureMembers
                // The table info is derived from the parsed features, so the columns follow the
                // content of the collection.
                info = TableInfoFactory.CreateFromFeatureCollection(name, TableType.MemTable, features) as TableInfoMemTable;
                info.Temporary = cached; // Transient Column...
                if (_isInSerialization)
                {
                    memTbl = Session.Current.Catalog.GetTable(name);
                    if (memTbl != null)
                    {
                        // Temporary column groups are dropped before refilling, and merged again
                        // below from the definition when processAddColumns is true.
                        if ( info.EqualsNoTempColumn(memTbl.TableInfo as TableInfoMemTable ) )
                        {
                            memTbl.DropTempColumnGroups(memTbl.TableInfo.Columns);
                            fc = memTbl;
                            fc.Clear();
                            if (bulkload)
                                AddFeaturesFromBinaryStream(rdr, memTbl);
                            else
                                fc.Add(features);
                            if (processAddColumns)
                                MergeTempColumnGroups(memTbl, nodeSourceDefinition);
                            return memTbl;
                        }
                        else
                            memTbl.Close();
                    }
                }
                info.Alias = Session.Current.Catalog.GetValidTableName(null, info.Alias);
                memTbl = Session.Current.Catalog.CreateTable(info);
                // A fresh table in serialization with bulk loading is filled from the binary
                // stream, and its id mapping keeps the name recorded earlier; every other new
                // table gets the parsed features and a remapped id.
                if (_isInSerialization && bulkload)
                    AddFeaturesFromBinaryStream(rdr, memTbl);
                else
                {
                    fc = memTbl;
                    fc.Add(features);
                    updateAlias(id, memTbl.Alias);
                }
            }
            if (processAddColumns)
                MergeTempColumnGroups(memTbl, nodeSourceDefinition);
            return memTbl;
        }

        #region XDP
        /// <summary>
        /// Opens a table through an external data provider. The connection is found by name, first
        /// in the workspace collection and then in the global one, or read from an inline XDP
        /// connection element. The XDP definition element is required. Its first child selects a
        /// persistence provider, and when none is found null is returned after the id was already
        /// recorded. The provider's table definition is reused or opened. Session info then records
        /// whether the connection is named or kept in place.
        /// </summary>
        private Table OpenEDPTable(XmlNode nodeSourceDefinition)
        {
            if (_services == null)
                throw new ArgumentNullException("services");

            IDataSourceDefinition inlineDataSourceDefinition = null;
            string connName = null;
            XmlNode connNode = nodeSourceDefinition[tagConnectionMember, nsMXPString];
            if (connNode != null)
            {
                XmlNode connNameNode = connNode[tagConnectionName, nsMXPString];
                if (connNameNode != null)
                    connName = connNameNode.InnerText;
            }
            NamedConnectionInfo info = null;
            bool foundInWorkspace = false;

            // A non-empty connection name takes precedence; the inline connection is read only
            // when the connection member has no name.
            if (!string.IsNullOrEmpty(connName))
            {
                NamedConnectionInfoCollection infoCol = Session.Current.Catalog.GetNamedConnectionCollection(_workspaceFileName);
                if (infoCol != null && infoCol.Contains(connName))
                {
                    info = infoCol.Get(connName);
                    inlineDataSourceDefinition = info.DataSourceDefinition;
                    foundInWorkspace = true;
                }
                if (info == null)
                {
                    NamedConnectionInfoCollection globalInfoCol = Session.Current.Catalog.NamedConnections;
                    if (globalInfoCol != null)
                    {
                        info = globalInfoCol.Get(connName);
                        inlineDataSourceDefinition = info.DataSourceDefinition;
                        foundInWorkspace = false;
                    }
                }
            }
            else if (connNode != null)
            {
                // The inline connection's first child selects the provider that reads the data
                // source definition; without a provider the definition stays null.
                XmlNode defNode = connNode[tagInlineXDPConnection, nsMXPString].FirstChild;
                IMxpPersistenceProvider def_persistenceProvider = EDPPersistenceUtils.GetMxpPersistenceProvider(defNode);
                if (def_persistenceProvider != null)
                    inlineDataSourceDefinition = def_persistenceProvider.ReadDataSourceDefinition(defNode as XmlElement);
            }

            string id = nodeSourceDefinition.Attributes["id"].Value;
            string name = this.NodeText(nodeSourceDefinition, tagDataSourceName);
            if (name != null)
            {
                AddID(id, name);
            }

            XmlNode XDPDefinitionNode = nodeSourceDefinition[tagXDPDefined, nsMXPString];
            IMxpPersistenceProvider provider = EDPPersistenceUtils.GetMxpPersistenceProvider(XDPDefinitionNode.FirstChild);
            if (provider == null)
                return null;
            // The table definition is built from the provider's table definition, the connection's
            // data source definition and the load services, under the workspace name.
            var definition = new TableDefinition(provider.ReadTableDefinition((XDPDefinitionNode.FirstChild as XmlElement), inlineDataSourceDefinition, this._services), name);
            Table tlb = GetTableUnlessDifferent(id, definition);
            if (tlb == null)
            {
                definition.Alias = Session.Current.Catalog.GetValidTableName(null, definition.Alias);
                tlb = Session.Current.Catalog.OpenTable(definition, null);
                updateAlias(id, tlb.Alias);
            }

            // Named connections are recorded by name, plus the workspace file name when found
            // there. Inline definitions keep the connection string with the table, and with
            // neither the session info is left as opened.
            if (info != null)
            {
                if (foundInWorkspace)
                    tlb.SessionInfo.ConnectionLocalName = _workspaceFileName;
                tlb.SessionInfo.ConnectionName = connName;
                tlb.SessionInfo.IsConnectionStringInPlace = false;
            }
            else if (inlineDataSourceDefinition != null)
                tlb.SessionInfo.IsConnectionStringInPlace = true;

            return tlb;
        }
        #endregion // XDP


        /// <summary>
        /// Loads bulk feature data from a FeatureMembers element whose first Feature holds the
        /// payload as text. The text fills an AllType value, which the table processes with
        /// COMMENT_INSERT. Returns the table's result, or false when the expected elements are not
        /// found. Only the first Feature is read.
        /// </summary>
        private bool AddFeaturesFromBinaryStream(XmlReader rdr, Table table)
        {
            bool retVal = false;
            // MoveToContent skips whitespace and similar nodes so the start-element checks see the
            // actual element.
            rdr.MoveToContent();
            if (rdr.IsStartElement("FeatureMembers", nsMXPString))
            {
                // FeatureMembers
                rdr.ReadStartElement("FeatureMembers", nsMXPString);
                rdr.MoveToContent();
                if (rdr.IsStartElement("Feature", nsMXPString))
                {
                    // Feature
                    rdr.ReadStartElement("Feature", nsMXPString);
                    rdr.MoveToContent();
                    rdr.MoveToContent();
                    // ReadString returns the text content of the Feature element, which holds the
                    // whole payload.
                    string text = rdr.ReadString();
                    TeltaTro.AllTypeWrapper.AllType data = new TeltaTro.AllTypeWrapper.AllType();
                    data.ResetAllType(text);
                    retVal = table.InternalTable.ProcessBinaryObjectData(
                        data, TeltaTro.DataAccessWrapper.EMIPROCESSBINARY_TYPE.COMMENT_INSERT);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Dispatches one definition element to its opener by local name in the MXP namespace; the
        /// first matching test wins. processAddColumns is forwarded only to openers that take it.
        /// DBMS, view, tile server, result set and XDP tables never merge temporary columns here.
        /// Unrecognised elements return null without error. A named definition reference is
        /// resolved and loaded, and also returns null. GeoTools definitions raise
        /// NotSupportedException.
        /// </summary>
        internal Table LoadDataSource(XmlNode nodeSourceDefinition, bool processAddColumns = true)
        {
            Table tlb = null;
            if ("TABFileDataSourceDefinition".Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenNativeTable(nodeSourceDefinition, processAddColumns);
            else if (tagRasterFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenNativeTable(nodeSourceDefinition, processAddColumns);
            else if ("TABFileDataSourceDefinition".Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenNativeTable(nodeSourceDefinition, processAddColumns);
            else if (tagGridFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenNativeTable(nodeSourceDefinition, processAddColumns);
            else if (tagDBDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenDBMSTable(nodeSourceDefinition);
            else if (tagFeatureCollectionDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenMemTable(nodeSourceDefinition, processAddColumns);
            else if (tagWMSDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenWMSTable(nodeSourceDefinition, processAddColumns);
            else if (tagTeltaTroSQLDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenViewTable(nodeSourceDefinition);
            else if (tagGeoPackageDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = Open_GeoPackage_Table(nodeSourceDefinition, processAddColumns);
            else if (tagTileServerURLDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenTileServerTableWithURL(nodeSourceDefinition);
            else if (tagAsciiFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = Open_ASCII_dBase_Access_Table(nodeSourceDefinition, processAddColumns);
            else if (tagDBaseFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = Open_ASCII_dBase_Access_Table(nodeSourceDefinition, processAddColumns);
            else if (tagAccessFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = Open_ASCII_dBase_Access_Table(nodeSourceDefinition, processAddColumns);
            else if (tagResultSetDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenResultSetTable(nodeSourceDefinition);
            else if (tagShapeFileDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenShapeFileTable(nodeSourceDefinition, processAddColumns);
            else if (tagXDPDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                tlb = OpenEDPTable(nodeSourceDefinition);
            else if (tagNamedDataSourceDefinitionRef.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                ResolveNamedDataSourceDefinitionRef(nodeSourceDefinition);
            else if (tagGeoToolsDataSourceDefinition.Equals(nodeSourceDefinition.LocalName) && nsMXPString.Equals(nodeSourceDefinition.NamespaceURI))
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotSupported", new Object[] { tagGeoToolsDataSourceDefinition }));
            // Null tells LoadDataSourceSet to leave the definition out of the second pass.
            return tlb;
        }
        /// <summary>
        /// Replaces a named data source reference with the definition a named resource resolver
        /// returns. It is passed the reference's full XML. Ids in the resolved node are changed
        /// against the ID dictionary, its connections are loaded for this workspace, and its named
        /// data source definitions are loaded through this loader. NotSupportedException is thrown
        /// when there is no resolver or the reference does not resolve.
        /// </summary>
        internal void ResolveNamedDataSourceDefinitionRef(XmlNode nodeDataSourceDefinition)
        {
            XmlNode resourceNode = null;
            INamedResourceResolver resourceResolver = Session.Current.NamedResourceResolver;
            if (resourceResolver != null)
            {
                resourceNode = resourceResolver.ResolveResource(NamedResourceType.Table, nodeDataSourceDefinition.OuterXml);
                if (resourceNode != null)
                {
                    // Ids are changed before loading so the resolved definitions are registered
                    // under ids that fit this workspace's dictionary.
                    ChangeNamedResourceId(_IDDictionary, resourceNode, new Dictionary<string, string>());
                    LoadConnectionSet(resourceNode, tagNamedDataSourceDefinition, _workspaceFileName);	
                    LoadDataSourceSet(resourceNode, tagNamedDataSourceDefinition, null, this);
                }
                else
                    throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved",
                        new Object[] { tagNamedDataSourceDefinitionRef }));
            }
            else
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.TagNotResolved",
                    new Object[] { tagNamedDataSourceDefinitionRef }));
        }
        //
        // Load all the datasources for the tables - 
        // this occurs in two phases - the first one creates
        // all the dependent tables.
        //
        internal void LoadDataSourceSet(XmlNode dataSourceDefinitionSetNode)
        {
            // Maps each opened table to its definition node for the second pass. Tables are opened
            // with processAddColumns false because column groups can refer to other tables by id,
            // and those must all be open first. Two definitions returning the same table make Add
            // throw, which is handled like any other failure of that definition.
            Dictionary<Table, XmlNode> tableMap = new Dictionary<Table, XmlNode>();
            // Kept outside the try so the catch block can report which definition failed.
            string tableName = "";
            string tableType = "";
            foreach (XmlNode definitionNode in dataSourceDefinitionSetNode.ChildNodes)
            {
                try
                {
                    tableName = definitionNode.Attributes["id"].Value;
                    // The first child's text is stored only to describe the failed definition in
                    // the error list.
                    tableType = definitionNode.FirstChild.InnerText;
                    Table tlb = LoadDataSource(definitionNode, false);
                    if (tlb != null)
                        tableMap.Add(tlb, definitionNode);
                }
                catch (Exception e)
                {
                    // With partial loading the failure is recorded and the id removed from the
                    // dictionary, so later references do not resolve to a table that never opened;
                    // otherwise the exception propagates and loading stops.
                    if (Session.Current.PartialWSLoadingEnabled)
                    {
                        this.m_erroneousLayers.Add(new Tuple<string,string,string>(tableName, tableType,e.Message));
                        if (_IDDictionary.Contains(tableName))
                        {
                            _IDDictionary.Remove(tableName);
                        }
                    }
                    else
                        throw e;
                }
            }

            // Runs outside the try, so a failure while merging temporary columns propagates even
            // when partial loading is enabled.
            foreach (Table tbl in tableMap.Keys)
                MergeTempColumnGroups(tbl, tableMap[tbl]);
        }
    }
}
