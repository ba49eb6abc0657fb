/*
 * Keeps a list of match tables and saves it to an XML file or loads it back. Each table records a
 * path, a description, a refine table name, an optional match threshold, associated maps and match
 * field names. A dictionary can start empty, be loaded from an existing file at a path, or be
 * built from open tables, where each indexed column becomes a match field. Import merges tables
 * read by the GeoDictionaryWrapper reader, which handles a separate format, and converts index
 * numbers to column aliases by opening each table. _PathName is shared state: ReadFile,
 * Write(path) and Import set it, and Write() needs it. GeoDictionaries is a list of dictionaries
 * that rejects duplicates, either by instance or by path compared without case, and can collect
 * matching tables from every dictionary.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections.Specialized;

namespace TeltaTro.Data.GeoDictionary
{
    /// <summary>
    /// Summary description for GeoDictionary.
    /// </summary>
    public sealed class GeoDictionary
    {
        /// <summary>
        /// Every constructor creates this collection with this dictionary as its owner, and every
        /// member reads and writes tables through it.
        /// </summary>
        private MatchTables _MatchTables;

        /// <summary>
        /// Save writes elements under these names and ReadFile looks them up with exact,
        /// case-sensitive matching, so renaming one breaks files that already exist.
        /// </summary>
        internal const String tagGeoDictionary = "GeoDictionary";
        internal const String tagDefaultMatchThreshold = "DefaultMatchThreshold";
        internal const String tagPathName = "PathName";
        internal const String tagMatchTables = "MatchTables";
        internal const String tagMatchTable = "MatchTable";
        internal const String tagTablePath = "TablePath";
        internal const String tagTableDescription = "TableDescription";
        internal const String tagRefineTableName = "RefineTableName";
        internal const String tagMatchThreshold = "MatchThreshold";
        internal const String tagAssociatedMaps = "AssociatedMaps";
        internal const String tagAssociatedMap = "AssociatedMap";
        internal const String tagMatchFields = "MatchFields";
        internal const String tagMatchField = "MatchField";
        internal const String tagFieldName = "FieldName";

        /// <summary>
        /// Text of the XML comment node that Save writes; ReadFile never reads it.
        /// </summary>
        internal const String tagGeoDictionaryFile = "GeoDictionary file";

        /// <summary>
        /// Stays empty until the path constructor, ReadFile, Write(path) or Import supplies a path;
        /// Write() throws while it is empty.
        /// </summary>
        private string _PathName = "";
        /// <summary>
        /// ReadFile also falls back to 80 when the file has no DefaultMatchThreshold text.
        /// </summary>
        private double _mDefaultMatchThreshold = 80;

        public GeoDictionary()
        {
            _MatchTables = new MatchTables(this);
        }

        /// <summary>
        /// When the file does not exist, the dictionary stays empty but keeps the path, so a later
        /// Write() creates the file there. An existing file that fails to load or validate makes
        /// ReadFile throw ArgumentException.
        /// </summary>
        public GeoDictionary(String pathName)
        {
            _MatchTables = new MatchTables(this);
            _PathName = pathName;

            if (File.Exists(pathName))
            {
                ReadFile(pathName);
            }
        }

        /// <summary>
        /// A null enumerator gives an empty dictionary. No path is set, so Write() throws until
        /// Write(path) has been called.
        /// </summary>
        public GeoDictionary(ITableEnumerator tables)
        {
            _MatchTables = new MatchTables(this);

            if (tables != null)
            {
                MatchTable matchTable;

                foreach (Table tb in tables)
                {
                    // These tables go straight into _MatchTables, not through AddMatchTable, so
                    // they are neither cloned nor checked for duplicates.
                    matchTable = new MatchTable(tb.TableInfo.TablePath);
                    matchTable.TableDescription = tb.TableInfo.Description;

                    if (tb.TableInfo.Columns != null)
                    {
                        MatchFields matchFields = matchTable.MatchFields;
                        foreach (Column col in tb.TableInfo.Columns)
                        {
                            // Only indexed columns become match fields, each stored under its
                            // alias.
                            if (col.Indexed)
                                matchFields.Add(col.Alias);
                        }
                    }

                    _MatchTables.Add(matchTable);
                }
            }
        }

        /// <summary>
        /// Returns a string that represents this GeoDictionary.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // GeoDictionaries.ToString joins these paths.
            return _PathName;
        }

        /// <summary>
        /// Path to this GeoDictionary
        /// </summary>
        public String PathName
        {
            get { return _PathName; }
        }

        /// <summary>
        /// The default match threshold
        /// </summary>
        public double DefaultMatchThreshold
        {
            get { return _mDefaultMatchThreshold; }
            set { _mDefaultMatchThreshold = value; }
        }

        /// <summary>
        /// Find the match table if it exists, else returns null. "Resorted" to use tablePath since it
		/// doesn't return GetFullTablePath, as it won't find the match table properly.
        /// </summary>
        /// <param name="tablePath"></param>
        /// <returns></returns>
        public MatchTable Find(string tablePath)
        {
            // Compares first against the stored TablePath and then against GetFullTablePath, both
            // without case, and returns the first stored instance that matches rather than a copy.
            // Changes to the result therefore change this dictionary.
            foreach(MatchTable match in _MatchTables)
            {
                if (string.Compare(match.TablePath, tablePath, true) == 0 || 
					string.Compare(match.GetFullTablePath(), tablePath, true) == 0)
                    return match;
            }
            return null;
        }

        /// <summary>
        /// Replace an old match table with a new match table. Both of
        /// the parameters are Match Tables. 
        /// </summary>
        /// <param name="oldMatchTable"></param>
        /// <param name="newMatchTable"></param>
        /// <returns></returns>
        public int Replace(MatchTable oldMatchTable, MatchTable newMatchTable)
        {
            // The MatchTables collection decides what the returned int means.
            return _MatchTables.Replace(oldMatchTable, newMatchTable);
        }
        
        /// <summary>
        /// Match tables in this GeoDictionary
        /// </summary>
        public MatchTables MatchTables
        {
            get { return _MatchTables; }
        }

        /// <summary>
        /// Add a match table to the GeoDictionary
        /// </summary>
        /// <param name="matchTable"></param>
        /// <returns></returns>
        public int AddMatchTable(MatchTable matchTable)
        {
            // Stores a clone, so the caller's instance is not held. Returns the index where the
            // clone went, or -1 when Contains already finds the table; Import depends on that
            // index to reach the stored copy.
            if(!_MatchTables.Contains(matchTable))
                return _MatchTables.Add(matchTable.Clone());

            return -1;
        }

        /// <summary>
        /// Add match tables to the GeoDictionary
        /// </summary>
        /// <param name="matchTables"></param>
        /// <returns></returns>
        public int AddMatchTables(MatchTables matchTables)
        {
            // Counts only the tables actually added. For example, three tables with one already
            // present return 2.
            int retValue = 0;

            foreach(MatchTable matchTable in matchTables)
            {
                if (AddMatchTable(matchTable) >= 0)
                    retValue ++;
            }

            return retValue;
        }

        /// <summary>
        /// Append the MatchTables of this GeoDictionary to the GeoDictionary specified in the <paramref name="pathName"/>
        /// </summary>
        /// <param name="pathName"></param>
        public void Append(String pathName)
        {
            // Loads the target file, or starts empty if it is missing, then merges this
            // dictionary's tables into it and rewrites the file. This instance and its PathName
            // are left unchanged.
            GeoDictionary workGeoDictionary = new GeoDictionary(pathName);
            workGeoDictionary.AddMatchTables(this.MatchTables);
            workGeoDictionary.Write(pathName);
        }

        /// <summary>
        /// Write this GeoDictionary to the file specified in the <paramref name="pathName"/>
        /// </summary>
        /// <param name="pathName"></param>
        public void Write(String pathName)
        {
            FileStream outFS = null;
            try
            {
                // FileMode.Create truncates any existing file before Save runs.
                outFS = File.Open(pathName, FileMode.Create);
                this.Save(outFS);
                // The path is recorded only after Save returns without throwing.
                _PathName = pathName;
            }
            finally
            {
                // Closing in finally releases the file handle even when Save throws.
                if (outFS != null)
                    outFS.Close();	
            }
        }

		/// <summary>
		/// Writes the GeoDictionary to the original location (PATH)
		/// </summary>
		public void Write()
		{
			// Throws unless a path came from the constructor, ReadFile, Write(path) or Import.
			if(_PathName == null || _PathName.Length < 1)
				throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.NoGeoDictionaryPath"));

            Write(_PathName);
		}

        /// <summary>
        /// Import Geo dictionary according to the specified <paramref name="FileName"/>
        /// </summary>
        /// <param name="FileName"></param>
        public void Import(String FileName)
        {
            // A missing file throws here, and a file the wrapper cannot read throws
            // NotValidGeoDictionary below. Tables already in this dictionary stay, and imported
            // ones are merged through AddMatchTable.
            if (!System.IO.File.Exists(FileName))
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.FileNotFound", FileName));

            MatchTable match;
            Table table;			

            TeltaTro.GeoDictionaryWrapper.mGeoDictionary wrapper = new TeltaTro.GeoDictionaryWrapper.mGeoDictionary(FileName);

            if((wrapper != null) && (wrapper.Read(FileName)))
            {
                // A dictionary with no path takes the imported file's path. Relative paths are
                // then computed against that folder, and a later Write() writes to that file.
                if (this._PathName == null || this._PathName.Length < 1)
                    this._PathName = wrapper.GetFilePath();

                // Base folder handed to FindRelativePath for each table and geoset path.
                String dictionaryPath = System.IO.Path.GetDirectoryName(this._PathName);
                String fullPathName,tableRelPath,resolveColPath;
                String geosetName,geosetPath;
                int i, iTableMatch;

                TeltaTro.GeoDictionaryWrapper.mGeoTableEnum matchTables = wrapper.CreateGeoTableEnum();
                TeltaTro.GeoDictionaryWrapper.mGeoTable workTable = matchTables.Next();

                while(workTable != null)
                {
                    // The path is stored relative when the session has a TableSearchPath and
                    // FindRelativePath succeeds; otherwise the full file name is stored.
                    fullPathName = workTable.GetFullFileName();

                    //If the table path is relative to the GeoDictionary path, use the
                    //existing relative path. If not, use the absolute path. This is 
                    //needed so that the GeoDictionary will operate correctly regardless
                    //of the path it is installed to.

                    // reference in dictionary is absolute - take care in multi-*.TAB tables
                    if (Engine.Session.Current.TableSearchPath != null &&
                        Engine.Session.Current.TableSearchPath.FindRelativePath(dictionaryPath, fullPathName, out tableRelPath, out resolveColPath))
                    {	// absolute - has *.TAB ref
                        match = new MatchTable(tableRelPath);
                    }
                    else 
                    {
                        // means that it could not be found, or was a multi-name table
                        match = new MatchTable(fullPathName);
                    }

                    match.TableDescription = workTable.GetDescription();

                    if (workTable.IsRefined())
                        match.RefineTableName = workTable.GetRefineTableName();

                    // An empty geosetPath keeps the geoset name as it is. Otherwise path and name
                    // are joined by plain concatenation with no separator added, then made
                    // relative the same way as table paths.
                    if (workTable.GetGeosetCount() > 0)
                    {
                        geosetPath = workTable.GetGeosetPath();
						for (i=0;i<workTable.GetGeosetCount(); i++)
						{
							geosetName = workTable.GetGeosetName(i);

							if (geosetPath == "")
							{
								match.AddAssociatedMap(geosetName);
							}
							else
							{
								// reference in dictionary is absolute
								if (Engine.Session.Current.TableSearchPath != null &&
									Engine.Session.Current.TableSearchPath.FindRelativePath(dictionaryPath, geosetPath + geosetName, out tableRelPath, out resolveColPath))
								{	// absolute - has *.TAB ref
									match.AddAssociatedMap(tableRelPath);
								}
								else 
								{
									// means that it could not be found, or was a multi-name table
									match.AddAssociatedMap(geosetPath + geosetName);
								}
							}
						}
                    }
                    // Returns -1 for a table already present, and then no match field info is
                    // added for it.
                    iTableMatch = this.AddMatchTable(match);

                    // add index info if needed
                    if((iTableMatch >=0) && workTable.IsMatchable())
                    {
                        // AddMatchTable stored a clone, so the fields must go on the stored
                        // instance fetched by index, not on match.
                        match = this._MatchTables[iTableMatch];  // find the one we put in
                        // The table is opened only to map index numbers to column aliases. If
                        // OpenTable returns null, the table stays without match fields.
                        table = match.OpenTable();
                        if(table != null)
                        {
                            MatchFields matchFields = match.MatchFields;

                            // U fields are added first, then N fields, each in the reader's order,
                            // and negative orders are skipped. Each order is turned into a string
                            // and matched against Column.IndexName: order 2 becomes "2" and picks
                            // the column whose IndexName is "2". When no column matches, an empty
                            // name is added.
                            int nCount = workTable.GetUMatchFieldCount();
                            for(int k=0; k<nCount; k++)
                            {
                                int nIndexOrder = workTable.GetUMatchFieldOrder(k);
                                if(nIndexOrder >= 0)
                                    matchFields.Add(GetColumnName(nIndexOrder.ToString(), table.TableInfo.Columns));
                            }
                            nCount = workTable.GetNMatchFieldCount();
                            for(int k=0; k<nCount; k++)
                            {
                                int nIndexOrder = workTable.GetNMatchFieldOrder(k);
                                if(nIndexOrder >= 0)
                                    matchFields.Add(GetColumnName(nIndexOrder.ToString(), table.TableInfo.Columns));
                            }
                            table.Close();
                        }
                    }
                    // get then next table
                    workTable = matchTables.Next();
                }
            }
            else
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.NotValidGeoDictionary", FileName));
        }

        /// <summary>
        /// Scans the columns in order and returns the alias of the first one whose IndexName equals
        /// indexName exactly, or "" when none does.
        /// </summary>
        private String GetColumnName(string indexName, Columns cols)
        {
            foreach(Column col in cols)
            {
                if (col.IndexName == indexName)
                    return col.Alias;
            }
            return "";
        }
        
        /// <summary>
        /// Builds the whole document in memory before writing anything to outStream. Its layout is
        /// a declaration, a comment, then a root holding DefaultMatchThreshold and MatchTables,
        /// with one MatchTable element per table.
        /// </summary>
        private void Save(Stream outStream)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // The declaration names the Encoding.Default encoding, and XmlDocument.Save writes the
            // stream in the encoding named there.
            XmlNode xNode = xmlDoc.CreateXmlDeclaration("1.0", Encoding.Default.HeaderName, "yes");
            xmlDoc.AppendChild(xNode);

            XmlNode xCommentNode = xmlDoc.CreateComment(tagGeoDictionaryFile);
            xmlDoc.AppendChild(xCommentNode);

            XmlElement root = xmlDoc.CreateElement(tagGeoDictionary);
            xmlDoc.AppendChild(root);

            XmlElement defaultMatchThreshold = xmlDoc.CreateElement(tagDefaultMatchThreshold);
            // Formatted with the current culture; ReadFile parses it with double.Parse, also in
            // the current culture.
            defaultMatchThreshold.InnerText = DefaultMatchThreshold.ToString();
            root.AppendChild(defaultMatchThreshold);

            XmlElement matchTables = xmlDoc.CreateElement(tagMatchTables);

            root.AppendChild(matchTables);
            foreach(MatchTable matchTable in _MatchTables)
            {
                XmlElement match = xmlDoc.CreateElement(tagMatchTable);
                matchTables.AppendChild(match);

                XmlElement tablePath = xmlDoc.CreateElement(tagTablePath);
                // The variable tablePath is reused for every child element, not only for the path.
                tablePath.InnerText  = matchTable.TablePath;
                match.AppendChild(tablePath);

                tablePath = xmlDoc.CreateElement(tagTableDescription);
                tablePath.InnerText  = matchTable.TableDescription;
                match.AppendChild(tablePath);

                tablePath = xmlDoc.CreateElement(tagRefineTableName);
                tablePath.InnerText  = matchTable.RefineTableName;
                match.AppendChild(tablePath);

                tablePath = xmlDoc.CreateElement(tagMatchThreshold);
                // The element is always written but is left empty when no threshold is set.
                // LoadMatchTable skips empty text, so the threshold stays unset after a round
                // trip.
                if (matchTable.IsMatchThresholdSet)
                    tablePath.InnerText  = matchTable.MatchThreshold.ToString();
                match.AppendChild(tablePath);


                // Written even when the table has no maps; LoadAssociatedMaps then leaves the maps
                // null.
                XmlElement e = xmlDoc.CreateElement(GeoDictionary.tagAssociatedMaps);
                match.AppendChild(e);

                if (matchTable.AssociatedMaps != null)
                {
                    foreach(String map in matchTable.AssociatedMaps)
                    {
                        tablePath = xmlDoc.CreateElement(tagAssociatedMap);
                        tablePath.InnerText = map;
                        e.AppendChild(tablePath);
                    }					
                }

                XmlElement matchFields = xmlDoc.CreateElement(tagMatchFields);				
                match.AppendChild(matchFields);

                foreach(MatchField field in matchTable.MatchFields)
                {
                    XmlElement matchField = xmlDoc.CreateElement(tagMatchField);

                    matchFields.AppendChild(matchField);

                    // A field with an empty name still gets a MatchField element but no FieldName
                    // child, so LoadMatchFields drops it on reload.
                    if (field.FieldName.Length > 0)
                    {
                        tablePath = xmlDoc.CreateElement(tagFieldName);
                        tablePath.InnerText = field.FieldName;
                        matchField.AppendChild(tablePath);
                    }
                }
            }
            xmlDoc.Save(outStream);
        }

        /// <summary>
        /// Sets _PathName only after the root element passes validation, then reads every child of
        /// MatchTables as a table.
        /// </summary>
        private void ReadFile(String pathName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
	        XmlElement	root; 
	        XmlNode xNode;
            XmlNodeList xNodeList;
            String tagValue;
            MatchTable matchTable;

            try
            {
                xmlDoc.Load(pathName);
            }
            catch(Exception ex)
            {
                // Every load failure becomes an ArgumentException whose message is the original
                // message followed by its stack trace.
                throw new ArgumentException(ex.Message + ex.StackTrace);
            }

            root = xmlDoc.DocumentElement;

            // The root element must be named GeoDictionary, matched with case.
            if((root == null) || (root.Name != tagGeoDictionary))
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.NotValidGeoDictionary", pathName));

            xNode = root.SelectSingleNode(tagDefaultMatchThreshold);
            if( xNode != null && xNode.InnerText.Length > 0)
                DefaultMatchThreshold = double.Parse(xNode.InnerText);
            else
                DefaultMatchThreshold = 80;

            _PathName = pathName;

            xNode = root.SelectSingleNode(tagMatchTables);
            if((xNode == null) || (!xNode.HasChildNodes))
                return;

            xNodeList = xNode.ChildNodes;				
            // Children are not checked for the MatchTable name. Any child without a non-empty
            // TablePath child, including comment and whitespace nodes, is skipped.
            for(int matches=0; matches<xNodeList.Count; matches ++)
            {
                tagValue = GetNodeValue(xNodeList.Item(matches), tagTablePath);

                if (tagValue != "")
                {
                    matchTable = new MatchTable(tagValue);
                    if(matchTable != null)
                    {
                        LoadMatchTable(xNodeList.Item(matches), ref matchTable);
                        // Added directly, so a table listed twice in the file is kept twice and is
                        // not cloned.
                        _MatchTables.Add(matchTable);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the text of the first direct child whose name matches exactly. It returns ""
        /// both when no such child exists and when the child is empty.
        /// </summary>
        private String GetNodeValue(XmlNode xParentNode, String tagName)
        {
            for(int i=0; i< xParentNode.ChildNodes.Count;i++)
            {
                if(xParentNode.ChildNodes.Item(i).Name.CompareTo(tagName) == 0)
                    return xParentNode.ChildNodes.Item(i).InnerText;
            }
            return "";
        }

        /// <summary>
        /// Names not handled in the switch are ignored, including TablePath, which the caller has
        /// already read. When an element repeats, the last one wins.
        /// </summary>
        private void LoadMatchTable(XmlNode tableNode, ref MatchTable table)
        {
            if (!tableNode.HasChildNodes)
                return;

            foreach(XmlNode node in tableNode.ChildNodes)
            {
                switch(node.Name)
                {
				case tagTableDescription:
					table.TableDescription = node.InnerText;
					break;
				case tagRefineTableName:
					table.RefineTableName = node.InnerText;
					break;
				case tagMatchThreshold:
					if (node.InnerText.Length > 0)
						table.MatchThreshold = double.Parse(node.InnerText);
                    break;
                case tagAssociatedMaps:
                    StringCollection maps = null;
                    // maps stays null when the AssociatedMaps element has no children, which
                    // clears the table's existing maps.
                    LoadAssociatedMaps(node, ref maps);
                    table.AssociatedMaps = maps;							
                    break;
                case tagMatchFields:						
                    // Fills the table's own MatchFields in place; LoadMatchFields never replaces
                    // the reference.
                    MatchFields fields = table.MatchFields;
                    LoadMatchFields(node, ref fields);						
                    break;
                }	
            } 
        }

        /// <summary>
        /// Only MatchField children with a non-empty FieldName become fields. Other names and empty
        /// fields are skipped.
        /// </summary>
        private void LoadMatchFields(XmlNode fieldsNode, ref MatchFields fields)
        {
            if (!fieldsNode.HasChildNodes)
                return;

            foreach(XmlNode node in fieldsNode.ChildNodes)
            {					
                if(node.Name.Equals(tagMatchField))
                {
                    String fieldName = GetNodeValue(node, tagFieldName);
                    if(fieldName.Length > 0)
                    {
                        MatchField matchField = new MatchField(fieldName);
                        fields.Add(matchField);
                    }
                }
            }
        }

        private void LoadAssociatedMaps(XmlNode mapsNode, ref StringCollection maps)
        {
            if (!mapsNode.HasChildNodes)
                return;

            // A new collection is created only when there are children, and repeated map names are
            // dropped using case-sensitive comparison.
            maps = new StringCollection();

            foreach(XmlNode node in mapsNode.ChildNodes)
            {					
                if (node.Name.Equals(tagAssociatedMap) && !maps.Contains(node.InnerText))
                    maps.Add(node.InnerText);
            }
        }
    }

    /// <summary>
    /// Summary description for GeoDictionaries.
    /// </summary>
    public sealed class GeoDictionaries : ICollection, IEnumerable
    {
        private ArrayList _DictionaryList;

        public GeoDictionaries()
        {
            _DictionaryList = new ArrayList();
        }

        public int Count
        {
            get { return _DictionaryList.Count; }
        }

        public void CopyTo(Array array, int index)
        {
            _DictionaryList.CopyTo(array, index);
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return _DictionaryList.IsSynchronized; }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get { return _DictionaryList.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return _DictionaryList.GetEnumerator();
        }

        /// <summary>
        /// GeoDictionary does not override Equals, so a duplicate here means the same instance. Two
        /// instances with the same path are both accepted.
        /// </summary>
        public int Add(GeoDictionary dictionary)
        {
            if(Contains(dictionary))
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedGeoDictionary"));

            return _DictionaryList.Add(dictionary);
        }

        /// <summary>
        /// Rejects a path already held, compared without case. Otherwise the constructor loads the
        /// file if it exists, or starts an empty dictionary that keeps the path.
        /// </summary>
        public int Add(String pathName)
        {
            if(Contains(pathName))
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedGeoDictionaryPath", pathName));

            return _DictionaryList.Add(new GeoDictionary(pathName));
        }

        public void Remove(GeoDictionary value)
        {
            _DictionaryList.Remove(value);
        }

        public void RemovedAT(int index)
        {
            _DictionaryList.RemoveAt(index);
        }

        /// <summary>
        /// A null path or one that is not found is ignored. Only the first dictionary whose path
        /// matches without case is removed.
        /// </summary>
        public void Remove(String pathName)
        {
            if(pathName == null)
                return;

            int col;
            int count = this.Count;
            for(col=0; col<count; col++)
            {
                GeoDictionary geoDictionary = this[col];
                if((geoDictionary.PathName != null) && (String.Compare(geoDictionary.PathName, pathName, true) == 0))
                {
                    _DictionaryList.RemoveAt(col);
                    return;
                }
            }
        }

        public void Clear()
        {
            _DictionaryList.Clear();
        }

        public  bool Contains(GeoDictionary value)
        {
            return(_DictionaryList.Contains(value));
        }

        /// <summary>
        /// Uses the same case-insensitive path comparison as Remove and Add(String), and returns
        /// false for null.
        /// </summary>
        public bool Contains(String pathName)
        {
            if(pathName == null)
                return false;

            int col;
            int count = this.Count;
            for(col=0; col<count; col++)
            {
                GeoDictionary geoDictionary = this[col];
                if((geoDictionary.PathName != null) && (String.Compare(geoDictionary.PathName, pathName, true) == 0))
                    return true;
            }
            return false;
        }

        public int IndexOf(GeoDictionary value)
        {
            return _DictionaryList.IndexOf(value);
        }

        public GeoDictionary this[int index]
        {
            get
            {
                return _DictionaryList[index] as GeoDictionary;
            }
            set
            {
                // Rejects a dictionary already anywhere in the list, so assigning the same
                // instance back to its own index throws too.
                if(Contains(value))
                    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.GeoDictionary.ExistedGeoDictionary"));

                _DictionaryList[index] =  value;
            }
        }

        /// <summary>
        /// Returns a string that represents this GeoDictionaries.
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // Two dictionaries at a and b give "[Count: 2] a, b.", and an empty list gives
            // "[Count: 0] ".
            StringBuilder geoDictionariesInfo = new StringBuilder();
            geoDictionariesInfo.AppendFormat("[Count: {0}] ", Count);

            String fmt = "{0}, ";

            for (int i = 0; i < Count; i++)
            {
                if (i == Count - 1)
                    fmt = "{0}.";

                geoDictionariesInfo.AppendFormat(fmt, this[i].ToString());
            }
            return geoDictionariesInfo.ToString();
        }

        /// <summary>
        /// Asks each dictionary in list order and adds at most one table from each, the first match
        /// that GeoDictionary.Find returns. The result is an empty list when nothing matches.
        /// </summary>
        internal ArrayList Find(String tablePath)
        {
            ArrayList matchtables = new ArrayList();
            MatchTable mt = null;

            foreach(GeoDictionary geoDic in _DictionaryList)
            {
                mt = geoDic.Find(tablePath);
                if (mt != null)
                    matchtables.Add(mt);
            }
            return matchtables;

        }

    }
}
