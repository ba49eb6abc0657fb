using System;
using System.Collections;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.Data
{
	/// <summary>
	/// Private implementation of the interface ITableEnumerator.  For more information
	/// please see the help file for ITableEnumerator and Catalog.
	/// </summary>
	sealed internal class TableEnumerator : TeltaTro.Data.ITableEnumerator, IEnumerator, IEnumerable
	{
		private Catalog Catalog
		{
			get
			{
				return m_Catalog;
			}
		}
		/// <summary>
		/// When null, every visible table is kept, with no filtering.
		/// </summary>
		private ITableFilter m_Filter = null;
		/// <summary>
		/// The catalog is captured from the current session when the enumerator is created, not
		/// when Reset runs.
		/// </summary>
		private Catalog m_Catalog = Session.Current.Catalog;
		private int  m_CurrentPos = -1;
		private ArrayList m_List = null;
		private ArrayList m_SuppliedList = null;

		#region Constructors
		// only ever constructed from within the assembly.
		//
		internal TableEnumerator()
		{
		}

        internal TableEnumerator(ITableFilter filter)
        {
            m_Filter = filter;
        }

		/// <summary>
		/// Can be used internally to create an enumerator with a supplied ArrayList (of Table objects).
		/// </summary>
		/// <param name="tables">ArrayList of Table object requiring an Enumerator.</param>
		internal TableEnumerator(ArrayList tables)
		{
			// When this list is set, Reset uses it directly and skips the catalog and the filter
			// completely.
			m_SuppliedList = tables;
		}
		#endregion

		#region ITableEnumerator
		/// <summary>
		/// Rebuilds the list from the catalog on every call. A list built earlier is discarded, so
		/// changes to the catalog show up after a reset.
		/// </summary>
		void ITableEnumerator.Reset()
		{
			m_CurrentPos = -1;

			if (m_SuppliedList == null)
			{
				m_List = new ArrayList();
				
				// did not have an array list supplied,  we are going to inititalise, build and
				// use our array list.
				//
				mMITableEnumerator tableEnum = Catalog.Engine.EnumTables();
				// Catalog was already dereferenced to get tableEnum, so this null check can only
				// see a non-null catalog at this point.
				if (tableEnum == null)
				{
					if (Catalog == null)
						return;
					throw new TeltaTro.Data.TableException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.EnumTables")));
				}
		
				mMITable tab;
				while( (tab = tableEnum.Next()) != null)
				{			
					// Tables that GetTable cannot resolve, tables marked hidden in their session
					// info, and tables the filter rejects are all left out of the list.
					Table t = Catalog.GetTable( tab );
					if (t != null)
						if(t.SessionInfo == null || t.SessionInfo.Hidden == false)
							if (m_Filter == null || (m_Filter != null && m_Filter.IncludeTable(t) == true))
                                m_List.Add(t); // this is where our list gets constructed...
                }

				// dispose of the enumerator.
				tableEnum.Dispose();
				// A null m_List means MoveNext returns false. An empty list gives the same result,
				// because the count check fails.
				tableEnum = null;
			}
			else
			{
				// we have been provided with a list -- this list should have been 
				// protected from enumeration because it is part of an object -- we
				// asssume.
				//
				m_List = m_SuppliedList;
			}
		}

		bool ITableEnumerator.MoveNext()
		{
			// A position of -1 means the list has not been built yet. The first MoveNext builds
			// it, and only after that does the position move to 0.
			if (m_CurrentPos == -1)
			{
				((ITableEnumerator)this).Reset();
				if (m_List == null)
					// even after attempting a reset -- our list is no-object
					//
					return false;

				m_CurrentPos = 0;
			}
			else
			{
				if (m_List == null)
					return false;

				// Once the end is passed, the position stays at Count. Later calls keep returning
				// false until Reset puts the position back to -1.
				if (m_CurrentPos >= m_List.Count)
					return false;

				m_CurrentPos++;
			}

			if (m_CurrentPos < m_List.Count)
				return true;
			else
				return false;
		}

		Table ITableEnumerator.Current
		{
			get
			{
				// Before the first MoveNext, or after the end, this returns null instead of
				// throwing.
				if (m_CurrentPos == -1)
					return null;
				if (m_List == null)
					return null;
				if (m_CurrentPos >= m_List.Count)
					return null;

				return (Table)m_List[m_CurrentPos];
			}
		}
		#endregion

		#region IEnumerator
		void IEnumerator.Reset()
		{
			((ITableEnumerator)this).Reset();
		}

		bool IEnumerator.MoveNext()
		{
			return ((ITableEnumerator)this).MoveNext();
		}

		/// <summary>
		/// Returns this same instance after resetting it. Two foreach loops running on one
		/// enumerator therefore share the same position.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// reset our position -- NOTE that only 1 enumerator can 
			// be running on a given Table object...
			//
			((ITableEnumerator)this).Reset();

			return this;
		}

		object IEnumerator.Current
		{
			get
			{
				return	((ITableEnumerator)this).Current;
			}
		}
		#endregion
	}
}
