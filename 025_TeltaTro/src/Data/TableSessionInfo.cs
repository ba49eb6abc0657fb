/*
 * Holds per-session state for a Table. The read-only, hidden, user-permission and transaction
 * flags live in a wrapped session metadata object, while connection names, paths and the Table
 * back reference are plain fields of this class. Every flag property goes through the metadata
 * object and throws once Dispose has released it. Serialization writes the connection and path
 * strings plus eight flags. The deserialization constructor creates a fresh metadata object first
 * and then restores the flags through the same property setters.
 */
using System;
using System.IO;
using TeltaTro.Engine;
using TeltaTro.Persistence;
using TeltaTro.Geometry;
using TeltaTro.Data.Provider;
using System.Security.Permissions;

namespace TeltaTro.Data
{
    #region Serializable

    /// <summary>
    /// Session specific information associated with a Table.
    /// </summary>
    /// <remarks>
    /// This class is subject to change in future versions.
    /// </remarks>
    /// <seealso cref="TableInfo"/>
    [Serializable]
    public class TableSessionInfo : MarshalByRefObject, IDisposable , System.Runtime.Serialization.ISerializable
    {
        #region Legacy old stuff
        
        /// <summary>
        /// Legacy .NET 1.0 version. Should not be used.
        /// </summary>
        [Obsolete("Use TeltaTro.Data.TableInfoAdoNet.DataTable instead.", false)]
        public System.Data.DataTable DataTable
        {
            get
            {
                // Plain field storage only: the value is not linked to the session metadata, is
                // not released by Dispose and is not written by GetObjectData.
                return m_AdoNetDataTable;
            }
            set
            {
                m_AdoNetDataTable = value;
            }
        }

        #endregion      

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableSessionInfo()
        {
            // The metadata object created here belongs to this instance and is disposed by
            // Dispose.
            m_SessionMetadata = new TeltaTro.DataAccessWrapper.mMITableSessionMetadata();
            m_Table = null;
        }

        /// <summary>
        /// The supplied metadata object is disposed by this instance's Dispose, so the caller
        /// should not dispose it separately.
        /// </summary>
        internal TableSessionInfo(TeltaTro.DataAccessWrapper.mMITableSessionMetadata sessionMetadata)
        {
            m_SessionMetadata = sessionMetadata;
            m_Table = null;
        }

        /// <summary>
        /// Swaps only the metadata reference; the previous object is not disposed here, and the
        /// Table, path and connection fields keep their values.
        /// </summary>
        internal void ReInitializeFrom(TeltaTro.DataAccessWrapper.mMITableSessionMetadata sessionMetadata)
        {
            m_SessionMetadata = sessionMetadata;
        }

        /// <summary>
        /// Returns null after Dispose, so internal callers must not assume a live object.
        /// </summary>
        internal TeltaTro.DataAccessWrapper.mMITableSessionMetadata SessionMetadata
        {
            get { return m_SessionMetadata; }
        }

        /// <summary>
        /// Method from IDisposable.
        /// </summary>
        public void Dispose()
        {
            // Only drops the back reference to the Table; the Table itself is not disposed here.
            m_Table = null;

            // The null check lets Dispose run more than once; the second call only clears fields
            // that are already null.
            if (this.m_SessionMetadata != null)
            {
                this.m_SessionMetadata.Dispose();
                this.m_SessionMetadata = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Back reference to Table object that it belongs to.
        /// </summary>
        public Table Table
        {
            get { return m_Table; }
        }

        /// <summary>
        /// The back reference can be assigned only once: a second call throws
        /// InvalidOperationException even for the same Table. Because Dispose clears m_Table, a
        /// disposed instance would accept a new one.
        /// </summary>
        internal void SetTable(Table table)
        {
            if (m_Table != null) throw new InvalidOperationException();
            m_Table = table;
        }

        /// <summary>
        /// Kept as a field rather than in the session metadata, so it survives ReInitializeFrom and
        /// is unaffected by Dispose.
        /// </summary>
        internal String Path
        {
            get { return m_originalPath; }
            set { m_originalPath = value; }
        }

        internal String RelativePath
        {
            get { return m_originalRelativePath; }
            set { m_originalRelativePath = value; }
        }

		/// <summary>
		/// Table deserialization looks up a named connection collection by ConnectionLocalName and
		/// then this name within it. If that fails it falls back to the catalog's named connections
		/// by this name alone.
		/// </summary>
		internal String ConnectionName
		{
			get { return m_connectionName; }
			set { m_connectionName = value; }
		}

		internal String ConnectionLocalName
		{
			get { return m_connectionLocalName; }
			set { m_connectionLocalName = value; }
		}

		/// <summary>
		/// Set to true by table deserialization when it reopens the data source from the saved
		/// definition and clears both connection names.
		/// </summary>
		internal Boolean IsConnectionStringInPlace
		{
			get { return m_connectionStringInPlace; }
			set { m_connectionStringInPlace = value; }
		}
		
		/// <summary>
        /// The Read-Only state of the Table.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Each flag accessor follows this pattern: once Dispose has nulled the metadata,
                // both reading and writing throw, with the message taken from the current
                // session's resources.
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.ReadOnly;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.ReadOnly = value;
            }
        }

        /// <summary>
        /// The Hidden state of the Table.
        /// </summary>
        public bool Hidden
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.Hidden;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.Hidden = value;
            }
        }
        /// <summary>
        /// The iterate info Map Window state of the Table.
        /// </summary>
        public bool UserMap
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                // Like every flag here, the value is read from the metadata on each call rather
                // than cached, so a metadata swap by ReInitializeFrom changes what is returned.
                return m_SessionMetadata.UserMap;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.UserMap = value;
            }
        }

        /// <summary>
        /// The iterate info Browse Window state of the Table.
        /// </summary>
        public bool UserBrowse
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.UserBrowse;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.UserBrowse = value;
            }
        }
        /// <summary>
        /// The iterate info Close state of the Table.
        /// </summary>
        public bool UserClose
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.UserClose;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.UserClose = value;
            }
        }
        /// <summary>
        /// The iterate info Edit state of the Table.
        /// </summary>
        public bool UserEdit
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.UserEdit;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.UserEdit = value;
            }
        }
        /// <summary>
        /// The iterate info Remove Window state of the Table.
        /// </summary>
        public bool UserRemoveMap
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.UserRemoveMap;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.UserRemoveMap = value;
            }
        }
        /// <summary>
        /// The iterate info Display state of the Table.
        /// </summary>
        public bool UserDisplayMap
        {
            get
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                return m_SessionMetadata.UserDisplayMap;
            }
            set
            {
                if (m_SessionMetadata == null)
                    throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
                m_SessionMetadata.UserDisplayMap = value;
            }
        }

		/// <summary>
		/// Table operations (add/update/delete) use transactions
		/// </summary>
		public bool UseTransaction
		{
			get
			{
				if (m_SessionMetadata == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
				// Forwarded to the session metadata like the other flags.
				return m_SessionMetadata.UseTransaction;
			}
			set
			{
				if (m_SessionMetadata == null)
					throw new InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.SessionInfo.Disposed"));
				m_SessionMetadata.UseTransaction = value; 
			}
		}

        #region Data members
        /// <summary>
        /// Back reference only; this class never disposes the Table.
        /// </summary>
        private Table m_Table;
        /// <summary>
        /// Together with the local name, this selects a named connection when a table is rebuilt
        /// from serialized data.
        /// </summary>
        private String m_connectionName;
        private String m_connectionLocalName;
        private String m_originalRelativePath;
        private String m_originalPath;
        /// <summary>
        /// Defaults to false until set or deserialized.
        /// </summary>
        private bool m_connectionStringInPlace;
        /// <summary>
        /// Null after Dispose, which is what the flag accessors test for.
        /// </summary>
        private TeltaTro.DataAccessWrapper.mMITableSessionMetadata m_SessionMetadata;
        #endregion

        #region Legacy .NET 1.0 stuff (old)
        /// <summary>
        /// Backing store for the obsolete DataTable property.
        /// </summary>
        private System.Data.DataTable m_AdoNetDataTable;
        #endregion

        #region Serialization support

        /// <summary>
        /// The metadata object must exist before the flag setters run, since each of them throws
        /// when m_SessionMetadata is null. Every key read here must be present in the serialized
        /// data, otherwise GetString or GetBoolean throws SerializationException. m_Table stays
        /// null so the owning Table can attach itself through SetTable.
        /// </summary>
        protected TableSessionInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            m_SessionMetadata = new TeltaTro.DataAccessWrapper.mMITableSessionMetadata();
            m_Table = null;
            ConnectionLocalName = info.GetString("ConnectionLocalName");
			ConnectionName = info.GetString("ConnectionName");
			IsConnectionStringInPlace = info.GetBoolean("ConnectionStringInPlace");
            Path = info.GetString("Path");
            RelativePath = info.GetString("RelativePath");

            // These setters write into the metadata object just created above, not into any object
            // from the serialized instance.
            Hidden = info.GetBoolean("Hidden");
            ReadOnly = info.GetBoolean("ReadOnly");
            UserBrowse = info.GetBoolean("UserBrowse");
            UserClose = info.GetBoolean("UserClose");
            UserDisplayMap = info.GetBoolean("UserDisplayMap");
            UserEdit = info.GetBoolean("UserEdit");
            UserMap = info.GetBoolean("UserMap");
            UserRemoveMap = info.GetBoolean("UserRemoveMap");
        }

        /// <summary>
        /// Writes thirteen values: five strings or booleans for connection and path, then eight
        /// flags. The flag getters throw on a disposed instance, so serializing after Dispose
        /// fails. The Table back reference is not written.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("ConnectionLocalName", ConnectionLocalName);
			info.AddValue("ConnectionName", ConnectionName);
			// The key is "ConnectionStringInPlace", not the property name; the deserialization
			// constructor reads this same key, so both sides must change together.
			info.AddValue("ConnectionStringInPlace", IsConnectionStringInPlace); 
            info.AddValue("Path", Path);
            info.AddValue("RelativePath", RelativePath);
            info.AddValue ("Hidden", Hidden);
            info.AddValue ("ReadOnly", ReadOnly);
            info.AddValue ("UserBrowse", UserBrowse);
            info.AddValue ("UserClose", UserClose);
            info.AddValue ("UserDisplayMap", UserDisplayMap);
            info.AddValue ("UserEdit", UserEdit);
            info.AddValue ("UserMap", UserMap);
            info.AddValue ("UserRemoveMap", UserRemoveMap);
        }

        #endregion  
    }
    #endregion
}
