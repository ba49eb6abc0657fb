/*
 * Holds native pointers to the application's engine objects and hands them to the other wrappers
 * as untyped pointers. Both constructors null the pointers, turn on call-context use and then call
 * Init, so Init starts from null fields. SetInstanceData and ClearInstanceData pass the stored
 * instance data, or null, to Module. DestroyUtilityInstanceData tears that data down and clears
 * the stored pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TeltaTro.Engine;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.ApplicationWrapper
{
	public partial class mMIApp : System.IDisposable
	{

		private unsafe InstanceData* m_pInstanceData;
		private unsafe JGD* m_pJGD;
		private unsafe NADCON* m_pNADCON;
		private unsafe RGF93* m_pRGF93;
		private unsafe VectorSymbolInfo* m_pVectorSymbolInfo;
		private unsafe BitmapSymbolCache* m_pBitmapSymbolCache;
		private unsafe PenPatternInfo* m_pPenPatternInfo;
		private unsafe MIChangeManager* m_pChangeManager;
		private unsafe MIAppSelection* m_pAppSelection;
		private unsafe MIApplication* m_pApp;
		private unsafe MIDataAccessEngine* m_pDAE;
		private unsafe CommandProcessor* m_pCP;
		/// <summary>
		/// Set true by both constructors; DestroyUtilityInstanceData reads it to decide whether
		/// external data storage is cleared as well.
		/// </summary>
		private bool m_bUseCallContext;
		/// <summary>
		/// The native context of the process when no web request is active.
		/// </summary>
		internal static TeltaTroNativeContext m_pNonAspNetContext;
		public unsafe mMIApp(nint[] hPatternBitmaps, string[] AppDataPaths)
		{
			m_pInstanceData=null;
			m_pJGD=null;
			m_pNADCON=null;
			m_pRGF93=null;
			m_pVectorSymbolInfo=null;
			m_pBitmapSymbolCache=null;
			m_pChangeManager=null;
			m_pAppSelection=null;
			m_pApp=null;
			m_pDAE=null;
			m_pCP=null;
			m_bUseCallContext = true;
			Init(hPatternBitmaps,AppDataPaths);
		}

		public unsafe mMIApp()
		{
			m_pInstanceData=null;
			m_pJGD=null;
			m_pNADCON=null;
			m_pRGF93=null;
			m_pVectorSymbolInfo=null;
			m_pBitmapSymbolCache=null;
			m_pChangeManager=null;
			m_pAppSelection=null;
			m_pApp=null;
			m_pDAE=null;
			m_pCP=null;
			m_bUseCallContext = true;
			Init(null,null);		// We don't have any bitmap pattern HBITMAPS to pass in.
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool SetInstanceData()
		{
			// Passes whatever m_pInstanceData holds; after DestroyUtilityInstanceData that is
			// null, which gives the same call as ClearInstanceData.
			return Module.SetInstanceData(m_pInstanceData);
			
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool ClearInstanceData()
		{
			return Module.SetInstanceData(null);
		
		}


		public virtual void Dispose()
		{
			// Disposing only suppresses finalization through __dtor; none of the native pointers
			// are released here.
			__dtor();
		}

		/// <summary>
		/// The result is untyped; mOBJWINCLASSREC casts these accessor results back to
		/// MIApplication*, MIDataAccessEngine*, MIChangeManager* and MIAppSelection*.
		/// </summary>
		public unsafe void* GetInternalMIApp()
		{
			return m_pApp;
		}

		public unsafe void* GetInternalDataAccessEngine()
		{
			return m_pDAE;
		}

		public unsafe void* GetInternalCommandProcessor()
		{
			return m_pCP;
		}

		public unsafe void* GetInternalChangeManager()
		{
			return m_pChangeManager;
		}
			

		public unsafe void* GetInternalAppSelection()
		{
			return m_pAppSelection;
		}
		
		public short GetBrushBitmapCount()
		{
			return Module.GetBrushBitmapCount();
		}

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool AppendBrushBitmap(System.IntPtr hPatternBitmap)
		{
			// The bitmap handle's address is passed straight through as a native HBITMAP pointer.
			return Module.AppendBrushBitmap((HBITMAP__*)hPatternBitmap.ToPointer());
		}		

		public unsafe ExprPacket* MakeExprPacket(string pmstrExpr,mMITable pmTable)
		{
			// Forwards with a null resolver state, so no layer-specific resolvers are supplied.
			return MakeExprPacket(pmstrExpr,pmTable,null);
		}
		private unsafe void DestroyUtilityInstanceData()
		{
			Module.DestroyUtilityInstanceData(false, false);
			// Cleared right after the native teardown so that a later SetInstanceData passes null
			// rather than the destroyed data.
			m_pInstanceData=null;
			
			if (m_bUseCallContext)
				Module.ClearExternalDataStorage();

			// Keeps this wrapper reachable until the native calls above have returned.
			System.GC.KeepAlive(this);
		}

		public void __dtor()
		{
			System.GC.SuppressFinalize(this);
		}

	}
} // namespace TeltaTro.ApplicationWrapper
