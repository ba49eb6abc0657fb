/*
 * Creates the native MIToolStatus that forwards tool events to a managed IToolStatus, through a
 * pass-through built in a raw native block.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

namespace TeltaTro.ToolsWrapper
{
	internal class mToolStatus
	{
		private unsafe MIToolStatus* m_pInternal;
		private IToolStatus m_pIToolStatus;
		public mToolStatus(IToolStatus pIToolStatus, TeltaTro.DataAccessWrapper.mMIDataAccessEngine mDAE)
		{
			unsafe
			{
				m_pInternal = null;
				m_pIToolStatus = pIToolStatus;
				MIToolStatusPassThrough* pPassThrough;
				// Twelve bytes: Module's tool callbacks read the IToolStatus handle at offset 4
				// and the data access engine handle at offset 8.
				pPassThrough = (MIToolStatusPassThrough*)Module.@new(12u);
				bool newStatementSuccessful=false;
				try {
				if ((pPassThrough!=null))
				{
					pPassThrough = Module.do_MIToolStatusPassThrough(((MIToolStatusPassThrough*)(pPassThrough)), m_pIToolStatus, mDAE);
					newStatementSuccessful=true;
				}
				else{
					pPassThrough=null;
					newStatementSuccessful=true;
				}
				}finally{
					// The block is freed only when construction threw; a null allocation leaves
					// m_pInternal null.
					if (!newStatementSuccessful)
					{
						Module.delete(((void*)(pPassThrough)));
					}
				}
				m_pInternal = (MIToolStatus*)pPassThrough;
				System.GC.KeepAlive(mDAE);
			}
		}
		internal unsafe MIToolStatus* GetInternal()
		{
			return m_pInternal;
		}
		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
	}
}
