/*
 * Builds a native add-tool-data object that forwards to a managed IAddToolData. The constructor
 * allocates eight bytes, constructs the pass-through in them and stores the result as the
 * MIAddToolData pointer.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

namespace TeltaTro.ToolsWrapper
{
	internal class mAddToolData
	{
		// Unmanaged pointers
		private unsafe MIAddToolData* m_pInternal;
		// Internal references
		private IAddToolData m_pIAddToolData;

		public unsafe mAddToolData(IAddToolData pIAddToolData)
		{
			m_pInternal = null;
			m_pIAddToolData = pIAddToolData;
			MIAddToolDataPassThrough* pPassThrough;
			pPassThrough = (MIAddToolDataPassThrough*)Module.@new(8u);
			bool newStatementSuccessful=false;
			try {
			if ((pPassThrough!=null))
			{
				pPassThrough = Module.do_MIAddToolDataPassThrough(((MIAddToolDataPassThrough*)(pPassThrough)), m_pIAddToolData);
				newStatementSuccessful=true;
			}
			else{
				pPassThrough=null;
				newStatementSuccessful=true;
			}
			}finally{
				// The raw block is freed only if constructing the pass-through threw; a null
				// allocation leaves m_pInternal null without an exception.
				if (!newStatementSuccessful)
				{
					Module.delete(((void*)(pPassThrough)));
				}
			}
			m_pInternal = (MIAddToolData*)pPassThrough;
			System.GC.KeepAlive(this);
			System.GC.KeepAlive(pIAddToolData);
		}

		internal unsafe MIAddToolData* GetInternal()
		{
			return m_pInternal;
		}

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}

	}

}
