using System;
using System.ComponentModel;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
    /// <summary>
    /// Component table info class used by TableInfoView
    /// </summary>
    public sealed class ComponentTableInfo
    {
        private string _filespec;
        private string _alias;
        private bool _hide;
        private bool _readonly;
        private string _password;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ComponentTableInfo()
        {
            _filespec = null;
            _alias = null;
            // A new component table is hidden by default; all other fields start null or false.
            _hide = true;
            _readonly = false;
            _password = null;
        }

        /// <summary>
        /// Gets/sets filename for the component table info
        /// </summary>
        public string TabFilename
        {
            get
            {
                return _filespec;
            }
            set
            {
                _filespec = value;
            }
        }

        /// <summary>
        /// Gets/sets alias for the component table info
        /// </summary>
        public string Alias
        {
            get
            {
                return _alias;
            }
            set
            {
                _alias = value;
            }
        }

        /// <summary>
        /// Gets/sets password for the component table info
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// Gets/sets hide flag for the component table info
        /// </summary>
        public bool Hide
        {
            get
            {
                return _hide;
            }
            set
            {
                _hide = value;
            }
        }

        /// <summary>
        /// Gets/sets readonly flag for the component table info
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                _readonly = value;
            }
        }
    }

	/// <summary>
	/// Class that creates a TableInfo object for a View table
	/// </summary>
	public sealed class TableInfoView: TableInfo 
	{

        #region Constructors
        
        /// <summary>
		/// Initialize a new instance of TableInfoView class with a TABLE alias
		/// </summary>
		public TableInfoView(string tableAlias)
			: base("View", tableAlias)
		{
            // Views use version 800 and this is only set when metadata exists.
            if (m_tmd != null)
                m_tmd.SetVersion(800, 800, 800);
		}

		/// <summary>
		/// Initialize a new instance of TableInfoView class with a alias (tableAlias) and view query (viewQuery)
		/// </summary>
		public TableInfoView(string tableAlias, string viewQuery)
			: base("View", tableAlias)
		{
            if (m_tmd != null)
                m_tmd.SetVersion(800, 800, 800);

			// Set through the property, so the setter uses m_tmd without a null check.
			Query = viewQuery;
		}

        /// <summary>
        /// Initialize a new instance of TableInfoView class based on the TableMD class
        /// </summary>
        internal TableInfoView(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }

        #endregion

		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.View; }
		}

		/// <summary>
		/// Gets/Sets the view query String.
		/// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
		public string Query 
		{
            set
            {
                CheckAllowSetOperation();
                m_tmd.SetViewQuery(value);
            }

			get
			{
				{
					if(m_tmd == null)
						throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));
					
					return m_tmd.GetViewQuery();
				}
			}

		}

        /// <summary>
        /// Returns count of component tables in the view.
        /// MIPro only. 
        /// </summary>
        public int ComponentTableCount
        {
            get
            {
                if (m_tmd == null)
                    throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                return m_tmd.GetComponentTableCount();
            }
        }

        /// <summary>
        /// Returns a component table by index
        /// MIPro only. 
        /// </summary>
        /// <param name="tableIndex">The componenttable index that has to be get info from</param>
        /// <returns>information such as filespec/alias/password/hide/readonly for the component table</returns>
        public ComponentTableInfo GetComponentTable(int tableIndex)
        {
            if (m_tmd == null)
                throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

            // Valid indexes run from 0 to count - 1; the message reports that range.
            if (tableIndex < 0 || tableIndex >= m_tmd.GetComponentTableCount())
                throw new ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("ArgumentOutOfRangeException",
                    new object[] { "tableIndex", Convert.ToString(tableIndex, System.Globalization.CultureInfo.InvariantCulture), "0", Convert.ToString(m_tmd.GetComponentTableCount() - 1, System.Globalization.CultureInfo.InvariantCulture) }));

            // Returns a new copy, so editing it does not change the view until SetComponentTable
            // is called.
            ComponentTableInfo retVal = new ComponentTableInfo();
            retVal.TabFilename = m_tmd.GetComponentTableFilespec(tableIndex);
            retVal.Alias = m_tmd.GetComponentTableAlias(tableIndex);
            retVal.Password = m_tmd.GetComponentTablePassword(tableIndex);
            retVal.Hide = m_tmd.GetComponentTableHide(tableIndex);
            retVal.ReadOnly = m_tmd.GetComponentTableReadOnly(tableIndex);
            return retVal;
        }

        /// <summary>
        /// Sets a component table by index
        /// MIPro only. 
        /// </summary>
        /// <param name="tableIndex">The componenttable index that has to be reset</param>
        /// <param name="componentTable">information such as filespec/alias/password/hide/readonly for the component table</param>
        public void SetComponentTable(int tableIndex, ComponentTableInfo componentTable)
        {
            if (m_tmd == null)
                throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));


            if (tableIndex < 0 || tableIndex >= m_tmd.GetComponentTableCount())
                throw new ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("ArgumentOutOfRangeException",
                    new object[] { "tableIndex", Convert.ToString(tableIndex, System.Globalization.CultureInfo.InvariantCulture), "0", Convert.ToString(m_tmd.GetComponentTableCount() - 1, System.Globalization.CultureInfo.InvariantCulture) }));

            // componentTable is used without a null check.
            m_tmd.SetComponentTableFilespec(tableIndex, componentTable.TabFilename);
            m_tmd.SetComponentTableAlias(tableIndex, componentTable.Alias);
            m_tmd.SetComponentTablePassword(tableIndex, componentTable.Password);
            m_tmd.SetComponentTableHide(tableIndex, componentTable.Hide);
            m_tmd.SetComponentTableReadOnly(tableIndex, componentTable.ReadOnly);
        }

        /// <summary>
        /// Adds a component table to the view
        /// MIPro only. 
        /// </summary>
        /// <param name="componentTable">information such as filespec/alias/password/hide/readonly for the component table</param>
        /// <returns>The index to the component table added</returns>
        public int AddComponentTable(ComponentTableInfo componentTable)
        {
            if (m_tmd == null)
                throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

            // The new entry goes at index count, and the count is only raised after all its fields
            // are written.
            int nIdx = m_tmd.GetComponentTableCount();
            m_tmd.SetComponentTableFilespec(nIdx, componentTable.TabFilename);
            m_tmd.SetComponentTableAlias(nIdx, componentTable.Alias);
            m_tmd.SetComponentTablePassword(nIdx, componentTable.Password);
            m_tmd.SetComponentTableHide(nIdx, componentTable.Hide);
            m_tmd.SetComponentTableReadOnly(nIdx, componentTable.ReadOnly);
            // For a view with 2 tables the new one gets index 2 and the count becomes 3.
            m_tmd.SetComponentTableCount(nIdx + 1);
            return nIdx;
        }

        /// <summary>
        /// Removes a component table from the view
        /// MIPro only. 
        /// </summary>
        /// <param name="tableIndex">The componenttable index that has to be removed.</param>
        public void RemoveComponentTable(int tableIndex)
        {
            if (m_tmd == null)
                throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));


            // Only indexes 0 to count - 1 are accepted; the removal itself is left to the
            // metadata.
            if (tableIndex < 0 || tableIndex >= m_tmd.GetComponentTableCount())
                throw new ArgumentOutOfRangeException(
                    Session.Current.Resources.GetString("ArgumentOutOfRangeException",
                    new object[] { "tableIndex", Convert.ToString(tableIndex, System.Globalization.CultureInfo.InvariantCulture), "0", Convert.ToString(m_tmd.GetComponentTableCount() - 1, System.Globalization.CultureInfo.InvariantCulture) }));

            m_tmd.RemoveComponentTable(tableIndex);
        }

		/// <summary>
		/// Returns if two TableInfo object are equal
		/// </summary>
		/// <param name="info">TableInfo object to compare to</param>
		/// <returns></returns>
		public override bool Equals(TableInfo info)
		{
			if(!base.Equals(info))
			{
				return false;
			}

			// The base check must reject other types; the cast is not null-tested.
			TableInfoView TableInfoView = info as TableInfoView;

			// Queries are compared exactly and case-sensitively, and ReadOnly must match as well.
			if(!String.Equals(Query,TableInfoView.Query))
				return false;

			if(ReadOnly != TableInfoView.ReadOnly)
				return false;

			return true;
		}
	}
}
