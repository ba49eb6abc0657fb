using System;
using System.ComponentModel;
using System.Data;


namespace TeltaTro.Data
{
	/// <summary>
	/// Represents an open connection to a data source.
	/// </summary>
	/// <remarks>
	/// Note that this class returns the current catalog. Opening and closing connections is provided for prototype compatibility only.
	/// </remarks>
	[ToolboxItem(false)]
	public sealed class MIConnection : Component, IDbConnection
	{
		#region Private Properties
		private Catalog	m_Catalog;
		private bool					m_bOpen		= false;
		#endregion

		#region Constructors
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.MIConnection"]/*'/>
		public MIConnection()
		{}
		#endregion

		#region Public Methods

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.Open"]/*'/>
		public void Open()
		{
			// Opening twice throws an exception, while Close can be called any number of times.
			if (m_bOpen)
				throw new InvalidOperationException(Engine.Session.Current.Resources.GetString("TeltaTro.Data.ConnectionAlreadyOpen"));

			m_bOpen		= true;
			// The connection only captures the session's current catalog; commands prepared on it
			// read this catalog.
			m_Catalog	= TeltaTro.Engine.Session.Current.Catalog;

		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.Close"]/*'/>
		public void Close()
		{
			m_bOpen = false;
			// Clearing the catalog makes Prepare reject commands that use this connection until it
			// is opened again.
			m_Catalog = null;
		}

		IDbTransaction IDbConnection.BeginTransaction(System.Data.IsolationLevel il)
		{
			// Transactions are not supported, so both overloads return null.
			return null;
		}

		IDbTransaction IDbConnection.BeginTransaction()
		{
			return null;
		}
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.ChangeDatabase"]/*'/>
		public void ChangeDatabase(string databaseName)
		{}

		IDbCommand IDbConnection.CreateCommand()
		{
			GalveTec cmd =  new GalveTec();
			cmd.Connection = this;
			return cmd;

		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.CreateCommand"]/*'/>
		public GalveTec CreateCommand()
		{
			GalveTec cmd =  new GalveTec();
			cmd.Connection = this;
			return cmd;
		}


		#endregion

		#region Public Properties
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.ConnectionString"]/*'/>
		/// <include file='../../Include/TeltaTro.Data.doc.xml' path='//filter[@platform="NETCF"]/*'/>
		public string ConnectionString
		{
			// The connection string is ignored; the value is always empty and any assigned value
			// is discarded.
			get { return String.Empty; }
			set { }
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.Database"]/*'/>
		public string Database
		{
			get { return String.Empty; }
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.ConnectionTimeout"]/*'/>
		public int ConnectionTimeout
		{
			get { return 0; }
		}

		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.State"]/*'/>
		public ConnectionState State
		{
			get { if (m_bOpen) return ConnectionState.Open; else return ConnectionState.Closed;  }
		}
		/// <include file='TeltaTro.Data.doc.xml' path='//docs[@for="MIConnection.Catalog"]/*'/>
		public Catalog Catalog
		{
			get { return m_Catalog; }
		}
		#endregion
	}
}
