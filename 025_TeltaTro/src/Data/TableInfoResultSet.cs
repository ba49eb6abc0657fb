using System;
using System.Data;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Class that creates a TableInfo object for a result set table
	/// </summary>
	public sealed class TableInfoResultSet: TableInfo 
	{
        private mMISQLStatement _statement;
        internal mMISQLStatement Statement
        {
            get
            {
                return _statement;
            }
        }

        internal TableInfoResultSet(string tableAlias, string query, mMISQLStatement statement, bool initiallyEmpty)
            : base("RESULTSET", tableAlias)
		{
            // The statement is stored even when m_tmd is null, so Statement is available in either
            // case.
            _statement = statement;

            if (m_tmd != null)
            {
                m_tmd.SetVersion(800, 800, 800);
                m_tmd.SetCharset(10);
                m_tmd.SetDescription(tableAlias);
                // Result sets are always marked temporary and as result sets.
                m_tmd.SetTemporaryProperty(true);
                m_tmd.SetResultSetProperty(true);
                m_tmd.SetViewQuery(query);
                // Records whether the result starts with no rows.
                m_tmd.SetIsInitiallyEmpty(initiallyEmpty);
            }
		}

        /// <summary>
        /// Initialize a new instance of TableInfoResultSet based on the TableMD class
        /// </summary>
        internal TableInfoResultSet(mMITableMetadata tmd, Table table)
            : base(tmd, table)
        {
        }


        /// <summary>
        /// Gets/Sets the query String.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has been deleted by TeltaTro Pro.</exception>
        /// <exception cref="TableInfoException">Thrown if the object has already been added to a TableCollection.</exception>
        internal string Query
        {
            set
            {
                CheckAllowSetOperation();
                m_tmd.SetViewQuery(value);
            }

            get
            {
                if (m_tmd == null)
                    throw new System.InvalidOperationException(Session.Current.Resources.GetString("TeltaTro.Data.TableInfo.Disposed"));

                return m_tmd.GetViewQuery();
            }
        }



		/// <summary>
		/// Gets the table type.
		/// </summary>
		public override TableType TableType
		{
			get	{ return TeltaTro.Data.TableType.ResultSet; }
		}


        internal bool SameAs(string queryString)
        {
            // Finds "where" without regard to case; a match at position 0 counts as not found, so
            // the whole string is compared.
            int n = queryString.ToLower().IndexOf("where");
            int m = this.Query.ToLower().IndexOf("where");

            string lhs = null; string rhs = null;
            if (n > 0)
            {
                // The kept length is n, so the cut falls at the "where" keyword.
                lhs = queryString.Substring(0, n);
            }
            else
            {
                lhs = queryString;
            }
            if (m > 0)
            {
                rhs = Query.Substring(0, m);
            }
            else
            {
                rhs = Query;
            }
            // After trimming, the comparison is exact and case-sensitive.
            if (!rhs.Equals(lhs))
            {
                return false;
            }
            return true;
        }

    }
}
