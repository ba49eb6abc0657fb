/*
 * Wraps a native key list set and turns native selection-change notifications into a managed
 * event. _OnSelectionChanged builds managed key list and table wrappers around the native pointers
 * and raises OnSelectionChanged. Subscribing and raising both lock the same instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TeltaTro.SelectionWrapper
{
	internal partial class mKeyListSet{public delegate void SelectionChangedEventHandler(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable);
		private SelectionChangedEventHandler m_selectionChangedHandler = null;
		private unsafe MIKeyListSet* m_pInternal;
		private unsafe MISelectionEventSink* m_pSink;
		private unsafe MIKeyListSetSelectionEventSink* m_pLocalSink;
		private bool m_bVisible;
		private TeltaTro.DataAccessWrapper.mMIDataAccessEngine m_pmDAE;
		internal unsafe MIKeyListSet* GetUnManagedInternal()
		{
			return m_pInternal;
		}
		internal TeltaTro.DataAccessWrapper.mMIDataAccessEngine GetDAEngine()
		{
			return m_pmDAE;
		}
		/// <summary>
		/// Wrappers are built only when a handler is attached; with no handler, the call does
		/// nothing and allocates nothing.
		/// </summary>
		internal unsafe void _OnSelectionChanged(MITable* table, SelectionSet* selection, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSelect, MITable* pResultSetTable)
		{
			if (null != m_selectionChangedHandler)
			{
				TeltaTro.DataAccessWrapper.mMITable pmTable2;
				mKeyList pmKeyList1 = new mKeyList(m_pmDAE, table, selection);
				pmTable2 = null;
				// A null result-set table reaches the handler as a null mMITable, not as an empty
				// wrapper.
				if (pResultSetTable != null)
				{
					pmTable2 = new TeltaTro.DataAccessWrapper.mMITable(pResultSetTable, m_pmDAE);
				}
				raise_OnSelectionChanged(pmKeyList1, bSelect, pmTable2);
				System.GC.KeepAlive(this);
			}
		}

		public event SelectionChangedEventHandler OnSelectionChanged
		{
			// The synchronized add and remove lock this instance, so concurrent subscriptions do
			// not lose each other's delegates.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_selectionChangedHandler = (SelectionChangedEventHandler)System.Delegate.Combine(m_selectionChangedHandler, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_selectionChangedHandler = (SelectionChangedEventHandler)System.Delegate.Remove(m_selectionChangedHandler, value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected void raise_OnSelectionChanged(mKeyList pmKeyList, bool bSelect, TeltaTro.DataAccessWrapper.mMITable pmTable)
		{
			// This method is synchronized as well, so handlers run while the instance lock is
			// held, and a subscription from another thread waits until they return.
			if (m_selectionChangedHandler != null)
			{
				m_selectionChangedHandler(pmKeyList, bSelect, pmTable);
			}
		}

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
}
