using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace TeltaTro.Data.Provider
{
	/// <summary>
	/// Provides APIS to support a table instance.
	/// </summary>
	[Serializable]
	public abstract class AbstractTable : ITable, ISerializable
	{
		#region Vars
		IDataSource _dataSource;
        ITableDefinition _tableDefinition;
		bool _closed;
		TableAccessMode _accessMode;
		#endregion

		#region abstract methods

		/// <summary>
		/// Gets the metadata for this table
		/// </summary>
		public abstract ITableMetadata Metadata{get;}

		/// <summary>
		/// Called before accessing the table.
		/// </summary>
		/// <param name="mode">The mode to use for access.</param>
		public abstract void BeginAccess(TableAccessMode mode);

		/// <summary>
		/// Called when exiting access to the table.
		/// </summary>
		public abstract void EndAccess();

		/// <summary>
		/// Creates a IKey instance from a string returned by IKey.ToPersistableString();
		/// </summary>
		/// <param name="persistedKey">The string obtained by calling IKey.ToPersistableString()</param>
		/// <returns>The IKey instance if successful, otherwise an exception is thrown</returns>
		public abstract IKey CreateKey(string persistedKey);

		/// <summary>
		/// Returns a cursor containing all rows in the table.
		/// </summary>
		/// <param name="projectionList">The column names to retrieve.</param>
		/// <returns>The retrieved cursor.</returns>
		public abstract ICursor SearchAll(params string[] projectionList);

		/// <summary>
		/// Returns a featureaccessor object containing all rows in the table.
		/// </summary>
		/// <param name="projectionList">The column names to retrieve.</param>
		/// <returns>The retrieved cursor.</returns>
		public abstract IFeatureAccessor SearchByKey(params string[] projectionList);


		/// <summary>
		/// Called when the table needs to be closed.
		/// </summary>
		protected abstract void OnClose();
		#endregion

		#region constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dataSource">The IDataSource parent instance.</param>
		/// <param name="tableDefinition">Defines the table.</param>
		protected AbstractTable(IDataSource dataSource, ITableDefinition tableDefinition)
		{
			// This constructor needs both a data source and a definition; the other one is for
			// tables without a data source.
			if (dataSource == null)
				throw new DataProviderException(
                    TeltaTro.Engine.Session.Current.Resources.GetString(
                        DataProviderMessageKey.NullDataSource));
			
			if (tableDefinition == null)
				throw new DataProviderException(
                    TeltaTro.Engine.Session.Current.Resources.GetString(
                        DataProviderMessageKey.NullTableDefinition));
			
			// all checked, now assign
			_dataSource = dataSource;
            _tableDefinition = tableDefinition;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="tableDefinition">Defines the table.</param>
		protected AbstractTable(ITableDefinition tableDefinition)
		{
			if (tableDefinition == null)
				throw new DataProviderException(
                    TeltaTro.Engine.Session.Current.Resources.GetString(DataProviderMessageKey.NullTableDefinition));
			_tableDefinition = tableDefinition;

			// A table without a data source must not have a definition that names one.
			if (_tableDefinition.DataSourceDefinition != null)
				throw new DataProviderException(
                    TeltaTro.Engine.Session.Current.Resources.GetString(DataProviderMessageKey.InvalidDataSource));
		}
		#endregion

		#region public properties
		/// <summary>
		/// Gets the IDataSource instance that owns this table.
		/// </summary>
		public virtual IDataSource DataSource
		{
			get
			{
				CheckClosed();
				return _dataSource;
			}
		}
		
		/// <summary>
		/// ReAssociates a table to a different datasource instance. This is a pretty meaty method so be careful if
		/// you plan to support it.
		/// </summary>
		/// <param name="dataSource">The new datasource instance to associate with the table</param>
		public virtual void ReAssociate(IDataSource dataSource)
		{
			// A null data source detaches the table but leaves the definition's data source
			// unchanged.
			_dataSource = dataSource;

			if (dataSource != null)
				_tableDefinition.DataSourceDefinition = _dataSource.Definition;
		}

		/// <summary>
		/// Gets the ITableDefinition that was used to open this table.
		/// </summary>
		public ITableDefinition Definition
		{
			get
			{
				CheckClosed();
				return _tableDefinition;
			}
		}
		
		/// <summary>
		/// Gets or sets the current access mode of the table.
		/// </summary>
		public TableAccessMode CurrentAccessMode
		{
			get
			{
				CheckClosed();
				return _accessMode;
			}
			protected set
			{
				CheckClosed();
				_accessMode = value;
			}
		}
		#endregion

		#region public methods

		#region ITable Members

		/// <summary>
		/// Closes the table.
		/// </summary>
		public void Close()
		{
			// Close runs OnClose at most once, and the table counts as closed even if OnClose
			// throws.
			if (_closed)
				return;

            try
            {
                OnClose();
            }
            finally
            {
                _closed = true;
            }
		}

		/// <summary>
		/// Gets a value indicating whether the table has been closed.
		/// </summary>
        public bool IsClosed
        {
            get{return _closed;}
        }

		/// <summary>
		/// Gets a value indicating whether the table can be modified.
		/// </summary>
		public virtual bool ReadOnly
		{
			get
			{
				CheckClosed();
				// Read-only only when delete, insert and update are all unsupported.
				return (Metadata.SupportsDelete == false && 
						Metadata.SupportsInsert == false && 
						Metadata.SupportsUpdate == false);
			}
		}
		
		/// <summary>
		/// This method is provided as a combination of SearchAll then Filter.
		/// </summary>
		/// <param name="areaOfInterest">The Envelope to use for the filter.</param>
		/// <param name="projectionList">The column names to retrieve.</param>
		/// <returns></returns>
		public virtual ICursor SearchByEnvelope(TeltaTro.Geometry.Envelope areaOfInterest, params string[] projectionList)
		{
			CheckClosed();
			throw new NotImplementedException();
		}

		/// <summary>
		/// Creates and returns an ITableModifyProcessor that is to be used to modify the table.
		/// </summary>
		/// <param name="modifyOperations">A set of desired modify operations.</param>
		/// <param name="featureColumns">The column to which the mdetadata is to apply.</param>
		/// <returns>A table modify processor object.</returns>
		public virtual ITableModifyProcessor CreateModifyProcessor(ModifyOperations modifyOperations, IColumns featureColumns)
		{
			CheckClosed();
			throw new NotImplementedException();
		}
		#endregion

		/// <summary>
		/// This is a convenience method allowing implementers to throw handled exceptions if a closed instance
		/// was called.
		/// </summary>
		protected void CheckClosed()
		{
			if (IsClosed)
				throw new DataProviderException(
                    TeltaTro.Engine.Session.Current.Resources.GetString(DataProviderMessageKey.InstanceClosed));
		}
		#endregion

		#region Serialization

		/// <summary>
		/// The constructor used to deserialize Tables.
		/// </summary>
		/// <param name="info">The Serialization Info to be used for deserialization.</param>
		/// <param name="ctxt">The context.</param>
		protected AbstractTable(SerializationInfo info, StreamingContext ctxt) 
		{
			// The data source is not serialized, so a deserialized table has none until
			// ReAssociate is called.
			_tableDefinition = info.GetValue("Definition", typeof(ITableDefinition)) as ITableDefinition;

			_accessMode = (TableAccessMode)info.GetValue("CurrentAccessMode", typeof(TableAccessMode));

            _closed = info.GetBoolean("Closed");

		}

		/// <summary>
		/// Gets the object used for serialization.
		/// </summary>
		/// <param name="info">The Serialization Info to be used for serialization.</param>
		/// <param name="context">The context.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Definition", _tableDefinition);

			info.AddValue("CurrentAccessMode", _accessMode);

			info.AddValue("Closed", _closed);
		}
		#endregion
	}
}
