using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections;

namespace TeltaTro.Data.Provider
{
    /// <summary>
    /// Provides APIS to support a datasource instance.
    /// </summary>
	[Serializable]
    public abstract class AbstractDataSource : IDataSourceMetadata, IDataSource,ISerializable
	{
        #region vars
        bool _closed;
		IDataSourceDefinition _definition;

		private event CancelEventHandler _dataSourceCloseRequestedEvent;
		private event ClosingEventHandler _dataSourceClosingEvent;
		private event ClosedEventHandler _dataSourceClosedEvent;
        #endregion

        /// <summary>
        /// Gets the preferred name for a new table
        /// </summary>
        public abstract string PreferredName {get;}

        #region protected methods

        /// <summary>
        /// Called when the datasource needs to be closed.
        /// </summary>
        protected abstract void OnClose();
        #endregion

        #region constructors, destructors, initialization

        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="definition"></param>
		protected AbstractDataSource(IDataSourceDefinition definition)
		{
			if (definition == null)
				throw new ArgumentNullException("definition");
			_definition = definition;
        }
        #endregion

        #region public methods and properties

        /// <summary>
        /// Gets or sets the definition for the datasource.
        /// </summary>
        public IDataSourceDefinition Definition
		{
			get
			{
				CheckClosed();
				return _definition;
			}
			// Set once: the constructor already rejects null, so this setter changes nothing after
			// normal construction.
			protected set
			{
				// Ignore subsequent attempts to change value
				if (_definition == null)
					_definition = value;
			}
		}

		#region Events

		/// <summary>
		/// Occurs when a request has been made to close the dataprovider.
		/// </summary>
		public event CancelEventHandler DataSourceCloseRequestedEvent
		{
			add
			{
				CheckClosed();
				_dataSourceCloseRequestedEvent += value;
			}
			remove
			{
				_dataSourceCloseRequestedEvent -= value;
				// Handlers are removed before the closed check, so removal still takes effect on a
				// closed source even though it then throws.
				CheckClosed();
			}
		}

		/// <summary>
		/// Occurs just before the DataSource is closed.
		/// </summary>
		public event ClosingEventHandler DataSourceClosingEvent
		{
			add
			{
				CheckClosed();
				_dataSourceClosingEvent += value;
			}
			remove
			{
				_dataSourceClosingEvent -= value;
				CheckClosed();
			}
		}

		/// <summary>
		/// Occurs after the DataSource has been closed.
		/// </summary>
		public event ClosedEventHandler DataSourceClosedEvent
		{
			add
			{
				CheckClosed();
				_dataSourceClosedEvent += value;
			}
			remove
			{
				_dataSourceClosedEvent -= value;
				CheckClosed();
			}
		}
		#endregion

		/// <summary>
		/// Closes the datasource
		/// </summary>
		public void Close()
		{
			if (_closed)
				return;
			
			if (_dataSourceClosingEvent == null &&
				_dataSourceCloseRequestedEvent == null &&
				_dataSourceClosedEvent == null)
			{
				// With no handlers the close cannot be cancelled, and the source is marked closed
				// even if OnClose throws.
				try
				{
					OnClose();
				}
				finally
				{
					_closed = true;
					
				}
			}
			else
			{
				bool cancelRequested = false;
				if (_dataSourceCloseRequestedEvent != null)
				{
					
					// Errors thrown by a request handler are swallowed and the close goes ahead;
					// only Cancel = true stops it.
					try
					{
						CancelEventArgs closeArgs = new CancelEventArgs();
						_dataSourceCloseRequestedEvent(this, closeArgs);
						cancelRequested = closeArgs.Cancel;
					}
					catch(Exception)
					{
					}
				}
				
				if (!cancelRequested)
				{
					if (_dataSourceClosingEvent != null)
						_dataSourceClosingEvent(this, EventArgs.Empty);

					try
					{
						OnClose();
					}
					finally
					{
						// Marked closed before the closed event runs, so its handlers see IsClosed
						// as true.
						_closed = true;
					}

					if (_dataSourceClosedEvent != null)
						_dataSourceClosedEvent(this, EventArgs.Empty);
				}
			}               
		}
		
		/// <summary>
		/// Gets or sets the close state of the datasource.
		/// </summary>
		public bool IsClosed
		{
			get{return _closed;}
			protected set{_closed = value;}
		}
		
		/// <summary>
		/// This is a convenience method allowing implementers to throw handled exceptions if a Closed instance
		/// was called
		/// </summary>
		protected void CheckClosed()
		{
			if (IsClosed)
				throw new DataProviderException(TeltaTro.Engine.Session.Current.Resources.GetString(DataProviderMessageKey.DataSourceIsClosed));
		}
		#endregion

		#region IDataSourceNamedTable Members

		/// <summary>
		/// Throws NotImplementedException by default. When implemented returns the set of schema names
		/// in alphabetical order
		/// </summary>
		/// <returns></returns>
		public virtual IEnumerable<string> GetSchemas()
		{
			throw new NotImplementedException("GetSchemas");
		}

        /// <summary>
        /// Throws NotImplementedException by default. when implemented returns the string table types supported
        /// </summary>
        /// <returns></returns>
		public virtual IEnumerable<string> GetSupportedTableTypes()
		{
			throw new NotImplementedException("GetSupportedTableTypes");
		}

        /// <summary>
        /// Throws NotImplementedException by default. when implemented returns the named tables in the schema
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<IDataSourceNamedTable> GetSchemaNamedTables(string schemaName, string[] tableTypes)
		{
			throw new NotImplementedException("GetSchemaNamedTables");
		}

		#endregion

		#region Serialization

		/// <summary>
		/// The constructor used to deserialize Tables.
		/// </summary>
		/// <param name="info">The Serialization Info to be used for deserialization.</param>
		/// <param name="ctxt">The context.</param>
		protected AbstractDataSource(SerializationInfo info, StreamingContext ctxt) 
		{
			_definition = info.GetValue("DataSourceDefinition", typeof(IDataSourceDefinition)) as IDataSourceDefinition;

			_closed = info.GetBoolean("IsClosed");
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
			info.AddValue("DataSourceDefinition", _definition);

			info.AddValue("IsClosed", _closed);
		}

		#endregion
	}
}
