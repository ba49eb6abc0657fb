using System;
using System.Collections.Generic;

namespace TeltaTro.Data.Provider
{
	/// <summary>
	/// AbstractDataProvider is an abstract class that implements the minimal interface of the IProvider interface.
	/// Each IDataProvider must implement this interface.
	/// </summary>
	public abstract class AbstractDataProvider : IDataProvider
	{
		// the name of this IProvider
		private string m_providerName;

		/// <summary>
		/// the constructor for the AbstractDataProvider class
		/// </summary>
        /// <param name="providerName"></param>
		protected AbstractDataProvider(string providerName)
		{
			m_providerName = providerName;
		}

		///<summary>
		/// IDataProvider.Name returns the name of the IDataProvider. This string will be visible to the user as
		/// the host of the tables associated with this IProvider
		/// </summary>
		public virtual string Name 
        {
			get
			{
				// A null or empty name falls back to ToString(), so Name never returns an empty
				// value.
				if ((m_providerName == null) || (m_providerName.Length == 0))
					return ToString();

				return m_providerName;
			}
		}

		/// <summary>
		/// This is an optional method to implement. Not all IProvider will need to implement this method.
		/// </summary>
		/// <param name="definition"></param>
		/// <param name="callbacks"></param>
		/// <returns></returns>
		public virtual IDataSource OpenDataSource(IDataSourceDefinition definition, IEnumerator<IDataProviderCallback> callbacks)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is an optional method to implement. Not all IProvider will need to implement this method.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="definition"></param>
		/// <param name="callbacks"></param>
		/// <returns></returns>
		public virtual ITable OpenTable(IDataSource dataSource, ITableDefinition definition, IEnumerator<IDataProviderCallback> callbacks)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is an optional method to implement. Not all IProvider will need to implement this method.  Tab file will not
		/// do anything for this method.  It will simply never be called if it has no DataSource.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="dataSource"></param>
		public virtual void ReAssociate(ITable table, IDataSource dataSource)
		{
			// Only tables derived from AbstractTable can be reassociated here; any other ITable
			// throws.
			AbstractTable tableImpl = table as AbstractTable;
			
			if (tableImpl != null)
			{
				tableImpl.ReAssociate(dataSource);
				return;
			}
			
			throw new NotImplementedException();
		}

		/// <summary>
		/// This is method is used for tables that don't have a datasource, for example... tabfiles.
		/// This method is optional.
		/// </summary>
		/// <param name="definition"></param>
		/// <param name="callbacks"></param>
		/// <returns></returns>
		public virtual ITable OpenTable(ITableDefinition definition, IEnumerator<IDataProviderCallback> callbacks)
		{
			throw new NotImplementedException();
		}

	}
}
