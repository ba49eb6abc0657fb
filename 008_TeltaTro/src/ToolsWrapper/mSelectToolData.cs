/*
 * Allocates a 12-byte native select-tool pass-through built from an ISelectToolData and a window
 * record, and exposes it through GetInternal.
 */
using System;


using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.ToolsWrapper
{
	/// <summary>
	/// Summary description for mSelectToolData.
	/// </summary>
	internal		unsafe class mSelectToolData	{
	public mSelectToolData(ISelectToolData pISelectToolData, mOBJWINCLASSREC pmObjWin)
	{
		// Stays null until construction succeeds, and the finally block relies on that.
		m_pInternal = null;
		m_pISelectToolData = pISelectToolData;
		//Get internal object;
		MISelectToolDataPassThrough*	pInternal	=	(MISelectToolDataPassThrough*)Module.@new(12u);
		try
		{
			if (pInternal != null)
			{
				m_pInternal =
					(MISelectToolData*)Module.ConstructSelectToolDataPassThrough(pInternal, m_pISelectToolData, pmObjWin);
			}
		}
		finally
		{
			// If construction failed or threw, nothing owns the block, so it is freed here.
			if (m_pInternal == null)
			{
				Module.delete(pInternal);
			}
		}
		// Keeps the managed objects reachable until the native constructor has returned.
		GC.KeepAlive(pmObjWin);
		GC.KeepAlive(pISelectToolData);
		GC.KeepAlive(m_pISelectToolData);
		GC.KeepAlive(this);
	}

		#region InternalFunctions
		#region Accessors
		internal
	MISelectToolData*		GetInternal()
		{
			// Null when construction failed, so callers must check before using it.
			return	m_pInternal;
		}
		#endregion Accessors
		#endregion InternalFunctions
		#region Dtor
		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
		#endregion Dtor
	#region MemberVariables
		MISelectToolData*				m_pInternal;
		ISelectToolData				m_pISelectToolData;
	#endregion MemberVariables
	}
}
