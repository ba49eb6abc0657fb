using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Xml;
using System.Text;
using System.IO;

using TeltaTro.Engine;
using TeltaTro.Persistence;
using TeltaTro.Data.Provider;

namespace TeltaTro.Data
{
	/// <summary>
	/// A dictionary of NamedConnectionInfo objects.
	/// </summary>
    [Serializable]
	public class NamedConnectionInfoCollection : IDictionary, ISerializable
	{
		/// <summary>
		/// Keys are stored lower-cased, so every lookup lower-cases its name first; the original
		/// casing survives only in each info's Name. SortedList also keeps enumeration in key
		/// order, which fixes the order of ToString and the serialized indexes.
		/// </summary>
		private SortedList _table = new SortedList();
		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public NamedConnectionInfoCollection() {}
		/// <summary>
		/// Creates a collection holding copies of the connections in another collection.
		/// </summary>
		/// <param name="infoCollection">The collection to copy.</param>
		public NamedConnectionInfoCollection(NamedConnectionInfoCollection infoCollection)
		{
			IDictionaryEnumerator ide = infoCollection.GetEnumerator();
			NamedConnectionInfo nci;
            while (ide.MoveNext())
            {
                nci = ide.Value as NamedConnectionInfo;
                // Each entry is copied, so edits to this collection never reach the source. A null
                // value in the source would throw here, since nci is used without a check.
                Add(nci.Name, new NamedConnectionInfo(nci));
            }
		}
		/// <summary>
		/// Load the contents of this collection from an XML file.
		/// </summary>
		/// <param name="fileName">The input file name.</param>
		public void Load(string fileName)
		{
			// The loader is given this collection as its target, so loaded connections land in
			// this instance.
			NamedConnectionLoader loader = new NamedConnectionLoader(new XmlDocument(), this);
			loader.Load(fileName);
		}
        /// <summary>
        /// Save the contents of this collection to an XML file.
        /// </summary>
        /// <param name="fileName">The output file name.</param>
        public void Save(string fileName)
        {
            // The persistence object is not handed this collection, so what it writes does not
            // come from these entries.
            NamedConnectionPersistence ncp = new NamedConnectionPersistence();
            ncp.Save(fileName);
        }
        #region IDictionary
        /// <summary>
        /// Add a new name/NamedConnectionInfo pair.
        /// </summary>
        /// <param name="name">Name of the connection.</param>
        /// <param name="info">Information about the named connection.</param>
		public void Add(string name, NamedConnectionInfo info)
		{
			// A null name and a name that differs from an existing one only by case are both
			// rejected with the same duplicate-name error.
			if(name==null || this.Contains(name))
                throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.DuplicateNamedConnection", name));
            // The info's Name is overwritten with the key as passed, so a shared info object is
            // renamed by this call.
            info.Name = name;
			// SortedList.Add would also throw on a duplicate key; the check above only swaps that
			// for the localized message.
			_table.Add(name.ToLower(), info);
            
		}
        /// <summary>
        /// Test if the collection contains a connection with the specified name.
        /// </summary>
        /// <param name="name">Name to search for.</param>
        /// <returns>true if the name is in the collection.</returns>
		public bool Contains(string name)
		{
			if(name==null)
				return false;
			return _table.Contains(name.ToLower());
		}
        /// <summary>
        /// Remove the a NamedConneciton by name.
        /// </summary>
        /// <param name="name"></param>
        public void Remove(string name)
		{
			// Throws on a null name, unlike Contains and Get, which tolerate null. Removing an
			// absent name does nothing.
			_table.Remove(name.ToLower());
		}
        /// <summary>
        /// Always returns false - no fixed size.
        /// </summary>
        public bool IsFixedSize
		{
			get { return _table.IsFixedSize; }
		}
        /// <summary>
        /// Always returns false - collection is read/write.
        /// </summary>
        public bool IsReadOnly
		{
			get { return _table.IsReadOnly; }
		}
        /// <summary>
        /// Return a collection of the names in the collection.
        /// </summary>
        public ICollection Keys
		{
			get { return _table.Keys; }
		}
        /// <summary>
        /// Return a collection of the NamedConnectionInfo objects in the collection.
        /// </summary>
        public ICollection Values
		{
			get { return _table.Values; }
		}
        /// <summary>
        /// Return a NamedConnectionInfo by name, or 
        /// change the named connection info for the specified name.
        /// </summary>
		public object this[object name]
		{
			get
			{
				// A non-string or null key throws NullReferenceException. A missing name returns
				// null, not an exception.
				return _table[(name as string).ToLower()];
			}
			set
			{
                // Unlike Add, the setter replaces an existing entry instead of rejecting it. A
                // value that is not a NamedConnectionInfo becomes null and throws on the next
                // line.
                NamedConnectionInfo newValue = value as NamedConnectionInfo;
                newValue.Name = name as string;
                _table[(name as string).ToLower()] = newValue;
			}
		}
        /// <summary>
        /// Add a new name/NamedConnectionInfo pair.
        /// </summary>
        /// <param name="name">Name of the connection.</param>
        /// <param name="info">Information about the named connection.</param>
        public void Add(object name, object info)
        {
            // Non-string names become null and are rejected by the typed Add.
            Add(name as string, info as NamedConnectionInfo);
        }
        /// <summary>
        /// Test if the collection contains a connection with the specified name.
        /// </summary>
        /// <param name="name">Name to search for.</param>
        /// <returns>true if the name is in the collection.</returns>
        public bool Contains(object name)
        {
            return Contains(name as string);
        }
        /// <summary>
        /// Remove the a NamedConnection from the collection by name.
        /// </summary>
        /// <param name="name"></param>
        public void Remove(object name)
        {
            Remove(name as string);
        }
        /// <summary>
        /// Return an enumerator that can be used to iterate through the collection. 
        /// </summary>
        /// <returns></returns>
        public IDictionaryEnumerator GetEnumerator()
		{
			// Keys from this enumerator are the lower-cased forms, not the names as added.
			return _table.GetEnumerator();
		}
        #endregion IDictionary
        #region ICollection
        /// <summary>
        /// Remove all the connections from this collection.
        /// </summary>
        public void Clear()
		{
			_table.Clear();
		}
        /// <summary>
        /// The number of named connections in this collection.
        /// </summary>
        public int Count
		{
			get { return _table.Count; }
		}
        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool IsSynchronized
		{
			get { return _table.IsSynchronized; }
		}
        /// <summary>
        /// Returns a synchonization object for this collection.
        /// </summary>
        public object SyncRoot
		{
			get { return _table.SyncRoot; }
		}
        /// <summary>
        /// Copy the contents of the collection to an Arraay.
        /// </summary>
        /// <param name="array">Array to which to copy.</param>
        /// <param name="index">Index in array at which to start copying.</param>
        public void CopyTo(Array array, int index)
		{
			_table.CopyTo(array, index);
		}
        #endregion ICollection
        #region IEnumerator implementation
        /// <summary>
        /// Explicit so that the public GetEnumerator can return IDictionaryEnumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
        #endregion IEnumerator implementation
        #region helper functions
        /// <summary>
        /// Return the NamedConnectionInfo for a specified connection name.
        /// </summary>
        /// <param name="name">The name of the connection.</param>
        /// <returns>The NamedConnectionInfo for the specified connection name, or null if not found.</returns>
        public NamedConnectionInfo Get(string name)
        {
            if(name==null)
                return null;
            return _table[name.ToLower()] as NamedConnectionInfo;
        }
        /// <summary>
        /// Lookup a string value using a named connection.
        /// If the named connection's ConnectionMethod is FilePath
        /// then the return value will be the connection's path combined with the 
        /// subpath given in the relativeFilePath parameter.
        /// e.g.&nbsp;C:\Data\widgets.MIT.
        /// The return value for other method types is just the value stored
        /// in the NamedConnectionInfo's ConnectionString property.
        /// </summary>
        /// <param name="name">The key name of which to return a value</param>
        /// <param name="method">The ConnectionMethod of the requested connection; the returned
        /// value depends only on the method of the connection found by name.</param>
        /// <param name="relativeFilePath">Combined with path stored as ConnectionString
        /// if the resolved NamedConnection type is ConnectionMethod.FilePath</param>
        /// <returns>The resolved value, or null if no connection has the specified name.</returns>
        public string ResolveNamedConnection(string name, 
                                            ConnectionMethod method, 
                                            string relativeFilePath)
        {
            NamedConnectionInfo info = Get(name);
            if(info==null)
                return null;
            // The method argument is ignored; only the stored connection's method decides whether
            // the path is combined. For example, a FilePath connection "C:\Data" with
            // "widgets.MIT" yields "C:\Data\widgets.MIT". Path.Combine returns the relative part
            // alone if it is rooted.
            if(info.ConnectionMethod != ConnectionMethod.FilePath)
                return info.ConnectionString;
            return Path.Combine(info.ConnectionString, relativeFilePath);
        }
        /// <summary>
        /// Lookup a NamedConnectionInfo by name that uses the specified connection method.
        /// </summary>
        /// <param name="name">name of the named connection for returned NamedConnectionInfo</param>
        /// <param name="method">The ConnectionMethod to search for. Only a NamedConnection
        /// with this method is returned.</param>
        /// <returns>The NamedConnecitonInfo object is one has the specified name and has the method specified.  
        /// If no NamedConnecitonInfo object is found returns NULL.</returns>
        public NamedConnectionInfo ResolveNamedConnection(string name,
                                                    ConnectionMethod method)
        {
            NamedConnectionInfo info = Get(name);
            if (info == null)
                return null;
            // A name that exists with another method is treated the same as a missing name.
            if (info.ConnectionMethod != method)
                return null;
            return info;
        }
        /// <summary>
        /// Attempts to find a NamedConnection that matches the the specified method and connection string, 
        /// and returns a flag specifying if one was found or not.
        /// </summary>
        /// <param name="connectionString">
        /// The connection string for which to find a match. What this value represents depends on the type 
        /// parameter.  If the type parameter is ConnectionMethod.FilePath then this parameter represents a directory path.
        /// If the type parameter is ConnectionMethod.ODBC then this parameter represents an ODBC connction string...etc.
        /// </param>
        /// <param name="method">Connection method.  If ConnectionMethod.FilePath then a match will be found if the 
        /// specified connection string (path) matches the NamedConnection path.</param>
        /// <param name="foundNamedConnectionInfo">
        /// If a NamedConnection is found, then this out param will reference it.  
        /// Otherwise this will equal null.  If a match is found then this method also returns true;
        /// </param>
        /// <returns>true if a match was found, false otherwise</returns>
        public bool FindNamedConnection(string connectionString, ConnectionMethod method, out NamedConnectionInfo foundNamedConnectionInfo)
        {
            foundNamedConnectionInfo = null;

            IDictionaryEnumerator ide = _table.GetEnumerator();
            while (ide.MoveNext())
            {
                NamedConnectionInfo info = ide.Value as NamedConnectionInfo;
                // Connection strings are compared exactly, case-sensitive and with no path
                // normalisation. The first match in key order wins.
                if (info.ConnectionMethod == method
                    && info.ConnectionString == connectionString)
                {
                    foundNamedConnectionInfo = info;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Resolve a fullpath to where possible to produce a relative path string.
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="foundRelativePath"></param>
        /// <param name="foundNamedConnectionInfo"></param>
        /// <returns>True if the relativePath was computed</returns>
        public bool FindNamedConnection(string fullPath, out string foundRelativePath, out NamedConnectionInfo foundNamedConnectionInfo)
        {
            foundRelativePath = null;
            foundNamedConnectionInfo = null;
            // enumerate all names
            IDictionaryEnumerator ide = _table.GetEnumerator();
            while (ide.MoveNext())
            {
                // get the named connection info tht go with this named connection
                NamedConnectionInfo info = ide.Value as NamedConnectionInfo;
                // test if name is found in namedconnection
                if (ResolveNamedConnection(info.Name, fullPath, out foundRelativePath, out foundNamedConnectionInfo))
                return true;
            }
            return false;
        }
        /// <summary>
        /// Resolve a fullpath to where possible to produce a relative path string.
        /// </summary>
        /// <param name="name">Name of the named connection to search for in this collection</param>
        /// <param name="fullPath">full path of the table to search</param>
        /// <param name="foundRelativePath">The relative path that will be returned</param>
        /// <param name="foundNamedConnectionInfo">The named connection that was used, or null</param>
        /// <returns>True if the relativePath was computed</returns>
        public bool ResolveNamedConnection(string name, string fullPath, out string foundRelativePath, out NamedConnectionInfo foundNamedConnectionInfo)
        {
            foundRelativePath = null;
            foundNamedConnectionInfo = null;
            if (name != null && name.Length > 0)
            {
                // search for the name of the named connection
                NamedConnectionInfo info = Get(name);
                // if we found a match and is connetion method file path..
                if (info != null
                    && info.ConnectionMethod == ConnectionMethod.FilePath
                    && SearchPath.CalcRelativePath(info.ConnectionString, fullPath, out foundRelativePath))
                {
                    foundNamedConnectionInfo = info;
                    // return the info and the flag
                    return true;
                }

            }
            // On failure the caller still gets a usable path: the full path unchanged.
            foundRelativePath = fullPath;
            return false;
        }
        /// <summary>
        /// Returns a string that is a listing of this objects contents.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
            sb.AppendFormat("[Count: {0}] ", Count);
			IDictionaryEnumerator nceNE = this.GetEnumerator();
			string cs="{0}; ";
			// The flag actually means at least one key was written; it gates turning the last "; "
			// into ". ".
			bool bFirst = false;
			while(nceNE.MoveNext())
			{
				sb.AppendFormat(cs, nceNE.Key.ToString());
				bFirst = true;
			}
			if(bFirst)
				sb.Replace(';','.', sb.Length-2, 2);
			return sb.ToString();
		}
		#endregion helper functions
		#region ISerializable Members
		/// <summary>
		/// Retrieves serialization information about this object.
		/// </summary>
		public void GetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			// Entries are stored under suffixed keys such as "Name0", "Name1" and so on.
			// SetObjectData reads back indexes 0 to Count-1, so the numbering must stay gapless
			// and start at zero.
			int nTickCount = 0;
			string number;
			info.AddValue("Count", Count);
			IDictionaryEnumerator nceNE = this.GetEnumerator();
            while (nceNE.MoveNext())
            {
                NamedConnectionInfo details = nceNE.Value as NamedConnectionInfo;

                number = string.Format("{0}", nTickCount++);
                info.AddValue("Name"+number, details.Name);
                info.AddValue("DbType"+number, details.DBType);
                info.AddValue("ConnectionString"+number, details.ConnectionString);
                info.AddValue("ConnectionMethod"+number, details.ConnectionMethod);
                info.AddValue("WmsCapabilitiesRequestUrl" + number, details.WmsCapabilitiesRequestUrl);
                info.AddValue("WmsMapRequestUrl" + number, details.WmsMapRequestUrl);
                info.AddValue("DataSourceDefinition" + number, details.DataSourceDefinition);
            }
			// Deserialization goes through the deserializer type, whose constructor rebuilds a
			// fresh collection and hands it back through GetRealObject.
			info.SetType(typeof(NamedConnectionInfoCollectionDeserializer));
		}
		/// <summary>
		/// Restores the contents of this collection from serialization information.
		/// </summary>
		public void SetObjectData(SerializationInfo info,
			StreamingContext context)
		{
			// Existing entries are dropped so the result equals the serialized set only.
			this.Clear();
			int count = info.GetInt32("Count");
            for (int i = 0; i < count; i++)
            {
                string number = string.Format("{0}", i);
                string name = info.GetString("Name" + number);
                string dbType = info.GetString("DbType" + number);
                string connectionString = info.GetString("ConnectionString" + number);
                ConnectionMethod connectionMethod = (ConnectionMethod)info.GetValue("ConnectionMethod" + number, typeof(ConnectionMethod));
                string wmCapabilitiesRequestUrl = info.GetString("WmsCapabilitiesRequestUrl" + number);
                string wmMapRequestUrl = info.GetString("WmsMapRequestUrl" + number);
                IDataSourceDefinition dataSourceDefinition = (IDataSourceDefinition)info.GetValue("DataSourceDefinition" + number, typeof(IDataSourceDefinition));
                // Only the fields that apply to each method go into its constructor; the others
                // read above are discarded. Add re-applies the stored name and rejects names that
                // repeat case-insensitively.
                if (connectionMethod == ConnectionMethod.WMS)
                    Add(name, new NamedConnectionInfo(wmCapabilitiesRequestUrl, wmMapRequestUrl));
                else if(connectionMethod== ConnectionMethod.Extensible)
                    Add(name, new NamedConnectionInfo(name, dataSourceDefinition));
                else
                    Add(name, new NamedConnectionInfo(dbType, connectionMethod, connectionString));
            }
        }
		#endregion
	}
	#region NamedConnectionInfoCollectionDeserializer
	[Serializable()]
	internal sealed class NamedConnectionInfoCollectionDeserializer : IObjectReference, ISerializable
	{
		#region Member Variables
		NamedConnectionInfoCollection _collection;
		#endregion

		#region Constructors
		// Rebuilds the collection from the serialized data; GetRealObject
		// then returns that collection in place of this object
		private NamedConnectionInfoCollectionDeserializer(SerializationInfo info,
			StreamingContext context)
		{
			_collection  = new NamedConnectionInfoCollection();
			_collection.SetObjectData(info, context);
		}
		#endregion

		#region Implementation of IObjectReference

		// When a formatter encounters this type of object,
		// GetRealObject is called so that we can indicate
		// what object should really be deserialized
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return _collection;
		}
		#endregion

		/// <summary>
		/// Left empty; this type exists only as a deserialization surrogate.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
    #endregion NamedConnectionInfoCollectionDeserializer
}
