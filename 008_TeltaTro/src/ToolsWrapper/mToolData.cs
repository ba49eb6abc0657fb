using System;

using TeltaTro.ToolsWrapper;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.WindowWrapper;
using TeltaTro.Runtime;
using TeltaTro.Wrappers;

namespace TeltaTro.ToolsWrapper
{
	/// <summary>
	/// Summary description for mToolData.
	/// </summary>
    internal
        unsafe
		partial class mToolData
	{
#if DUPLICATE_COPY // repeat of the member kept in mToolData.cs:20
		/// <summary>
		/// Builds the native pass-through object in a 56-byte block from Module.@new. m_pInternal
		/// stays null if the allocation or the construction fails.
		/// </summary>
		public mToolData(IToolData pIToolData, mOBJWINCLASSREC pmObjWin, mWindow pmWindow, int hwnd)
	{
		// Cleared first so the finally block can tell whether construction succeeded.
		m_pInternal	=	(MIToolData*)0;
		m_pIToolData = pIToolData;
		MIToolDataPassThrough*	pTestVal	=	(MIToolDataPassThrough*)Module.@new(56u);
		try
		{
			if (pTestVal != null)
			{
				m_pInternal =
					(MIToolData*)Module.ConstructToolDataPassThrough(pTestVal, pIToolData, pmObjWin, pmWindow, hwnd);
			}
		}
		finally
		{
			// Construction failed or threw, so nothing owns the block yet. Free it here to avoid a
			// leak. A null block also reaches this delete.
			if (m_pInternal == null)
			{
				Module.delete(pTestVal);
			}
		}
		// Keeps the managed arguments and this wrapper reachable until the native constructor has
		// returned, so none of them is collected while native code still uses them.
		GC.KeepAlive(pIToolData);
		GC.KeepAlive(pmObjWin);
		GC.KeepAlive(pmWindow);
		GC.KeepAlive(this);
	}
#endif
		#region InternalFunctions
		#region Accessors
#if DUPLICATE_COPY // repeat of the member kept in mToolData.cs:97
		internal
	MIToolData*  GetInternal()
		{
			// Null if construction failed. Callers must check before dereferencing.
			return  m_pInternal;
		}
#endif
		#endregion Accessors
		#endregion InternalFunctions
		#region Dtor
		/// <summary>
		/// Suppressing finalization first and then calling Finalize directly runs the cleanup once,
		/// now, and stops the collector from running it a second time.
		/// </summary>
		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}
		#endregion Dtor
	#region MemberVariables
#if DUPLICATE_COPY // repeat of the member kept in mToolData.cs:14
		MIToolData*				m_pInternal;
#endif
#if DUPLICATE_COPY // repeat of the member kept in mToolData.cs:16
		IToolData				m_pIToolData;
#endif
	#endregion MemberVariables
	}
}
